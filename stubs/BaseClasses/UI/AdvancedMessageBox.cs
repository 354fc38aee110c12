// Stand-in for Obvoto.BaseClasses.UI.AdvancedMessageBox (the maker's framework library, not served):
// a real modal WinForms dialog with a caption, a title, a text and one to three buttons; with
// "do not show again" ticked, the answer is kept for that id and the dialog is not shown again in
// this session.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	public static class AdvancedMessageBox
	{
		public static DialogResult Show(string caption, string title, string text, string okText, MessageBoxIcon icon)
		{
			return Show(caption, title, text, okText, null, icon, false);
		}

		private static readonly Dictionary<string, DialogResult> rememberedAnswers = new Dictionary<string, DialogResult>();

		public static DialogResult Show(string caption, string title, string text, string okText, string cancelText, MessageBoxIcon icon, bool enableDoNotShowAgain, string doNotShowAgainId, bool topMost)
		{
			return ShowDialog(caption, title, text, new[] { okText, cancelText }, new[] { DialogResult.OK, DialogResult.Cancel }, enableDoNotShowAgain, doNotShowAgainId, null, topMost);
		}

		public static DialogResult ShowYesNoCancel(string caption, string message, string explanation, string yesText, string noText, string cancelText, MessageBoxIcon icon)
		{
			return ShowYesNoCancel(caption, message, explanation, yesText, noText, cancelText, icon, false, "", null, false);
		}

		public static DialogResult ShowYesNoCancel(string caption, string message, string explanation, string yesText, string noText, string cancelText, MessageBoxIcon icon, bool enableDoNotShowAgain, string doNotShowAgainId, bool topMost)
		{
			return ShowYesNoCancel(caption, message, explanation, yesText, noText, cancelText, icon, enableDoNotShowAgain, doNotShowAgainId, null, topMost);
		}

		public static DialogResult ShowYesNoCancel(string caption, string message, string explanation, string yesText, string noText, string cancelText, MessageBoxIcon icon, bool enableDoNotShowAgain, string doNotShowAgainId, Action<IntPtr> onShown, bool topMost)
		{
			return ShowDialog(caption, message, explanation, new[] { yesText, noText, cancelText }, new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel }, enableDoNotShowAgain, doNotShowAgainId, onShown, topMost);
		}

		private static DialogResult ShowDialog(string caption, string title, string text, string[] buttonTexts, DialogResult[] results, bool enableDoNotShowAgain, string id, Action<IntPtr> onShown, bool topMost)
		{
			DialogResult remembered;
			if (enableDoNotShowAgain && !string.IsNullOrEmpty(id) && rememberedAnswers.TryGetValue(id, out remembered))
				return remembered;

			using (Form form = new Form())
			{
				form.Text = caption;
				form.FormBorderStyle = FormBorderStyle.FixedDialog;
				form.StartPosition = FormStartPosition.CenterScreen;
				form.MinimizeBox = form.MaximizeBox = false;
				form.TopMost = topMost;
				form.ClientSize = new Size(400, 160);
				form.Controls.Add(new Label { Text = title, Font = new Font(form.Font, FontStyle.Bold), Bounds = new Rectangle(12, 12, 376, 20) });
				form.Controls.Add(new Label { Text = text, Bounds = new Rectangle(12, 40, 376, 70) });
				CheckBox doNotShowAgain = new CheckBox { Text = "Do not show again", Visible = enableDoNotShowAgain, Bounds = new Rectangle(12, 124, 150, 22) };
				form.Controls.Add(doNotShowAgain);
				int right = 388;
				for (int i = buttonTexts.Length - 1; i >= 0; i--)
				{
					if (string.IsNullOrEmpty(buttonTexts[i]))
						continue;
					Button button = new Button { Text = buttonTexts[i], DialogResult = results[i], Bounds = new Rectangle(right - 88, 122, 88, 26) };
					right -= 96;
					form.Controls.Add(button);
					if (results[i] == DialogResult.Cancel)
						form.CancelButton = button;
					else
						form.AcceptButton = button;
				}
				if (onShown != null)
					form.Shown += delegate { onShown(form.Handle); };

				DialogResult result = form.ShowDialog();
				if (doNotShowAgain.Checked && !string.IsNullOrEmpty(id) && result != DialogResult.Cancel)
					rememberedAnswers[id] = result;
				return result;
			}
		}

		public static DialogResult Show(string caption, string title, string text, string okText, string cancelText, MessageBoxIcon icon, bool topMost)
		{
			using (Form form = new Form())
			{
				form.Text = caption;
				form.FormBorderStyle = FormBorderStyle.FixedDialog;
				form.StartPosition = FormStartPosition.CenterScreen;
				form.MinimizeBox = form.MaximizeBox = false;
				form.TopMost = topMost;
				form.ClientSize = new Size(400, 160);
				Label titleLabel = new Label { Text = title, Font = new Font(form.Font, FontStyle.Bold), Bounds = new Rectangle(12, 12, 376, 20) };
				Label textLabel = new Label { Text = text, Bounds = new Rectangle(12, 40, 376, 70) };
				Button ok = new Button { Text = okText, DialogResult = DialogResult.OK, Bounds = new Rectangle(cancelText == null ? 300 : 200, 122, 88, 26) };
				form.Controls.AddRange(new Control[] { titleLabel, textLabel, ok });
				form.AcceptButton = ok;
				if (cancelText != null)
				{
					Button cancel = new Button { Text = cancelText, DialogResult = DialogResult.Cancel, Bounds = new Rectangle(300, 122, 88, 26) };
					form.Controls.Add(cancel);
					form.CancelButton = cancel;
				}
				return form.ShowDialog();
			}
		}
	}
}
