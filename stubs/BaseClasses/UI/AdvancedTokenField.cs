// Stand-in for Obvoto.BaseClasses.UI.AdvancedTokenField (the maker's framework library, not
// served): a text box for a comma-separated list of tokens.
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
	}
}
