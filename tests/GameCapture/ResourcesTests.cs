using GameCapture.Localization;
using Obvoto.BaseClasses.Localization;
using Xunit;

namespace GameCapture.Tests
{
    public class ResourcesTests
    {
        [Fact]
        public void EmbeddedImagesFontsAndEnglishTableLoad()
        {
            Assert.NotNull(GameCapture.Properties.Resources.GameCaptureIcon);
            Assert.NotNull(GameCapture.Properties.Resources.GameCapture64);
            Assert.True(GameCapture.Properties.Resources.Digital_Dismay.Length > 0);
            Assert.Contains("{0}", GameCapture.Properties.Resources.strDeviceFirmware);

            Loc.AddLanguage(LocalizationLanguageInfo.EN, Strings_English.Instance);
            Loc.AddLanguage(LocalizationLanguageInfo.DE, Strings_German.Instance);
            Assert.True(Loc.SetLanguage(Loc.LANGUAGE_STR_GERMAN));
            // German holds no texts: the English one is used, with the placeholder its caller formats.
            Assert.Equal("Obvoto is already running.", string.Format(Loc.GetString("GameCapture_AppAlreadyRunningMsg"), "Obvoto"));
            Assert.True(Loc.SetLanguage(Loc.LANGUAGE_STR_ENGLISH));
        }
    }
}
