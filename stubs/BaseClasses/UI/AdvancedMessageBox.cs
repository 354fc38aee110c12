// Stand-in for Obvoto.BaseClasses.UI.AdvancedMessageBox (the maker's framework library, not served):
// a real modal WinForms dialog with a caption, a title, a text and one or two buttons.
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
