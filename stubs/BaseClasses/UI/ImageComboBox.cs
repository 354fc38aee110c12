// Stand-in for Obvoto.BaseClasses.UI.ImageComboBox (the maker's framework library): a drop-down list
// that draws its items itself in its own colours.
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	public class ImageComboBox : ComboBox
	{
		public ImageComboBox()
		{
			DropDownStyle = ComboBoxStyle.DropDownList;
			DrawMode = DrawMode.OwnerDrawFixed;
		}

		public int ArrowOffset { get; set; }
		public Color BorderColor { get; set; }
		public Font ComboBoxFont { get { return Font; } set { Font = value; } }
		public int ComboBoxHeight { get; set; }
		public Point ComboBoxLocation { get; set; }
		public object ComboBoxSelectedItem { get { return SelectedItem; } set { SelectedItem = value; } }
		public TextRenderingHint ComboBoxTextRenderingHint { get; set; }
		public int ComboBoxWidth { get { return Width; } set { Width = value; } }
		public bool ControlIsRightToLeft { get; set; }
		public bool ManualTextRendering { get; set; }
		public Color PrimaryBackColor { get; set; } = Color.FromArgb(36, 36, 36);
		public Color SecondaryBackColor { get; set; } = Color.FromArgb(36, 36, 36);
		public Color SelectedTextColor { get; set; } = Color.White;
		public Color TextColor { get; set; } = Color.White;
		public int TextOffsetLeft { get; set; }
		public int TextOffsetRight { get; set; }
		public int TextOffsetTop { get; set; }
		public TextRenderingHint TextRenderingHint { get; set; }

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

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			bool selected = (e.State & DrawItemState.Selected) != 0;
			using (SolidBrush back = new SolidBrush(selected ? BorderColor : (e.Index % 2 == 0 ? PrimaryBackColor : SecondaryBackColor)))
			{
				e.Graphics.FillRectangle(back, e.Bounds);
			}
			if (e.Index >= 0)
			{
				Rectangle bounds = new Rectangle(e.Bounds.X + TextOffsetLeft, e.Bounds.Y, e.Bounds.Width - TextOffsetLeft - TextOffsetRight, e.Bounds.Height);
				TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), Font, bounds, Enabled ? (selected ? SelectedTextColor : TextColor) : Color.DimGray, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
			}
			base.OnDrawItem(e);
		}
	}
}
