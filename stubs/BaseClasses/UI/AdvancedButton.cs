// Stand-in for Obvoto.BaseClasses.UI.AdvancedButton (the maker's framework library): a button painted
// from left, middle and right images per state; it draws as a plain button where they are blank.
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	public class AdvancedButton : Button
	{
		public Color ForeColorDisabled { get; set; } = Color.DimGray;
		public TextRenderingHint TextRenderingHint { get; set; }

		public Image ImageLeftActive { get; set; }
		public Image ImageLeftDisabled { get; set; }
		public Image ImageLeftMousedown { get; set; }
		public Image ImageMiddleActive { get; set; }
		public Image ImageMiddleDisabled { get; set; }
		public Image ImageMiddleMousedown { get; set; }
		public Image ImageRightActive { get; set; }
		public Image ImageRightDisabled { get; set; }
		public Image ImageRightMousedown { get; set; }

		public AdvancedButton()
		{
			FlatStyle = FlatStyle.Flat;
			AutoSize = true;
		}
	}
}
