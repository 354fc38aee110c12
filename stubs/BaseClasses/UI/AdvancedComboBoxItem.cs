// Stand-in for Obvoto.BaseClasses.UI.AdvancedComboBoxItem (the maker's framework library, not served):
// a combo box entry that shows a text and carries the caller's data.
namespace Obvoto.BaseClasses.UI
{
	public class AdvancedComboBoxItem
	{
		public AdvancedComboBoxItem(string text, object itemData)
		{
			Text = text;
			ItemData = itemData;
		}

		public string Text { get; set; }

		public object ItemData { get; set; }

		public override string ToString()
		{
			return Text;
		}
	}
}
