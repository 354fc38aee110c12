// Stand-in for Obvoto.BaseClasses.UI.AdvancedTokenField (the maker's framework library, not
// served): a text box for a comma-separated list of tokens, in the colours the main window gives
// the tag field (UpdateControlColors).
using System.Drawing;

namespace Obvoto.BaseClasses.UI
{
	public partial class AdvancedTokenField : AdvancedTextBox
	{
		public event System.EventHandler TokenTextChanged;

		public AdvancedTokenField()
		{
			AdvancedTextChanged += (s) => TokenTextChanged?.Invoke(this, System.EventArgs.Empty);
		}

		public string TokenText
		{
			get { return TextBoxText; }
			set { TextBoxText = value; }
		}

		/// <summary>Background of the tags.</summary>
		public Color TokenBackColor
		{
			get { return TextBoxBackColor; }
			set { TextBoxBackColor = value; }
		}

		/// <summary>Colour of the tags' text.</summary>
		public Color TokenForeColor
		{
			get { return InternalTextBox.ForeColor; }
			set { InternalTextBox.ForeColor = value; }
		}

		/// <summary>Colour of a selected tag's text; the plain text field draws its selection itself.</summary>
		public Color TokenSelectedForeColor { get; set; }
	}
}
