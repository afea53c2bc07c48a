/*
 * Holds the packager's editable options: output switches and folder, extra compc options, and a
 * map from asset kind to file extensions. Each extension property reads or writes one key of
 * ExtensionsMap through getExtensions and setExtensions, which build defaults on first use and
 * keep entries lowercase. setExtensions also strips the newly assigned extensions from every other
 * kind. GetAssetType and IsFont then classify a file extension by searching that map, and
 * GetAssetType falls back to "bytearray".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;
using System.Drawing.Design;
using PluginCore.Utilities;
using PluginCore;
using AssetsPackager.Resources;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace AssetsPackager
{
    [Serializable()]
    public class Settings
    {
        public const float VERSION = 1.5f;
        public const float VERSION_TYPE = 1.5f;
        /// <summary>
        /// getExtensions compares this with VERSION. Any mismatch makes the next extension read
        /// discard ExtensionsMap and rebuild the defaults, and that read then sets this back to
        /// VERSION.
        /// </summary>
        float version = VERSION;

        bool swfOutput= true;
        bool swcOutput= true;
        bool as3Output = true;
        bool makeFolder = true;
        string outDir = "lib";

        /// <summary>
        /// Keyed by asset kind ("bitmapdata", "font", and so on), holding lowercase extensions
        /// without the dot. It stays null until the first extension property is read or set.
        /// </summary>
        public Dictionary<string, string[]> ExtensionsMap;

        [LocalizedCategory("Category.Extensions"), DisplayName("BitmapData Extensions"), LocalizedDescription("Description.BitmapData")]
        public string[] BitmapDataExtensions
        {
            // Returns the array stored in the map itself, not a copy, so changing its elements
            // changes the setting.
            get { return getExtensions("bitmapdata"); }
            set { setExtensions("bitmapdata", value); }
        }

        [LocalizedCategory("Category.Extensions"), DisplayName("Bitmap Extensions"), LocalizedDescription("Description.Bitmap")]
        public string[] BitmapExtensions
        {
            get { return getExtensions("bitmap"); }
            set { setExtensions("bitmap", value); }
        }

        [LocalizedCategory("Category.Extensions"), DisplayName("Sound Extensions"), LocalizedDescription("Description.Sound")]
        public string[] SoundExtensions
        {
            get { return getExtensions("sound"); }
            set { setExtensions("sound", value); }
        }

        [LocalizedCategory("Category.Extensions"), DisplayName("Font Extensions"), LocalizedDescription("Description.Font")]
        public string[] FontExtensions
        {
            get { return getExtensions("font"); }
            set { setExtensions("font", value); }
        }

        [LocalizedCategory("Category.Extensions"), DisplayName("Sprite Extensions"), LocalizedDescription("Description.Sprite")]
        public string[] SpriteExtensions
        {
            get { return getExtensions("sprite"); }
            set { setExtensions("sprite", value); }
        }

        [LocalizedCategory("Category.Extensions"), DisplayName("MovieClip Extensions"), LocalizedDescription("Description.MovieClip")]
        public string[] MovieClipExtensions
        {
            get { return getExtensions("movieclip"); }
            set { setExtensions("movieclip", value); }
        }

        [LocalizedCategory("Category.Extensions"), DisplayName("Source File Extensions"), LocalizedDescription("Description.Source")]
        public string[] SourceExtensions
        {
            get { return getExtensions("source"); }
            set { setExtensions("source", value); }
        }

        [LocalizedCategory("Category.Extensions"), DisplayName("Ignored File Extensions"), LocalizedDescription("Description.Ignore")]
        public string[] IgnoreExtensions
        {
            get { return getExtensions("ignore"); }
            set { setExtensions("ignore", value); }
        }

        [LocalizedCategory("Category.Output"), DisplayName("SWF Output"), DefaultValue(true), LocalizedDescription("Description.SWFOutput")]
        public bool SWFOutput
        {
            get { return swfOutput; }
            set { swfOutput = value; }
        }

        [LocalizedCategory("Category.Output"), DisplayName("SWC Output"), DefaultValue(true), LocalizedDescription("Description.SWCOutput")]
        public bool SWCOutput
        {
            get { return swcOutput; }
            set { swcOutput = value; }
        }

        [LocalizedCategory("Category.Output"), DisplayName("AS3 Output"), DefaultValue(true), LocalizedDescription("Description.AS3Output")]
        public bool AS3Output
        {
            get { return as3Output; }
            set { as3Output = value; }
        }

        [LocalizedCategory("Category.Output"), DisplayName("Output Folder"),DefaultValue("lib"), LocalizedDescription("Description.OutputFolder")]
        public string OutputDirectory
        {
            get { return outDir; }
            set { outDir = value; }
        }

        [LocalizedCategory("Category.Output"), DisplayName("Make Library Folder"), DefaultValue(true), LocalizedDescription("Description.MakeFolder")]
        public bool MakeFolder
        {
            get { return makeFolder; }
            set { makeFolder = value; }
        }

        string[] compcOptions;
        [LocalizedCategory("Category.Compile"), DisplayName("Addtional compc options"), DefaultValue(true), LocalizedDescription("Description.CompcOptions")]
        public string[] CompcOptions {
            // Never returns null: when nothing is set, callers get an empty array and can iterate
            // without a check.
            get { return compcOptions != null ? compcOptions : new string[]{}; }
            set { compcOptions = value; }
        }

        /// <summary>
        /// Treats exts as the whole new list for type, so exts must be non-null because it is
        /// enumerated. Example: setting sound to {"MP3","WAV"} removes "mp3" and "wav" from every
        /// other kind and stores sound as {"mp3","wav"}.
        /// </summary>
        private void setExtensions(string type, string[] exts)
        {
            // Called only to create or normalise the map before it is edited; the returned array
            // is ignored.
            getExtensions(type);
            // Keys are copied to a list because the loop reassigns entries, and changing a
            // Dictionary while enumerating its keys can invalidate that enumeration.
            List<string> keys = new List<string>(ExtensionsMap.Keys);
            //去处编辑框里不正确的关键字
            foreach (string key in keys)
            {
                if (key == type) continue;
                if (ExtensionsMap[key] == null) continue;

                List<string> otherExts = new List<string>(ExtensionsMap[key]);
                foreach (string ext in exts)
                {
                    while (otherExts.Remove(ext.ToLower())) ; //过滤重复		
                }
                // Replaces the other kind's list with a new array, so arrays handed out earlier
                // for that kind keep their old contents.
                ExtensionsMap[key] = otherExts.ToArray();
            }

            // The caller's array is stored as is, so the toLower call below also lowercases that
            // array in place.
            ExtensionsMap[type] = exts;
            toLower();
        }

        /// <summary>
        /// Rebuilds the defaults when the map is null or version differs from VERSION, which
        /// replaces any edited lists; otherwise it lowercases the existing lists.
        /// </summary>
        private string[] getExtensions(string type)
        {
            if (version != VERSION || ExtensionsMap == null)
            {
                ExtensionsMap = new Dictionary<string, string[]>()
                {
                    { "bitmapdata", new string[]{"png","gif","jpg","jpeg"} },
                    { "bitmap", new string[0]},
                    { "font", new string[]{"ttf","otf","dfont","ttc"} },
                    { "sound", new string[]{"mp3"} },
                    { "source", new string[]{"as","mxml"} },
                    { "sprite", new string[]{"svg","svgz"} },
                    { "movieclip", new string[0]},
                    { "ignore", new string[0]}
                };
            }
            else
            {
                toLower();
            }
            version = VERSION;

            // An unknown type gets a fresh empty array instead of an exception; "bytearray" is one
            // such type, since it has no default entry.
            return ExtensionsMap.ContainsKey(type) ? ExtensionsMap[type] : new string[0];
        }

        private void toLower()
        {
            // Lowercases each list in place, so arrays already returned by the properties see the
            // change.
            foreach (string type in ExtensionsMap.Keys)
            {
                string[] exts = ExtensionsMap[type];
                for (int i = 0; i < exts.Length; i++)
                    exts[i] = exts[i].ToLower();
            }
        }

        /// <summary>
        /// Expects ext with its leading dot, as Path.GetExtension returns it, because the first
        /// character is always dropped. Example: ".PNG" becomes "png", which gives "bitmapdata"
        /// with the defaults, while ".xyz" matches no kind and gives "bytearray".
        /// </summary>
        public string GetAssetType(string ext)
        {
            if (ext == null || ext == "")
                return "bytearray";

            ext = ext.Substring(1)	;	// trim .
            ext = ext.ToLower();
            // Goes through getExtensions so a null or stale-version map is reset before lookup; an
            // extension in no kind falls back to "bytearray".
            getExtensions("bytearray");
            // Returns the first kind whose list contains the extension, in the dictionary's
            // enumeration order.
            foreach (string type in ExtensionsMap.Keys)
            {
                if (Array.IndexOf(getExtensions(type), ext) >= 0)
                    return type;
            }

            return "bytearray";
        }

        /// <summary>
        /// Example: "fonts/Arial.TTF" gives ".TTF", then "ttf", which the default font list
        /// contains, so the result is true. A path with no extension returns false.
        /// </summary>
        public bool IsFont(string path)
        {
            string ext = Path.GetExtension(path);
            if(ext == null || ext == "")
                return false;

            ext = ext.Substring(1);
            ext = ext.ToLower();
            if (Array.IndexOf(getExtensions("font"), ext) >= 0)
                return true;
            return false;
        }
    }
}
