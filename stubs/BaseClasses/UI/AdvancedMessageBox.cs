// Stand-in for Obvoto.BaseClasses.UI.AdvancedMessageBox (the maker's framework library, not
// served): a modal message box with a title line, a text and one, two or three buttons; the first
// button answers OK (Yes), the second Cancel (No), the third Cancel. A caller can be told the window
// handle once the box is really shown (not when a stored "do not show again" answer is given).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	public static partial class AdvancedMessageBox
	{
		public static DialogResult Show(string caption, string title, string text, string button, MessageBoxIcon icon)
		{
			return Show(caption, title, text, button, null, icon, false);
		}

		public static DialogResult Show(string caption, string title, string text, string button1, string button2, MessageBoxIcon icon)
		{
			return Show(caption, title, text, button1, button2, icon, false);
		}

		// answers remembered for the boxes whose "do not show again" box was ticked, by id
		static readonly Dictionary<string, DialogResult> s_doNotShowAgain = new Dictionary<string, DialogResult>();

		public static DialogResult Show(string caption, string title, string text, string button, MessageBoxIcon icon, bool showDoNotShowAgain, string id)
		{
			return Show(caption, title, text, button, null, null, icon, showDoNotShowAgain, id, false);
		}

		public static DialogResult Show(string caption, string title, string text, string button1, string button2, MessageBoxIcon icon, bool showDoNotShowAgain, string id, bool topMost)
		{
			return Show(caption, title, text, button1, button2, null, icon, showDoNotShowAgain, id, topMost);
		}

		/// <summary>
		/// Three buttons: the first answers Yes, the second No, the third Cancel (an empty text
		/// leaves the button out).
		/// </summary>
		public static DialogResult ShowYesNoCancel(string caption, string title, string text, string buttonYes, string buttonNo, string buttonCancel, MessageBoxIcon icon, bool showDoNotShowAgain, string id, bool topMost)
		{
			DialogResult result = Show(caption, title, text, buttonYes, buttonNo, String.IsNullOrEmpty(buttonCancel) ? null : buttonCancel, icon, showDoNotShowAgain, id, topMost);
			return result == DialogResult.OK ? DialogResult.Yes : result == DialogResult.Cancel ? DialogResult.No : result == DialogResult.Abort ? DialogResult.Cancel : result;
		}

		public static void ResetDoNotShowAgainSettings()
		{
			s_doNotShowAgain.Clear();
		}

		static DialogResult Show(string caption, string title, string text, string button1, string button2, string button3, MessageBoxIcon icon, bool showDoNotShowAgain, string id, bool topMost)
		{
			DialogResult remembered;
			if (showDoNotShowAgain && id != null && s_doNotShowAgain.TryGetValue(id, out remembered))
			{
				return remembered;
			}
			CheckBox doNotShowAgain = showDoNotShowAgain ? new CheckBox() { Text = "Do not show again", AutoSize = true } : null;
			DialogResult result = Show(caption, title, text, button1, button2, icon, topMost, button3, doNotShowAgain);
			if (doNotShowAgain != null && doNotShowAgain.Checked && id != null)
			{
				s_doNotShowAgain[id] = result;
			}
			return result;
		}

		public static DialogResult Show(string caption, string title, string text, string button1, string button2, MessageBoxIcon icon, bool topMost)
		{
			return Show(caption, title, text, button1, button2, icon, topMost, null, null);
		}

		static DialogResult Show(string caption, string title, string text, string button1, string button2, MessageBoxIcon icon, bool topMost, string button3, CheckBox doNotShowAgain)
		{
			using (Form form = new Form())
			{
				form.Text = caption;
				form.FormBorderStyle = FormBorderStyle.FixedDialog;
				form.StartPosition = FormStartPosition.CenterScreen;
				form.MinimizeBox = form.MaximizeBox = false;
				form.TopMost = topMost;
				form.AutoSize = true;
				form.AutoSizeMode = AutoSizeMode.GrowAndShrink;
				form.Padding = new Padding(12);

				FlowLayoutPanel layout = new FlowLayoutPanel() { FlowDirection = FlowDirection.TopDown, AutoSize = true, Dock = DockStyle.Fill };
				layout.Controls.Add(new Label() { Text = title, AutoSize = true, MaximumSize = new Size(400, 0), Font = new Font(form.Font, FontStyle.Bold) });
				layout.Controls.Add(new Label() { Text = text, AutoSize = true, MaximumSize = new Size(400, 0), Margin = new Padding(0, 8, 0, 12) });
				FlowLayoutPanel buttons = new FlowLayoutPanel() { AutoSize = true, Anchor = AnchorStyles.Right };
				Button first = new Button() { Text = button1, DialogResult = DialogResult.OK, AutoSize = true };
				buttons.Controls.Add(first);
				form.AcceptButton = first;
				if (button2 != null)
				{
					Button second = new Button() { Text = button2, DialogResult = DialogResult.Cancel, AutoSize = true };
					buttons.Controls.Add(second);
					form.CancelButton = second;
				}
				if (button3 != null)
				{
					buttons.Controls.Add(new Button() { Text = button3, DialogResult = DialogResult.Abort, AutoSize = true });
				}
				if (doNotShowAgain != null)
				{
					layout.Controls.Add(doNotShowAgain);
				}
				layout.Controls.Add(buttons);
				form.Controls.Add(layout);
				ReportShown(form);
				return form.ShowDialog();
			}
		}

		public static DialogResult Show(string caption, string title, string text, string button1, string button2, MessageBoxIcon icon, bool showDoNotShowAgain, string id)
		{
			return Show(caption, title, text, button1, button2, icon, showDoNotShowAgain, id, false);
		}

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
