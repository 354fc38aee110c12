/*
 * Shows one resource icon in the top-right corner of a layered overlay that tracks a parent form.
 * The constructor hooks the parent's move, resize and handle-destroyed events and calls
 * UpdateBounds once, so the overlay rectangle is set before the first Show.
 */
using System;
using System.Windows.Forms;
using Obvoto.BaseClasses;
using Obvoto.BaseClasses.UI;
using GameCapture.Properties;
using System.Drawing;

namespace GameCapture.Controls
{
	public class InstantGameviewWindow : LayeredWindow
	{
		public float Opacity
		{
			get { return opacity; }
			set
			{
				// Equal values return early, so the whole layered window is not redrawn for no
				// change.
				if (opacity == value)
					return;

				opacity = value;
				UpdateLayeredWindow();
			}
		}

		#region Variables

		private Image icon = Resources.icon_instant_gameview;
		private float opacity = 1.0f;

		#endregion

		#region Constructor

		public InstantGameviewWindow(Form parent, GetRectangleDelegate getRectDelegate)
		{
			this.parent = parent;
			if (this.parent != null)
			{
				this.parent.LocationChanged += new EventHandler(parent_LocationChanged);
				this.parent.SizeChanged += new EventHandler(parent_SizeChanged);
				this.parent.HandleDestroyed += new EventHandler(parent_HandleDestroyed);
			}
			this.getRectDelegate = getRectDelegate;
			UpdateBounds();
		}

		#endregion

		#region Public Methods

		#endregion

		#region Event Handlers

		#endregion

		#region Layered Window Management

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (icon != null)
			{
				// x is relative to the overlay: a 300-pixel rect and a 32-pixel icon give 300 - 32
				// - 10 = 258, which leaves a 10-pixel margin.
				int x = rect.Width - icon.Width - 10;
				int y = 10;

				Rectangle bounds = new Rectangle(new Point(0, 0), icon.Size);
				Rectangle position = new Rectangle(new Point(x, y), icon.Size);

				GraphicsHelper.DrawImageAlpha(e.Graphics, icon, bounds, position, opacity);
			}
		}
		
		#endregion
	}
}
