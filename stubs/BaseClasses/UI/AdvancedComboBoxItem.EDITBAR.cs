// Stand-in for Obvoto.BaseClasses.UI.AdvancedComboBoxItem (maker's framework library, not served),
// the constructor the edit sidebar calls: an item with an icon, shown as its bitmap.
using System.Drawing;

namespace Obvoto.BaseClasses.UI
{
	public partial class AdvancedComboBoxItem
	{
		public AdvancedComboBoxItem(string text, object itemData, Icon icon)
			: this(text, itemData, icon == null ? null : (Image)icon.ToBitmap())
		{
		}
	}
}
