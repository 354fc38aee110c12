// Stand-in for Obvoto.BaseClasses.UI.ImageButton (the maker's framework library, not served):
// a picture box that shows its regular, pushed, checked or disabled image by its state, with an
// optional text on it; a radio button unchecks the radio buttons beside it when it is clicked.
using System.Drawing;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	public class ImageButton : PictureBox
	{
		private Image imageRegular;
		private Image imagePushed;
		private Image imageDisabled;
		private Image imageChecked;
		private bool pressed;
		private bool isChecked;
		private string buttonText = "";

		public Font ButtonFont { get; set; }

		public bool EnableBlend { get; set; }

		public Image ImageRegular
		{
			get { return imageRegular; }
			set { imageRegular = value; UpdateImage(); }
		}

		public Image ImagePushed
		{
			get { return imagePushed; }
			set { imagePushed = value; UpdateImage(); }
		}

		public Image ImageDisabled
		{
			get { return imageDisabled; }
			set { imageDisabled = value; UpdateImage(); }
		}

		public Image ImageChecked
		{
			get { return imageChecked; }
			set { imageChecked = value; UpdateImage(); }
		}

		public bool Checked
		{
			get { return isChecked; }
			set { isChecked = value; UpdateImage(); }
		}

		public bool IsRadioButton { get; set; }

		public string ButtonText
		{
			get { return buttonText; }
			set { buttonText = value ?? ""; Invalidate(); }
		}

		public bool EnableShadow { get; set; }

		public int ShadowDistance { get; set; }

		public Color TextColorRegular { get; set; } = Color.White;

		public Color TextColorPushed { get; set; } = Color.White;

		public Color TextColorHighlight { get; set; } = Color.White;

		public Color TextColorDisabled { get; set; } = Color.Gray;

		public Color TextColorChecked { get; set; } = Color.White;

		public Padding TextMargin { get; set; }

		public Padding TextMarginChecked { get; set; }

		public Padding IconMargin { get; set; }

		public System.Drawing.Text.TextRenderingHint TextRenderingHint { get; set; }

		private void UpdateImage()
		{
			if (!Enabled)
				Image = imageDisabled ?? imageRegular;
			else if (pressed)
				Image = imagePushed ?? imageRegular;
			else if (isChecked)
				Image = imageChecked ?? imagePushed ?? imageRegular;
			else
				Image = imageRegular;
		}

		protected override void OnClick(System.EventArgs e)
		{
			if (IsRadioButton && Enabled)
			{
				if (Parent != null)
				{
					foreach (Control sibling in Parent.Controls)
					{
						ImageButton button = sibling as ImageButton;
						if (button != null && button != this && button.IsRadioButton)
							button.Checked = false;
					}
				}
				Checked = true;
			}
			base.OnClick(e);
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
			if (buttonText.Length == 0)
				return;

			Color color = !Enabled ? TextColorDisabled : pressed ? TextColorPushed : isChecked ? TextColorChecked : TextColorRegular;
			Padding margin = isChecked ? TextMarginChecked : TextMargin;
			Rectangle bounds = new Rectangle(margin.Left, margin.Top, Width - margin.Horizontal, Height - margin.Vertical);
			pe.Graphics.TextRenderingHint = TextRenderingHint;
			TextRenderer.DrawText(pe.Graphics, buttonText, ButtonFont ?? Font, bounds, color, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
		}

		protected override void OnEnabledChanged(System.EventArgs e)
		{
			base.OnEnabledChanged(e);
			UpdateImage();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			pressed = e.Button == MouseButtons.Left;
			UpdateImage();
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			pressed = false;
			UpdateImage();
			base.OnMouseUp(e);
		}
	}
}
