// Stand-in for Obvoto.BaseClasses.Streaming.Twitch.FormTwitchAlternateLogin (the maker's framework
// library, not served): the Twitch sign-in dialog. Sign-in is not available here: the dialog
// answers Cancel and hands back no account.
using System.Windows.Forms;

namespace Obvoto.BaseClasses.Streaming.Twitch
{
	public partial class FormTwitchAlternateLogin : Form
	{
		public event VoidDelegate OnMoreInfoClicked;

		public FormTwitchAlternateLogin(IWin32Window owner, string productName, string clientId, string clientSecret, string twoFactorRegEx, bool useChromium)
		{
			Text = productName;
		}

		public void SetRightToLeft(RightToLeft rightToLeft)
		{
			RightToLeft = rightToLeft;
		}

		public DialogResult ShowDialog(ref string channelName, ref string displayName, ref bool useChromium)
		{
			return DialogResult.Cancel;
		}
	}
}
