/*
 * Checks how GameCaptureGlobals.GetHelpUrl joins link type, language and region, and that an
 * unknown link type gives an empty string.
 */
using System.Globalization;
using GameCapture;
using Xunit;

namespace GameCapture.Tests
{
    public class HelpUrlTests
    {
        /// <summary>
        /// The expected addresses end in this machine's region in lower case, so the test holds
        /// wherever it runs.
        /// </summary>
        private static readonly string Region = RegionInfo.CurrentRegion.TwoLetterISORegionName.ToLower();

        [Fact]
        public void HelpUrlIsBuiltFromTypeLanguageAndRegion()
        {
            Assert.Equal("http://help.capture-vendor.example/game_capture_hotkeys_de/" + Region, GameCaptureGlobals.GetHelpUrl(HelpLinkType.Hotkeys, "de"));
            Assert.Equal("http://help.capture-vendor.example/game_capture_en/" + Region, GameCaptureGlobals.GetHelpUrl(HelpLinkType.Help, ""));
            Assert.Equal("", GameCaptureGlobals.GetHelpUrl((HelpLinkType)999, "de"));
        }
    }
}
