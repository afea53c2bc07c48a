// Stand-in for the host IDE's PluginCore library: only the members that AssetsPackager calls.
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace PluginCore
{
    /// <summary>
    /// What the host calls on an add-in.
    /// </summary>
    public interface IPlugin
    {
        object Settings { get; }
        void Initialize();
        void Dispose();
    }
}

namespace PluginCore.Utilities
{
    /// <summary>
    /// Stores objects in files with binary serialization.
    /// </summary>
    public static class ObjectSerializer
    {
        public static void Serialize(string file, object obj)
        {
            using (FileStream stream = File.Create(file))
            {
                new BinaryFormatter().Serialize(stream, obj);
            }
        }

        /// <summary>
        /// Returns the object that the file holds, or obj where there is no file.
        /// </summary>
        public static object Deserialize(string file, object obj)
        {
            if (!File.Exists(file)) return obj;
            using (FileStream stream = File.OpenRead(file))
            {
                return new BinaryFormatter().Deserialize(stream);
            }
        }
    }

    public static class PathHelper
    {
        /// <summary>
        /// The host's data folder, a folder Data beside the running program.
        /// </summary>
        public static string DataDir
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data"); }
        }
    }
}
