/*
 * Paints a horizontal time ruler laid out in virtual coordinates: VirtualSize gives the full ruler
 * width, VirtualLocation shifts it onto the visible control, and OffsetLeft and OffsetRight
 * reserve margins at both ends. Brushes, pen and font are created in OnHandleCreated and disposed
 * in OnHandleDestroyed, so painting relies on a live handle. OnPaint picks a label interval from
 * PixelsPerSecond, then walks only the tick positions inside the clip rectangle. At each tick it
 * draws a vertical line, and it adds an elapsed-time label beside it when enough room remains.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using Obvoto.BaseClasses.UI;

namespace GameCapture.Controls.Timeline
{
    public class TimelineRulerPanel : AdvancedPanel
    {
        public int PixelsPerSecond
        {
            get
            {
                return pixelsPerSecond;
            }
            set
            {
                if (pixelsPerSecond == value) return; pixelsPerSecond = value; this.Invalidate();
            }
        }

        public int OffsetLeft
        {
            get
            {
                return offsetLeft;
            }
            set
            {
                if (offsetLeft == value) return; offsetLeft = value; this.Invalidate();
            }
        }

        public int OffsetRight
        {
            get
            {
                return offsetRight;
            }
            set
            {
                if (offsetRight == value) return; offsetRight = value; this.Invalidate();
            }
        }

        /// <summary>
        /// Usable ruler width inside the margins: a virtual width of 1000 with offsets 20 and 30
        /// gives 950. OnPaint uses it to decide whether labels need hours.
        /// </summary>
        public int WidthWithoutOffset
        {
            get
            {
                return this.VirtualSize.Width - offsetLeft - offsetRight;
            }
        }

        [Browsable(false)]
        public Size VirtualSize
        {
            get
            {
                return virtualSize;
            }
            set
            {
                if (virtualSize == value) return; virtualSize = value; this.Invalidate();
            }
        }

        [Browsable(false)]
        public Point VirtualLocation
        {
            get
            {
                return virtualLocation;
            }
            set
            {
                if (virtualLocation == value) return; virtualLocation = value; this.Invalidate();
            }
        }

        /// <summary>
        /// Starts at the global minimum; OnPaint draws no ticks while the value is zero or
        /// negative.
        /// </summary>
        private int pixelsPerSecond = GameCaptureGlobals.TIMELINE_MIN_PIXELS_PER_SECOND;
        private int offsetLeft = 0;
        private int offsetRight = 0;
        private Brush brushFont = null;
        private Brush brushBackground = null;
        private Color colorTextAR212C = Color.FromArgb(234, 234, 239);
        /// <summary>
        /// The font is disposed when the handle is destroyed and created again with a recreated
        /// handle.
        /// </summary>
        private Font fontRuler = new Font(StringTable.Get(43644), 12, FontStyle.Regular, GraphicsUnit.Pixel);
        private int textRightPadding = 6;
        private Pen penLine = null;
        private Color colorRulerLine = Color.FromArgb(45, 45, 45);
        private Size virtualSize = Size.Empty;
        private Point virtualLocation = Point.Empty;

        public TimelineRulerPanel()
        {
            if (Game.Appearance != null)
            {
                colorTextAR212C = Game.Appearance.Editor_TimelineRuler_TextColor;
                colorRulerLine = Game.Appearance.Editor_TimelineRuler_LineColor;
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            
            // Only create GDI objects when handle is created:
            brushFont = new SolidBrush(colorTextAR212C);
            // The background brush captures BackColor at handle creation, so later BackColor
            // changes are not reflected until the handle is recreated.
            brushBackground = new SolidBrush(this.BackColor);
            penLine = new Pen(colorRulerLine);
            if (fontRuler == null)
                fontRuler = new Font(StringTable.Get(43644), 12, FontStyle.Regular, GraphicsUnit.Pixel);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (brushFont != null)
            {
                brushFont.Dispose();
                brushFont = null;
            }

            if (brushBackground != null)
            {
                brushBackground.Dispose();
                brushBackground = null;
            }

            if (penLine != null)
            {
                penLine.Dispose();
                penLine = null;
            }

            if (fontRuler != null)
            {
                fontRuler.Dispose();
                fontRuler = null;
            }
            base.OnHandleDestroyed(e);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (this.BackgroundImage != null)
            {
                // With a background image, the clipped column is first filled at full height with
                // the background brush. The image is then drawn horizontally across that column by
                // GraphicsHelper.DrawImageHorizontal, and the cast requires it to be a Bitmap.
                Rectangle destRect = new Rectangle(e.ClipRectangle.X, 0, e.ClipRectangle.Width, this.Height);
                e.Graphics.FillRectangle(brushBackground, destRect);

                Point imagePoint = new Point(0, 0);
                Size size = this.BackgroundImage.Size;
                Rectangle srcRect = new Rectangle(imagePoint, size);
                Obvoto.BaseClasses.UI.GraphicsHelper.DrawImageHorizontal(e.Graphics, (Bitmap)this.BackgroundImage, destRect.X, destRect.Y, destRect.Width, 0, true, false, 1F);
            }
            else
            {
                base.OnPaintBackground(e);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // This also keeps the rulerWidth used as a divisor and modulus further down from being
            // zero.
            if (pixelsPerSecond <= 0) return;

            e.Graphics.SmoothingMode = SmoothingMode.None;
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;

            StringFormat p_StringFormat = new StringFormat();
            p_StringFormat.LineAlignment = StringAlignment.Center;
            p_StringFormat.Trimming = StringTrimming.EllipsisCharacter;
            p_StringFormat.FormatFlags = StringFormatFlags.NoWrap;

            // Only draw as much hour:min:sec strings as fit between 120px and chose possible sec between strings the highest
            int secBetweenRulerStrings = 60;
            // Scans the candidate intervals from the last entry to the first and takes the first
            // whose pixel span exceeds the minimum spacing; if none qualifies, 60 seconds is kept.
            for (int j = GameCaptureGlobals.TIMELINE_RULER_POSSIBLE_SEC_BETWEEN_LINES.Length - 1; j >= 0; j--)
            {
                if (pixelsPerSecond * GameCaptureGlobals.TIMELINE_RULER_POSSIBLE_SEC_BETWEEN_LINES[j]
                    > GameCaptureGlobals.TIMELINE_RULER_MIN_PIXELS_BETWEEN_LINES)
                {
                    secBetweenRulerStrings = GameCaptureGlobals.TIMELINE_RULER_POSSIBLE_SEC_BETWEEN_LINES[j];
                    break;
                }
            }
            int rulerWidth = secBetweenRulerStrings * pixelsPerSecond;

            // This reduces to the total seconds across the usable width: at 10 px/s with a 60 s
            // interval (rulerWidth 600), a usable width of 40000 px gives 60*40000/600 = 4000,
            // which is over 3600, so labels include hours.
            bool addHourFormat = secBetweenRulerStrings * WidthWithoutOffset / rulerWidth > 3600;
            
            // Clip edges are moved into virtual coordinates and the start is rounded down to a
            // tick boundary, so a partial repaint lines up with a full one. With clip left 1250,
            // VirtualLocation.X 0 and rulerWidth 600, the first tick is at offsetLeft + 1200.
            int clipStartPx = e.ClipRectangle.Left - virtualLocation.X;
            int startPx = offsetLeft + (clipStartPx - clipStartPx % rulerWidth);
            int clipEndPx = e.ClipRectangle.Right - virtualLocation.X;
            // Ticks stop at the end of the virtual ruler even when the clip extends past it.
            if (clipEndPx > virtualSize.Width) clipEndPx = virtualSize.Width;
            for (int i = startPx; i < clipEndPx; i += rulerWidth)
            {
                // Converts the tick back from virtual to control coordinates for drawing.
                int drawStartPx = i + virtualLocation.X;
                // Draw ruler line:
                e.Graphics.DrawLine(penLine, drawStartPx, 2, drawStartPx, this.Height - 2);

                int visibleWidth = this.VirtualSize.Width;
                if (this.Width > this.VirtualSize.Width) visibleWidth = this.Width;

                // A label is skipped when the tick lies within the minimum spacing of the right
                // edge of the larger of the control width and the virtual width, so no label is
                // squeezed in at the end.
                if (visibleWidth - i > GameCaptureGlobals.TIMELINE_RULER_MIN_PIXELS_BETWEEN_LINES)
                {
                    Rectangle r = new Rectangle(drawStartPx + textRightPadding, 0, rulerWidth - textRightPadding, this.Height);
                    // The tick index times the interval gives the label time: i = 1200 with
                    // rulerWidth 600 and a 60 s interval is index 2, or 120 seconds, so Minutes 2
                    // and Seconds 0 are formatted.
                    int rulerIndex = i / rulerWidth;
                    TimeSpan currentTimeSpan = new TimeSpan(0, 0, rulerIndex * secBetweenRulerStrings);
                    string timeString = "";
                    if (addHourFormat)
                        timeString = string.Format(StringTable.Get(55003), currentTimeSpan.Hours, currentTimeSpan.Minutes,
                            currentTimeSpan.Seconds);
                    else
                        timeString = string.Format(StringTable.Get(28022), currentTimeSpan.Minutes, currentTimeSpan.Seconds);

                    e.Graphics.DrawString(timeString, fontRuler, brushFont, r, p_StringFormat);
                }
            }
        }
    }
}
