/*
 * Shows a recording icon and an on-air icon, in that order starting at x = 50, on a layered
 * overlay that follows a parent form, and hit-tests mouse clicks against where they were last
 * drawn. Each change to OnAir or Recording redraws. OnPaint records the icon positions in x1, x2
 * and y, which OnMouseClick then reads, so click bounds reflect the most recent paint. The public
 * hide flag is set by clicks and cleared by Show.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Obvoto.BaseClasses;
using Obvoto.BaseClasses.UI;
using GameCapture.Properties;

namespace GameCapture.Controls
{
	public class OnAirRecordingIndicatorWindow : LayeredWindow
	{
		public bool OnAir
		{
			get { return onAir; }
			set
			{
				onAir = value;
				UpdateLayeredWindow();
			}
		}

		public bool Recording
		{
			get { return recording; }
			set
			{
				recording = value;
				UpdateLayeredWindow();
			}
		}

		#region Variables

		private bool onAir = false;
		private bool recording = false;
		public bool hide = false;

		private int x1 = 0;
		private int x2 = 0;
		private int y = 40;

		private Image recordingIcon = Resources.icon_recording_big;
		private Image onAirIcon = Resources.icon_onair_big;
		private Image closeIcon = Resources.Icon_Saturation;

		#endregion

		#region Constructor

		public OnAirRecordingIndicatorWindow(Form parent, GetRectangleDelegate rectDel)
		{
			this.parent = parent;
			if (this.parent != null)
			{
				this.parent.LocationChanged += new EventHandler(parent_LocationChanged);
				this.parent.SizeChanged += new EventHandler(parent_SizeChanged);
				this.parent.HandleDestroyed += new EventHandler(parent_HandleDestroyed);
			}
			this.getRectDelegate = rectDel;
			UpdateBounds();
		}

		#endregion

		#region Public Methods

		public override void Show()
		{
			base.Show();
			hide = false;
		}

		#endregion

		#region Event Handlers

		#endregion

		#region Layered Window Management

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			// The local y is the upper margin from the main form and shadows the field; the field
			// becomes y + 10, the icons' top edge.
			int y = 0;
			UserInterfaceManager ui = Game.UiManager;
			if (ui == null || ui.MainForm == null)
				return;

			y = Game.UiManager.MainForm.OnAirIndicatorUpperMargin();

			if (e == null || e.Graphics == null)
				return;

			int pos = 50;
			x1 = pos;
			this.y = y + 10;

			if (Recording)
			{
				pos = GraphicsHelper.DrawImageHorizontal(e.Graphics, recordingIcon, pos, y + 10, recordingIcon.Width, 0, true, false, 1f);
				pos += 13;
			}

			if (!OnAir)
				return;

			// x2 is set only when OnAir is true, so otherwise it keeps the value from an earlier
			// paint.
			x2 = pos;
			pos = GraphicsHelper.DrawImageHorizontal(e.Graphics, onAirIcon, pos, y + 10, onAirIcon.Width, 0, true, false, 1f);

		}

		public void OnMouseClick(object sender, MouseEventArgs e)
		{
			int width = closeIcon.Width;

			// check for x
			if (e.X < x1)
				return;
			// Clicks farther right than closeIcon's width past the larger of x1 and x2 are
			// ignored.
			if (e.X > Math.Max(x1, x2) + width)
				return;

			// check for y
			if (e.Y < y || e.Y > (y + closeIcon.Height))
				return;

			// check for x1
			if (e.X < (x1 + width) && (onAir || recording))
			{
				hide = true;
			}
			// check for x2
			else if (e.X > x2 && onAir)
			{
				hide = true;
			}

			UpdateLayeredWindow();
		}

		#endregion
	}
}
