// Stand-in for Obvoto.BaseClasses.UI.AdvancedTextBox (the maker's framework library, not served): a
// framed text box whose inner box is InternalTextBox and whose text is TextBoxText. This part holds
// what the WPF tags popover calls.
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	public partial class AdvancedTextBox : UserControl
	{
		public TextBox InternalTextBox { get; } = new TextBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None };

		public AdvancedTextBox()
		{
			Controls.Add(InternalTextBox);
		}

		public string TextBoxText
		{
			get { return InternalTextBox.Text; }
			set { InternalTextBox.Text = value; }
		}
	}
}
