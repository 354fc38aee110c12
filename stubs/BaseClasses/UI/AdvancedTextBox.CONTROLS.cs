// Stand-in for Obvoto.BaseClasses.UI.AdvancedTextBox (the maker's framework library, not served): a
// framed text box whose text is reached through TextBoxText. This part holds what the WPF tags
// popover calls.
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	public partial class AdvancedTextBox : UserControl
	{
		private readonly TextBox textBox = new TextBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None };

		public AdvancedTextBox()
		{
			Controls.Add(textBox);
		}

		public string TextBoxText
		{
			get { return textBox.Text; }
			set { textBox.Text = value; }
		}
	}
}
