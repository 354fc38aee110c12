// The video-input hint the device settings open for the Composite and S-Video inputs, shown with
// the English table Main registers.
using System.Windows.Forms;
using GameCapture.GameCaptureUI;
using Obvoto.BaseClasses.Localization;
using Xunit;

namespace GameCapture.Tests.Forms
{
    public class VideoInputInfoDialogTests
    {
        [Fact]
        public void TheCheckBoxShowsItsText()
        {
            Loc.SetManager(new LocalizationManager(false));
            Loc.AddLanguage(LocalizationLanguageInfo.EN, GameCapture.Localization.Strings_English.Instance);

            using (GameCaptureFormVideoInputInfo dialog = new GameCaptureFormVideoInputInfo())
            {
                dialog.Show();
                Assert.Equal("Do not show this again", dialog.Controls.Find("checkBoxNeverShowAgain", true)[0].Text);
            }
        }
    }
}
