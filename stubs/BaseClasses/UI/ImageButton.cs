// Stand-in for Obvoto.BaseClasses.UI.ImageButton (the maker's framework library): a picture box that
// shows its regular, checked, pushed or disabled image. It does not toggle itself; the owner sets
// Checked.
using System.Drawing;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	public class ImageButton : PictureBox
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

		void UpdateImage()
		{
			Image image = !Enabled ? imageDisabled : pushed ? imagePushed : isChecked ? imageChecked : imageRegular;
			Image = image ?? imageRegular;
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
			if (!string.IsNullOrEmpty(Text))
			{
				TextRenderer.DrawText(e.Graphics, Text, ButtonFont ?? Font, ClientRectangle, ForeColor);
			}
		}
	}
}
