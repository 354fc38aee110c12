/*
 * Checks that a theme file overrides only the colors it names. The test runs in a fresh temporary
 * folder that it makes the current directory. It writes a theme that sets just the title bar's
 * back color, and expects the application back color to keep its default.
 */
using System;
using System.Drawing;
using System.IO;
using Xunit;

namespace GameCapture.Tests
{
    /// <summary>
    /// Tests in this collection run one after another, which matters because the current directory
    /// is shared by the whole process.
    /// </summary>
    [Collection("application data folder")]
    public class AppearanceTests
    {
        [Fact]
        public void ThemeFileOverridesTheColorsItNames()
        {
            string folder = Path.Combine(Path.GetTempPath(), "gc-theme-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string previous = Directory.GetCurrentDirectory();
            try
            {
                Directory.SetCurrentDirectory(folder);
                // The theme is written under a relative name, so it lands in the temporary folder
                // only because the current directory was switched first.
                File.WriteAllText(GameCaptureGlobals.APPEARANCE_FILENAME, "<AppearanceSettings><TitleBar><BackColor Value=\"255,1,2,3\" /></TitleBar></AppearanceSettings>");

                Appearance appearance = new Appearance();
                Assert.Equal(Color.FromArgb(255, 1, 2, 3), appearance.TitleBar_BackColor);
                Assert.Equal(Color.FromArgb(60, 60, 60), appearance.Application_BackColor);
            }
            finally
            {
                // The directory is restored before the folder is deleted, so the process is no
                // longer sitting in the folder being removed.
                Directory.SetCurrentDirectory(previous);
                Directory.Delete(folder, true);
            }
        }
    }
}
