/*
 * Tests the save-and-load round trip through PluginMain. Both tests use the real Settings.fdb in
 * the data folder, so they share that file and each sets it up itself before calling Initialize.
 */
using System.IO;
using System.Reflection;
using PluginCore.Utilities;
using Xunit;

namespace AssetsPackager.Tests
{
    public class PluginMainTests
    {
        string settingsFile = Path.Combine(PathHelper.DataDir, "AssetsPackager", "Settings.fdb");

        [Fact]
        public void SettingsAreStoredBetweenSessions()
        {
            // With no file, Initialize starts from a new Settings, whose default bitmap extensions
            // are checked next.
            if (File.Exists(settingsFile)) File.Delete(settingsFile);
            PluginMain plugin = new PluginMain();
            plugin.Initialize();
            Settings settings = (Settings)plugin.Settings;
            Assert.Equal(new[] { "png", "gif", "jpg", "jpeg" }, settings.BitmapDataExtensions);
            settings.FontExtensions = new[] { "ttf", "woff" };
            settings.OutputDirectory = "assets";
            // Dispose writes the changed settings, which a second plugin then reads back.
            plugin.Dispose();

            PluginMain next = new PluginMain();
            next.Initialize();
            Settings stored = (Settings)next.Settings;
            Assert.Equal(new[] { "ttf", "woff" }, stored.FontExtensions);
            Assert.Equal("assets", stored.OutputDirectory);
        }

        [Fact]
        public void StoredSettingsOfAnotherVersionComeBackWithDefaultKinds()
        {
            Settings old = new Settings();
            old.SoundExtensions = new[] { "wav" };
            // Reflection sets the private version field to write a file from another version;
            // after loading, the stored wav list is expected to come back as the default mp3.
            typeof(Settings).GetField("version", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(old, 1.0f);
            Directory.CreateDirectory(Path.GetDirectoryName(settingsFile));
            ObjectSerializer.Serialize(settingsFile, old);

            PluginMain plugin = new PluginMain();
            plugin.Initialize();
            Assert.Equal(new[] { "mp3" }, ((Settings)plugin.Settings).SoundExtensions);
        }
    }
}
