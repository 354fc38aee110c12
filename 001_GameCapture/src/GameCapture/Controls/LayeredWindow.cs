/*
 * Wraps a native Win32 popup with the layered and tool-window extended styles to draw
 * per-pixel-alpha overlays above a parent form. Subclass constructors set parent and
 * getRectDelegate. Show creates the handle from CreateParams and pushes a frame, UpdateBounds
 * fetches a new rectangle, moves the window and redraws, and the parent's VisibleChanged event
 * drives Show and Hide. UpdateLayeredWindow renders OnPaint into a 32-bit ARGB bitmap and hands it
 * to the Win32 call of the same name.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace GameCapture.Controls
{
	using Obvoto.BaseClasses;

	public class LayeredWindow : NativeWindow
	{
		protected virtual CreateParams CreateParams
		{
			get
			{
				CreateParams cp = new CreateParams();
				cp.Caption = "someLayeredWindow";
				cp.X = rect.Location.X;
				cp.Y = rect.Location.Y;
				cp.Height = rect.Height;
				cp.Width = rect.Width;
				// With a parent, the popup is owned by that form; without one it is top-level.
				cp.Parent = (parent != null) ? parent.Handle : IntPtr.Zero;
				cp.Style = unchecked((int)(WS_POPUP));
				cp.ExStyle = ((int)(WS_EX_TOOLWINDOW | WS_EX_LAYERED));

				return cp;
			}
		}

		#region Variables

		private const int WM_PAINT = 0x000F;
		private const uint WS_POPUP = 0x80000000;
		private const uint WS_EX_TOOLWINDOW = 0x00000080;
		private const uint WS_EX_LAYERED = 0x00080000;
		private const int GWL_EXSTYLE = -20;
		private const int SW_SHOWNA = 4;
		private const uint SWP_NOZORDER = 0x0004;
		private const uint SWP_NOACTIVATE = 0x0010;
		private const uint ULW_ALPHA = 0x00000002;

		#endregion

		#region Event Handlers

		protected override void WndProc(ref Message m)
		{
			if (WM_PAINT == m.Msg)
				PerformWmPaint(ref m);
			else
				base.WndProc(ref m);
		}
	
		#endregion

		#region Layered Window Management

		public virtual void Show()
		{
			// A handle is created on the first Show and again after each Hide, at the current
			// rect.
			if (IntPtr.Zero == Handle)
			{
				// Create the actual form for this control
				CreateHandle(CreateParams);

				// Make the window layered
				long oldstyle = Win32.GetWindowLongPtr(Handle, GWL_EXSTYLE).ToInt64();
				// The layered bit must be set for the UpdateLayeredWindow call below to work.
				Win32.SetWindowLongPtr(Handle, GWL_EXSTYLE, new IntPtr(oldstyle | WS_EX_LAYERED | WS_EX_TOOLWINDOW));
			}

			// Initial drawing
			UpdateLayeredWindow();

			// This opens the window
			Win32.ShowWindow(Handle, SW_SHOWNA);

			// The handler is removed first, so repeated Show calls keep a single one.
			if (parent != null)
			{
				parent.VisibleChanged -= new EventHandler(parent_VisibleChanged);
				parent.VisibleChanged += new EventHandler(parent_VisibleChanged);
			}
		}

		public virtual void Hide()
		{
			if (IntPtr.Zero == Handle)
				return;

			Win32.ShowWindow(Handle, 0);
			// The window is destroyed here, so the next Show creates a new one.
			DestroyHandle();

			if (parent != null)
				parent.VisibleChanged -= new EventHandler(parent_VisibleChanged);
		}

		/// <summary>
		/// Showing the parent recreates and redraws the overlay; hiding the parent destroys the
		/// overlay's handle.
		/// </summary>
		protected virtual void parent_VisibleChanged(object sender, EventArgs e)
		{
			if (parent == null)
				return;

			if (parent.Visible)
				Show();
			else
				Hide();
		}

		protected virtual void parent_SizeChanged(object sender, EventArgs e)
		{
			UpdateBounds();
		}

		protected virtual void parent_LocationChanged(object sender, EventArgs e)
		{
			UpdateBounds();
		}

		protected virtual void parent_HandleDestroyed(object sender, EventArgs e)
		{
			Hide();
		}

		protected virtual void PerformWmPaint(ref Message m)
		{
			Win32.RECT windowRect = new Win32.RECT();
			Win32.GetWindowRect(Handle, ref windowRect);

			int left = 0;
			int top = 0;
			int width = windowRect.right - windowRect.left;
			int height = windowRect.bottom - windowRect.top;

			Rectangle bounds = new Rectangle(left, top, width, height);
			Win32.PAINTSTRUCT paintStruct = new Win32.PAINTSTRUCT();
			IntPtr hdc = Win32.BeginPaint(m.HWnd, ref paintStruct);
			Graphics g = Graphics.FromHdc(hdc);

			// OnPaint draws off-screen first, and the finished buffer is copied to the paint DC in
			// one call.
			using (Bitmap buffer = new Bitmap(bounds.Width, bounds.Height))
			using (Graphics bg = Graphics.FromImage(buffer))
			{
				OnPaint(new PaintEventArgs(bg, bounds));

				g.DrawImageUnscaled(buffer, 0, 0);
			}
			g.Dispose();

			Win32.EndPaint(m.HWnd, ref paintStruct);
		}

		protected virtual void OnPaint(PaintEventArgs e)
		{
			if (e == null || e.Graphics == null)
				return;
		}

		protected Rectangle rect = new Rectangle();
		protected Form parent = null;
		protected GetRectangleDelegate getRectDelegate = null;

		/// <summary>
		/// Without a parent or delegate nothing happens. An empty rectangle from the delegate
		/// leaves the window unmoved and undrawn, although rect has already been overwritten.
		/// </summary>
		public virtual void UpdateBounds()
		{
			if (parent == null)
				return;

			if (getRectDelegate == null)
				return;

			getRectDelegate(out rect);

			if (rect == Rectangle.Empty)
				return;

			// The move leaves z-order and activation unchanged, so focus stays on whatever window
			// has it.
			uint flags = SWP_NOZORDER | SWP_NOACTIVATE;

			Win32.SetWindowPos(this.Handle, IntPtr.Zero, rect.Location.X, rect.Location.Y, rect.Width, rect.Height, flags);
			UpdateLayeredWindow();
		}

		protected virtual void UpdateLayeredWindow()
		{
			// A bitmap cannot have zero or negative size, so such a rect skips the frame, as does
			// a failed allocation below.
			if (rect.Width <= 0)
				return;
			if (rect.Height <= 0)
				return;

			Bitmap buffer = null;
			try
			{
				buffer = new Bitmap(rect.Width, rect.Height, PixelFormat.Format32bppArgb);
			}
			catch { }

			if (buffer == null)
				return;

			Graphics bg = Graphics.FromImage(buffer);
			OnPaint(new PaintEventArgs(bg, new Rectangle(0, 0, rect.Width, rect.Height)));

			Win32.SIZE newsize = new Win32.SIZE();
			newsize.cx = rect.Width;
			newsize.cy = rect.Height;

			Win32.POINT newPos = new Win32.POINT();
			newPos.x = rect.Location.X;
			newPos.y = rect.Location.Y;

			Win32.POINT origPos = new Win32.POINT();
			origPos.x = 0;
			origPos.y = 0;

			Win32.BLENDFUNCTION blend = new Win32.BLENDFUNCTION();
			blend.BlendOp = 0;
			blend.BlendFlags = 0;
			// 255 adds no uniform fade, and AC_SRC_ALPHA lets each pixel's own alpha set
			// transparency, so undrawn areas of the new ARGB buffer stay see-through.
			blend.SourceConstantAlpha = 255;
			blend.AlphaFormat = 1; // AC_SRC_ALPHA

			try
			{
				IntPtr screenDC = Win32.GetDC(IntPtr.Zero);
				IntPtr memDC = Win32.CreateCompatibleDC(screenDC);
				IntPtr hBitmap = buffer.GetHbitmap(Color.FromArgb(0));

				// The old object is reselected before the bitmap and DC are deleted, since a
				// bitmap still selected into a DC should not be deleted.
				IntPtr OldbmpHWND = Win32.SelectObject(memDC, hBitmap);

				Win32.UpdateLayeredWindow(Handle, screenDC, ref newPos, ref newsize, memDC, ref origPos, 0, ref blend, ULW_ALPHA);
				Win32.SelectObject(memDC, OldbmpHWND);
				Win32.ReleaseDC(IntPtr.Zero, screenDC);
				Win32.DeleteObject(hBitmap);
				Win32.DeleteDC(memDC);
			}
			catch (Exception) { }

			bg.Dispose();
			bg = null;

			buffer.Dispose();
		}

		#endregion
	}
}
