// Stand-in for Obvoto.BaseClasses.Streaming.Ustream.FormUstreamStreaming (the maker's framework
// library, not served): the Ustream sign-in dialog. Sign-in is not available here: the dialog
// answers Cancel and hands back no account.
using System.Windows.Forms;

namespace Obvoto.BaseClasses.Streaming.Ustream
{
	public partial class FormUstreamStreaming : Form
	{
		public event VoidDelegate OnMoreInfoClicked;

		public FormUstreamStreaming(IWin32Window owner, string productName, string clientKey, string clientSecret)
		{
			Text = productName;
		}

		public void SetRightToLeft(RightToLeft rightToLeft)
		{
			RightToLeft = rightToLeft;
		}

		public DialogResult ShowDialog(ref string channelName, ref string displayName, ref string accessToken, ref string streamToken)
		{
			return DialogResult.Cancel;
		}
	}
}
