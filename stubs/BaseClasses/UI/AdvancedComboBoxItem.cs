// Stand-in for Obvoto.BaseClasses.UI.AdvancedComboBoxItem (the maker's framework library, not served):
// a combo box entry that shows a text (and an image) and carries the caller's data; a disabled entry
// cannot be chosen in an AdvancedComboBox.
namespace Obvoto.BaseClasses.UI
{
	public class AdvancedComboBoxItem
	{
		public AdvancedComboBoxItem(string text, object itemData)
		{
			Text = text;
			ItemData = itemData;
		}

		public AdvancedComboBoxItem(string text, object itemData, System.Drawing.Image image)
			: this(text, itemData)
		{
			Image = image;
		}

		public System.Drawing.Image Image { get; set; }

		public bool Enabled { get; set; } = true;

		public string Text { get; set; }

		public object ItemData { get; set; }

		public override string ToString()
		{
			return Text;
		}
	}
}
