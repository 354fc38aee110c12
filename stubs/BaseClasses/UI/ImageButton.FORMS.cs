// Stand-in for Obvoto.BaseClasses.UI.ImageButton (the maker's framework library, not served): the
// loading indicator the control bar shows on its buttons while a stream or an upload starts.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	public partial class ImageButton
	{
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
	}
}
