// Stand-in for Obvoto.BaseClasses.UI.AdvancedMessageBox (maker's framework library, not served), the
// overload the edit sidebar calls: two buttons and a do-not-show-again box, not kept on top.
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	public static partial class AdvancedMessageBox
	{
		public static DialogResult Show(string caption, string title, string text, string button1, string button2, MessageBoxIcon icon, bool showDoNotShowAgain, string id)
		{
			return Show(caption, title, text, button1, button2, icon, showDoNotShowAgain, id, false);
		}
	}
}
