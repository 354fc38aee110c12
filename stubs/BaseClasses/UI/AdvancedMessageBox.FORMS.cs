// Stand-in for Obvoto.BaseClasses.UI.AdvancedMessageBox (the maker's framework library, not served):
// the Yes/No/Cancel forms the main window and the device dialog use; a caller can be told the
// window handle once the box is really shown (not when a stored "do not show again" answer is given).
using System;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	public static partial class AdvancedMessageBox
	{
		[ThreadStatic]
		static Action<IntPtr> s_shown;

		public static DialogResult ShowYesNoCancel(string caption, string title, string text, string buttonYes, string buttonNo, string buttonCancel, MessageBoxIcon icon)
		{
			return ShowYesNoCancel(caption, title, text, buttonYes, buttonNo, buttonCancel, icon, false, null, false);
		}

		public static DialogResult ShowYesNoCancel(string caption, string title, string text, string buttonYes, string buttonNo, string buttonCancel, MessageBoxIcon icon, bool showDoNotShowAgain, string id, Action<IntPtr> shown, bool topMost)
		{
			s_shown = shown;
			try
			{
				return ShowYesNoCancel(caption, title, text, buttonYes, buttonNo, buttonCancel, icon, showDoNotShowAgain, id, topMost);
			}
			finally
			{
				s_shown = null;
			}
		}

		static void ReportShown(Form form)
		{
			Action<IntPtr> shown = s_shown;
			s_shown = null;
			if (shown != null)
				form.Shown += delegate { shown(form.Handle); };
		}
	}
}
