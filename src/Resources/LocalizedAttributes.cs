using System.ComponentModel;
using System.Resources;

namespace AssetsPackager.Resources
{
    /// <summary>
    /// Looks up the add-in's own strings, embedded from Strings.resx.
    /// </summary>
    static class LocaleHelper
    {
        static ResourceManager resources = new ResourceManager("AssetsPackager.Resources.Strings", typeof(LocaleHelper).Assembly);

        public static string GetString(string key)
        {
            return resources.GetString(key);
        }
    }

    /// <summary>
    /// A settings grid category whose name is looked up by key.
    /// </summary>
    public class LocalizedCategoryAttribute : CategoryAttribute
    {
        public LocalizedCategoryAttribute(string key) : base(LocaleHelper.GetString(key))
        {
        }
    }

    /// <summary>
    /// A settings grid description that is looked up by key.
    /// </summary>
    public class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        public LocalizedDescriptionAttribute(string key) : base(LocaleHelper.GetString(key))
        {
        }
    }
}
