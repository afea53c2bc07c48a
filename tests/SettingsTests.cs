/*
 * Tests Settings through its public members: what the property grid reads through TypeDescriptor,
 * how assigned extension lists are stored, and how an extension or path is matched to an asset
 * kind.
 */
using System.ComponentModel;
using Xunit;

namespace AssetsPackager.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void GridShowsLocalizedCategoriesAndDescriptions()
        {
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(typeof(Settings));
            // The grid should see fourteen properties, each in one of three categories, with a
            // non-empty description that lacks the text Description.
            Assert.Equal(14, properties.Count);
            foreach (PropertyDescriptor property in properties)
            {
                Assert.Contains(property.Category, new[] { "Extensions", "Output", "Compile" });
                Assert.False(string.IsNullOrEmpty(property.Description));
                Assert.DoesNotContain("Description.", property.Description);
            }
            Assert.Equal("Output", properties["OutputDirectory"].Category);
        }

        [Fact]
        public void AssignedExtensionsAreLowercaseAndLeaveOtherKinds()
        {
            Settings settings = new Settings();
            // PNG is assigned to sound, and the test expects it lowercased there and gone from the
            // bitmap list.
            settings.SoundExtensions = new[] { "WAV", "PNG" };
            Assert.Equal(new[] { "wav", "png" }, settings.SoundExtensions);
            Assert.Equal(new[] { "gif", "jpg", "jpeg" }, settings.BitmapDataExtensions);
        }

        [Fact]
        public void GetAssetTypeGivesTheKindOfAnExtension()
        {
            Settings settings = new Settings();
            Assert.Equal("bitmapdata", settings.GetAssetType(".PNG"));
            Assert.Equal("sound", settings.GetAssetType(".mp3"));
            // Unknown and empty extensions both fall back to bytearray, and the match ignores
            // case.
            Assert.Equal("bytearray", settings.GetAssetType(".xyz"));
            Assert.Equal("bytearray", settings.GetAssetType(""));
        }

        [Fact]
        public void IsFontGoesByTheFontExtensions()
        {
            Settings settings = new Settings();
            Assert.True(settings.IsFont("fonts/Arial.TTF"));
            Assert.False(settings.IsFont("images/logo.png"));
            // A path with no extension is not a font.
            Assert.False(settings.IsFont("fonts/README"));
        }
    }
}
