// Stand-in for Obvoto.BaseClasses.UI.ImageButton (the maker's framework library, not served):
// a picture box that shows its regular, pushed or disabled image by its state.
using System.Drawing;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	public class ImageButton : PictureBox
	{
		private Image imageRegular;
		private Image imagePushed;
		private Image imageDisabled;
		private bool pressed;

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

		private void UpdateImage()
		{
			if (!Enabled)
				Image = imageDisabled ?? imageRegular;
			else if (pressed)
				Image = imagePushed ?? imageRegular;
			else
				Image = imageRegular;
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
