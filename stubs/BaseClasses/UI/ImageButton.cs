// Stand-in for Obvoto.BaseClasses.UI.ImageButton (the maker's framework library, not served): a
// picture box that shows its regular, checked, pushed or disabled image, with its button text in the
// colour of its state, and the loading indicator the control bar shows on its buttons while a stream
// or an upload starts. It does not toggle itself; the owner sets Checked.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	public partial class ImageButton : PictureBox
	{
		Image imageRegular, imageChecked, imagePushed, imageDisabled;
		bool isChecked, pushed;

		public Image ImageRegular { get { return imageRegular; } set { imageRegular = value; UpdateImage(); } }
		public Image ImageChecked { get { return imageChecked; } set { imageChecked = value; UpdateImage(); } }
		public Image ImagePushed { get { return imagePushed; } set { imagePushed = value; UpdateImage(); } }
		public Image ImageDisabled { get { return imageDisabled; } set { imageDisabled = value; UpdateImage(); } }
		public bool Checked { get { return isChecked; } set { isChecked = value; UpdateImage(); } }
		public Font ButtonFont { get; set; }
		public bool EnableBlend { get; set; }
		public int ShadowDistance { get; set; }
		public bool EnableShadow { get; set; }
		public bool IsRadioButton { get; set; }
		public string ButtonText { get { return Text; } set { Text = value; Invalidate(); } }
		public Color TextColorRegular { get; set; } = Color.White;
		public Color TextColorPushed { get; set; } = Color.White;
		public Color TextColorHighlight { get; set; } = Color.White;
		public Color TextColorDisabled { get; set; } = Color.Gray;
		public Color TextColorChecked { get; set; } = Color.White;
		public Padding TextMargin { get; set; }
		public Padding TextMarginChecked { get; set; }
		public Padding IconMargin { get; set; }
		public System.Drawing.Text.TextRenderingHint TextRenderingHint { get; set; }

		void UpdateImage()
		{
			Image image = !Enabled ? imageDisabled : pushed ? imagePushed : isChecked ? imageChecked : imageRegular;
			Image = image ?? imageRegular;
		}

		// Three-part buttons: left and right caps beside the (stretched) middle image, and an icon
		// before the text.
		public Image ImageRegularLeft { get; set; }
		public Image ImageRegularRight { get; set; }
		public Image ImagePushedLeft { get; set; }
		public Image ImagePushedRight { get; set; }
		public Image IconRegular { get; set; }
		public Image IconPushed { get; set; }

		void DrawParts(Graphics g)
		{
			Image left = (pushed ? ImagePushedLeft : null) ?? ImageRegularLeft;
			Image right = (pushed ? ImagePushedRight : null) ?? ImageRegularRight;
			Image icon = (pushed ? IconPushed : null) ?? IconRegular;
			if (left == null && right == null && icon == null)
				return;

			int x = 0;
			int end = Width;
			if (left != null) { g.DrawImage(left, 0, 0, left.Width, Height); x = left.Width; }
			if (right != null) { end = Width - right.Width; g.DrawImage(right, end, 0, right.Width, Height); }
			if (Image != null && (left != null || right != null) && end > x)
				g.DrawImage(Image, x, 0, end - x, Height);
			if (icon != null)
				g.DrawImage(icon, x + IconMargin.Left, (Height - icon.Height) / 2, icon.Width, icon.Height);
		}

		protected override void OnEnabledChanged(System.EventArgs e)
		{
			base.OnEnabledChanged(e);
			UpdateImage();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			pushed = true;
			UpdateImage();
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			pushed = false;
			UpdateImage();
			base.OnMouseUp(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			DrawParts(e.Graphics);
			DrawLoadingIcon(e.Graphics);
			if (!string.IsNullOrEmpty(Text))
			{
				Color color = !Enabled ? TextColorDisabled : pushed ? TextColorPushed : isChecked ? TextColorChecked : TextColorRegular;
				Padding margin = isChecked ? TextMarginChecked : TextMargin;
				Rectangle bounds = new Rectangle(margin.Left, margin.Top, Width - margin.Horizontal, Height - margin.Vertical);
				e.Graphics.TextRenderingHint = TextRenderingHint;
				TextRenderer.DrawText(e.Graphics, Text, ButtonFont ?? Font, bounds, color, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
			}
		}

		private Timer loadingTimer;
		private int loadingAngle;

		/// <summary>Shows a turning arc over the button while true.</summary>
		public bool LoadingIconEnabled
		{
			get { return loadingTimer != null; }
			set
			{
				if (value == LoadingIconEnabled)
					return;
				if (value)
				{
					loadingTimer = new Timer() { Interval = 50 };
					loadingTimer.Tick += delegate { loadingAngle = (loadingAngle + 30) % 360; Invalidate(); };
					loadingTimer.Start();
				}
				else
				{
					loadingTimer.Dispose();
					loadingTimer = null;
				}
				Invalidate();
			}
		}

		private void DrawLoadingIcon(Graphics graphics)
		{
			if (loadingTimer == null)
				return;
			int size = Math.Max(4, Math.Min(Width, Height) / 2);
			using (Pen pen = new Pen(TextColorRegular, 2))
				graphics.DrawArc(pen, (Width - size) / 2, (Height - size) / 2, size, size, loadingAngle, 270);
		}

		// The length and the number of steps of the blend between two images.
		public int BlendSpeedMs { get; set; } = 200;
		public int BlendNumSteps { get; set; } = 20;
	}
}
