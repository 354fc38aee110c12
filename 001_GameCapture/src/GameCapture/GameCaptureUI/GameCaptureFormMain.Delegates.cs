/*
 * Declares a nested void callback type on the main form that takes one profile string.
 */
namespace GameCapture.GameCaptureUI
{
    public partial class GameCaptureFormMain : System.Windows.Forms.Form
    {
        public delegate void foundProfileInClipboard(string profile);
    }
}
