// Stand-in for Obvoto.BaseClasses.UI.AdvancedComboBox (the maker's framework library, not served):
// a combo box whose disabled AdvancedComboBoxItem entries cannot be chosen; choosing one keeps the
// entry chosen before.
using System;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	public class AdvancedComboBox : ComboBox
	{
		private int lastEnabledIndex = -1;

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			AdvancedComboBoxItem item = SelectedItem as AdvancedComboBoxItem;
			if (item != null && !item.Enabled && lastEnabledIndex != SelectedIndex && lastEnabledIndex < Items.Count)
			{
				SelectedIndex = lastEnabledIndex;
				return;
			}

			lastEnabledIndex = SelectedIndex;
			base.OnSelectedIndexChanged(e);
		}
	}
}
