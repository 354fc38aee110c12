// Stand-in for Obvoto.BaseClasses.UI.AdvancedMessageBox (the maker's framework library): a modal
// message box with a title line, a text and one or two buttons; the first button answers OK, the
// second Cancel.
using System.Drawing;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	public static class AdvancedMessageBox
	{
		public static DialogResult Show(string caption, string title, string text, string button, MessageBoxIcon icon)
		{
			return Show(caption, title, text, button, null, icon, false);
		}

		public static DialogResult Show(string caption, string title, string text, string button1, string button2, MessageBoxIcon icon)
		{
			return Show(caption, title, text, button1, button2, icon, false);
		}

		public static DialogResult Show(string caption, string title, string text, string button1, string button2, MessageBoxIcon icon, bool topMost)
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
				layout.Controls.Add(buttons);
				form.Controls.Add(layout);
				return form.ShowDialog();
			}
		}
	}
}
