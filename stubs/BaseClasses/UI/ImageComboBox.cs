// Stand-in for Obvoto.BaseClasses.UI.ImageComboBox (the maker's framework library, not served):
// a drop-down list that draws its items itself in the given colours.
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	public partial class ImageComboBox : ComboBox
	{
		public ImageComboBox()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			DropDownStyle = ComboBoxStyle.DropDownList;
		}

		public int ArrowOffset { get; set; }
		public int ComboBoxHeight { get; set; }
		public int ComboBoxWidth { get; set; }
		public int TextOffsetLeft { get; set; }
		public int TextOffsetRight { get; set; }
		public int TextOffsetTop { get; set; }
		public Color BorderColor { get; set; }
		public Color PrimaryBackColor { get; set; } = SystemColors.Window;
		public Color SecondaryBackColor { get; set; } = SystemColors.Window;
		public Color SelectedTextColor { get; set; } = SystemColors.HighlightText;
		public Color TextColor { get; set; } = SystemColors.WindowText;
		public Color DisabledTextColor { get; set; } = SystemColors.GrayText;
		public Point ComboBoxLocation { get; set; }
		public TextRenderingHint ComboBoxTextRenderingHint { get; set; }
		public TextRenderingHint TextRenderingHint { get; set; }
		public bool ControlIsRightToLeft { get; set; }
		public bool ManualTextRendering { get; set; }
		public Image ImageArrowActive { get; set; }
		public Image ImageArrowDisabled { get; set; }
		public Image ImageArrowMousedown { get; set; }
		public Image ImageLeftActive { get; set; }
		public Image ImageLeftDisabled { get; set; }
		public Image ImageLeftMousedown { get; set; }
		public Image ImageMiddleActive { get; set; }
		public Image ImageMiddleDisabled { get; set; }
		public Image ImageMiddleMousedown { get; set; }
		public Image ImageRightActive { get; set; }
		public Image ImageRightDisabled { get; set; }
		public Image ImageRightMousedown { get; set; }
		public Image ImageSelectionLeft { get; set; }
		public Image ImageSelectionMiddle { get; set; }
		public Image ImageSelectionRight { get; set; }

		public Font ComboBoxFont
		{
			get { return Font; }
			set { if (value != null) Font = value; }
		}

		public object ComboBoxSelectedItem
		{
			get { return SelectedItem; }
			set { SelectedItem = value; }
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			bool selected = (e.State & DrawItemState.Selected) != 0;
			using (Brush back = new SolidBrush(e.Index % 2 == 0 ? PrimaryBackColor : SecondaryBackColor))
				e.Graphics.FillRectangle(back, e.Bounds);
			if (selected)
				ImagePainter.DrawThreePiece(e.Graphics, e.Bounds, ImageSelectionLeft, ImageSelectionMiddle, ImageSelectionRight, Orientation.Horizontal);
			if (e.Index >= 0)
				TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), Font, new Rectangle(e.Bounds.Left + TextOffsetLeft, e.Bounds.Top, e.Bounds.Width - TextOffsetLeft, e.Bounds.Height), Enabled ? (selected ? SelectedTextColor : TextColor) : DisabledTextColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
			base.OnDrawItem(e);
		}

		// The name of an item that only separates groups of items.
		public const string SEPARATOR = "-";
	}
}
