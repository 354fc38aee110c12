// Stand-in for Obvoto.BaseClasses.UI.ImageButton (maker's framework library, not served), the part
// the control bar calls: a busy mark (a turning arc) drawn over the button while an action it
// started is under way.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	public partial class ImageButton
	{
		private Timer loadingTimer;
		private int loadingAngle;

		public bool LoadingIconEnabled
		{
			get { return loadingTimer != null; }
			set
			{
				if (value == LoadingIconEnabled)
					return;
				if (value)
				{
					loadingTimer = new Timer { Interval = 50 };
					loadingTimer.Tick += (s, e) => { loadingAngle = (loadingAngle + 30) % 360; Invalidate(); };
					loadingTimer.Start();
					Paint += DrawLoadingIcon;
				}
				else
				{
					Paint -= DrawLoadingIcon;
					loadingTimer.Dispose();
					loadingTimer = null;
				}
				Invalidate();
			}
		}

		private void DrawLoadingIcon(object sender, PaintEventArgs pe)
		{
			int size = Math.Max(4, Math.Min(Width, Height) / 2);
			var box = new Rectangle((Width - size) / 2, (Height - size) / 2, size, size);
			using (var pen = new Pen(ForeColor, 2))
				pe.Graphics.DrawArc(pen, box, loadingAngle, 270);
		}
	}
}
