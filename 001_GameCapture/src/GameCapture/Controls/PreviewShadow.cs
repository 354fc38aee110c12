/*
 * Draws a shadow strip as a layered window along an edge of a parent form. The constructor picks
 * one of four shadow images by orientation and the flipped flag, then sizes the window.
 * UpdateBounds takes the base class's rectangle and sets its thickness to the image's width or
 * height, and OnPaint stretches the image along the remaining length.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using Obvoto.BaseClasses;
using Obvoto.BaseClasses.UI;

using GameCapture.Properties;

namespace GameCapture.Controls
{
	public class PreviewShadow : LayeredWindow
	{
		Orientation orientation = Orientation.Vertical;
		/// <summary>
		/// The default image, replaced in the constructor.
		/// </summary>
		Image shadow = Resources.shadow_vertical;

		public PreviewShadow(Form parent, Orientation orientation, GetRectangleDelegate getRectDelegate, bool flipped)
		{
			this.parent = parent;
			this.orientation = orientation;
			this.getRectDelegate = getRectDelegate;

			if (this.parent != null)
			{
				// The parent's events are subscribed to only when a parent is given.
				this.parent.LocationChanged += parent_LocationChanged;
				this.parent.SizeChanged += parent_SizeChanged;
				this.parent.HandleDestroyed += parent_HandleDestroyed;
			}

			if (!flipped)
				shadow = (this.orientation == Orientation.Vertical ? Resources.shadow_vertical : Resources.shadow_horizontal);
			else
				shadow = (this.orientation == Orientation.Vertical ? Resources.shadow_vertical_flipped : Resources.shadow_horizontal_flipped);

			// Must come after the image is chosen, since UpdateBounds returns early while shadow
			// is null.
			UpdateBounds();
		}

		public override void UpdateBounds()
		{
			// Any missing parent, delegate or image leaves the bounds as they were, without
			// calling the base.
			if (parent == null)
				return;

			if (getRectDelegate == null)
				return;

			if (shadow == null)
				return;

			base.UpdateBounds();

			// A vertical strip keeps the base height and is exactly one image wide; a horizontal
			// strip keeps the base width and is one image high.
			if (orientation == Orientation.Vertical)
				rect.Width = shadow.Width;
			else
				rect.Height = shadow.Height;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (e == null)
				return;

			if (e.Graphics == null)
				return;

			base.OnPaint(e);

			if (orientation == Orientation.Vertical)
			{
				// The image is drawn from the top-left across the full rect height.
				GraphicsHelper.DrawImageVertical(e.Graphics, shadow, 0, 0, rect.Height, 0, true, false, 1.0f);
			}
			else
			{
				// Same as the vertical case, but across the full rect width.
				GraphicsHelper.DrawImageHorizontal(e.Graphics, shadow, 0, 0, rect.Width, 0, true, false, 1.0f);
			}
		}
	}
}
