/*
 * Loads the add-in's Settings from Settings.fdb under the host's data folder when the host calls
 * Initialize, and writes that object back on Dispose, which relies on the file name Initialize
 * set.
 */
using System.IO;
using PluginCore;
using PluginCore.Utilities;

namespace AssetsPackager
{
    /// <summary>
    /// What the host loads: keeps the Settings between sessions in Settings.fdb.
    /// </summary>
    public class PluginMain : IPlugin
    {
        string settingFilename;
        Settings settingObject;

        public object Settings
        {
            get { return settingObject; }
        }

        public void Initialize()
        {
            string dataPath = Path.Combine(PathHelper.DataDir, "AssetsPackager");
            // Needed on a first run so that Dispose can create the file.
            Directory.CreateDirectory(dataPath);
            settingFilename = Path.Combine(dataPath, "Settings.fdb");
            settingObject = (Settings)ObjectSerializer.Deserialize(settingFilename, new Settings());
        }

        public void Dispose()
        {
            ObjectSerializer.Serialize(settingFilename, settingObject);
        }
    }
}
