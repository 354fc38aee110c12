/*
 * Draws one clip of a video timeline as a control that can be selected, and keeps the clip's
 * trimmed and original time ranges. Draw tiles thumbnails from left to right over the visible part
 * of the clip. It uses GetThumbnailPosition to turn each pixel column into a thumbnail timestamp
 * that falls on a thumbnail boundary. It then draws a two-pass rounded border, and a gradient
 * overlay when Selected is true. SetPositions only accepts a trimmed range that lies inside the
 * original range, so SetOriginalPositions should be called first.
 */
namespace GameCapture.Controls.Timeline
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using Obvoto.VideoCapture;
    using Obvoto.BaseClasses.UI;
    using Obvoto.BaseClasses.Signature;

    public class TimelineClip : SelectableUserControl
    {
        private VideoCapture_Clip _ClipInfo;
        public VideoCapture_Clip ClipInfo
        {
            get
            {
                return _ClipInfo;
            }
            set
            {
                _ClipInfo = value;
            }
        }
        /// <summary>
        /// Unsigned subtraction, so it relies on SetOriginalPositions having rejected start greater
        /// than stop.
        /// </summary>
        public ulong OriginalDurationMs
        {
            get
            {
                return _ClipInfo.originalStopTimeMs - _ClipInfo.originalStartTimeMs;
            }
        }
        public ulong DurationMs
        {
            get
            {
                // Returns 1 instead of letting the ulong subtraction wrap around to a huge value.
                // Equal start and stop still give 0, which GetThumbnailPosition treats as "no
                // thumbnail".
                if (_ClipInfo.stopTimeMs < _ClipInfo.startTimeMs)
                {
                    return 1;
                }
                return (_ClipInfo.stopTimeMs - _ClipInfo.startTimeMs);
            }

        }

        private Color _InnerBorderColor = Color.FromArgb(107, 107, 107);
        private Color _OuterBorderColor = Color.FromArgb(66, 66, 66);
        private Color _ThumbnailLineColor = Color.FromArgb(150, 60, 60, 60);

        /// <summary>
        /// Static, so these colours are shared by every clip; the constructor and
        /// CreateSelectionBrush overwrite them from Game.Appearance.
        /// </summary>
        private static Color _InnerSelectionColor = Color.FromArgb(77, 0, 99, 204);
        private static Color _OuterSelectionColor = Color.FromArgb(179, 0, 123, 255);

        private Color _BackgroundColor = Color.Black;

        private ResizeMode _ResizeMode = ResizeMode.None;
        public ResizeMode ResizeMode
        {
            get
            {
                return _ResizeMode;
            }
            set
            {
                _ResizeMode = value;
            }
        }

        /// <summary>
        /// Extra horizontal shift for the border rectangle. Draw applies it only while the
        /// destination starts left of zero, for example while the clip is dragged past the left
        /// edge.
        /// </summary>
        private int _LeftOffsetForMoving = 0;
        public int LeftOffsetForMoving
        {
            get
            {
                return _LeftOffsetForMoving;
            }
            set
            {
                _LeftOffsetForMoving = value;
            }
        }

        public TimelineClip(ref VideoCapture_Clip clipInfo) : base()
        {
            var sc = new SignatureCheck();
            this.DoubleBuffered = true;
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            
            // The hard-coded colours above are only fallbacks used when no appearance is loaded.
            if (Game.Appearance != null)
            {
                _InnerBorderColor = Game.Appearance.Editor_TimelineClip_InnerLineColor;
                _OuterBorderColor = Game.Appearance.Editor_TimelineClip_OuterLineColor;
                _ThumbnailLineColor = Game.Appearance.Editor_TimelineClip_ThumbnailLineColor;
                _InnerSelectionColor = Game.Appearance.Editor_TimelineClip_InnerSelectionColor;
                _OuterSelectionColor = Game.Appearance.Editor_TimelineClip_OuterSelectionColor;
            }

            _ClipInfo = clipInfo;
        }

        /// <summary>
        /// sourceRect is the part of the clip to draw, in the clip's own pixels, and
        /// destinationRect is where it lands on graphics. Any null or zero input makes it draw
        /// nothing at all, not even the border.
        /// </summary>
        public void Draw(Graphics graphics, int parentLocation, Rectangle sourceRect, Rectangle destinationRect, GetThumbnailDelegate thumbnailDelegate, int thumbnailWidth, ulong milliSecondsPerThumbnail)
        {
            if (graphics == null)
            {
                return;
            }
            if (thumbnailDelegate == null)
            {
                return;
            }
            if (thumbnailWidth <= 0)
            {
                return;
            }
            if (milliSecondsPerThumbnail == 0)
            {
                return;
            }

            // A side gets rounded corners only when the source reaches within the corner radius of
            // that end of the clip. This keeps a clip that is cut off by scrolling square on the
            // cut side.
            RectangleCorners alignment = 0x0;
            if (!(sourceRect.Left > GameCaptureGlobals.TIMELINE_CLIP_CORNER_RADIUS))
            {
                alignment |= RectangleCorners.TopLeft | RectangleCorners.BottomLeft;
            }
            if (!(sourceRect.Right < (Width - GameCaptureGlobals.TIMELINE_CLIP_CORNER_RADIUS)))
            {
                alignment |= RectangleCorners.TopRight | RectangleCorners.BottomRight;
            }

            // If neither end is visible, the clip region of graphics is left as the caller set it.
            if (alignment != 0x0)
            {
                GraphicsPath path = GraphicsHelper.CreateRoundedCorners(destinationRect, (int)GameCaptureGlobals.TIMELINE_CLIP_CORNER_RADIUS, alignment);

                // Make all the thumbnails be drawn only within the clip boundaries:
                graphics.SetClip(path);
                path.Dispose();
            }

            // Make solid background for when there isn't any thumbnail:
            Brush backgroundBrush = new System.Drawing.SolidBrush(_BackgroundColor);
            Pen thumbnailLinePen = new Pen(_ThumbnailLineColor, 1.0f);

            graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Low;
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
            int x = sourceRect.Left;
            int destX = destinationRect.Left;
            // Each pass draws one tile of thumbnailWidth. The last tile may run past
            // destinationRect.Right, which the clip region cuts off.
            while (destX < destinationRect.Right)
            {
                // Get frame at the current position:
                ulong thumbnailPos = 0;
                Int32 thumbnailXOffset = 0;
                bool anyThumbnailFramePositionFound = this.GetThumbnailPosition(x, thumbnailWidth, milliSecondsPerThumbnail, out thumbnailPos, out thumbnailXOffset);

                // When there's an x offset, we need to draw the thisthumbnail on x minus offset:
                if (0 < thumbnailXOffset && thumbnailXOffset < thumbnailWidth)
                {
                    x -= thumbnailXOffset;
                    destX -= thumbnailXOffset;
                }

                Rectangle imageRect = new Rectangle(destX, destinationRect.Top, thumbnailWidth, destinationRect.Height);

                // Draw solid background when there isn't any thumbnail:
                Bitmap image = anyThumbnailFramePositionFound ? thumbnailDelegate(thumbnailPos) : null;
                if (image != null)
                {
                    graphics.DrawImage(image, imageRect);
                }
                else
                {
                    graphics.FillRectangle(backgroundBrush, imageRect);
                }

                // Draw the separation line, at the right side of the image:
                graphics.DrawLine(thumbnailLinePen, destX + thumbnailWidth - 1, imageRect.Y, destX + thumbnailWidth - 1, imageRect.Y + Height);

                x += thumbnailWidth;
                destX += thumbnailWidth;
            }
            backgroundBrush.Dispose();
            thumbnailLinePen.Dispose();


            // Prepare to draw a rectangle:
            Rectangle clipRectangle = new Rectangle(-sourceRect.Left, Top, Width, Height);

            if ((destinationRect.X < 0) && (LeftOffsetForMoving != 0))
            {
                clipRectangle.Offset(LeftOffsetForMoving + Left + parentLocation + sourceRect.Left, 0);
            }
            if (destinationRect.Left > 0)
            {
                clipRectangle.X += destinationRect.Left;
            }

            GraphicsPath rectPath = GraphicsHelper.CreateRoundedCorners(clipRectangle, (int)GameCaptureGlobals.TIMELINE_CLIP_CORNER_RADIUS);
            
            // Prepare to draw external border, dashed when resizing:
            graphics.SetClip(rectPath);

            Pen borderPen = new Pen(_InnerBorderColor, 2.0f);
            // A dashed inner border shows that the clip is being resized.
            if (_ResizeMode != ResizeMode.None)
            {
                borderPen.DashStyle = DashStyle.Dash;
            }
            borderPen.Alignment = PenAlignment.Inset;

            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            try
            {
                graphics.DrawPath(borderPen, rectPath);
            }
            catch
            {

            }

            // Draw internal border:

            borderPen.Color = _OuterBorderColor;
            borderPen.DashStyle = DashStyle.Solid;
            borderPen.Alignment = PenAlignment.Center;
            graphics.SmoothingMode = SmoothingMode.None;
            try
            {
                graphics.DrawPath(borderPen, rectPath);
            }
            catch
            {

            }

            borderPen.Dispose();
            rectPath.Dispose();

            if (!Selected)
            {
                return;
            }

            // When clip is selected, draw semi-transparent overlay above:
            LinearGradientBrush brush = CreateSelectionBrush(destinationRect);

            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            graphics.FillRectangle(brush, destinationRect);
            brush.Dispose();
        }
        
        /// <summary>
        /// Static, so it can be called without a clip instance. It reloads the shared selection
        /// colours from the appearance each time.
        /// </summary>
        public static LinearGradientBrush CreateSelectionBrush(Rectangle rect)
        {
            if (Game.Appearance != null)
            {
                _InnerSelectionColor = Game.Appearance.Editor_TimelineClip_InnerSelectionColor;
                _OuterSelectionColor = Game.Appearance.Editor_TimelineClip_OuterSelectionColor;
            }

            // Create vertical gradient brush for the selection overlay:
            LinearGradientBrush brush = new LinearGradientBrush(new Point(0, 0), new Point(0, rect.Height), Color.Empty, Color.Empty);
            brush.GammaCorrection = false;

            ColorBlend colors = new ColorBlend();
            // Outer colour at the top and bottom edges, a flat inner colour between 30% and 70% of
            // the height.
            colors.Colors = new Color[] { _OuterSelectionColor, _InnerSelectionColor, _InnerSelectionColor, _OuterSelectionColor };
            colors.Positions = new float[] { 0.0f, 0.3f, 0.7f, 1.0f };

            brush.InterpolationColors = colors;

            return brush;
        }

        public bool SetOriginalPositions(ulong originalStartTimeMs, ulong originalStopTimeMs)
        {
            // Equal start and stop are allowed, which gives a zero original duration.
            if (originalStartTimeMs > originalStopTimeMs)
            {
                return false;
            }

            _ClipInfo.originalStartTimeMs = originalStartTimeMs;
            _ClipInfo.originalStopTimeMs = originalStopTimeMs;

            return true;
        }

        public bool SetPositions(ulong startTimeMs, ulong stopTimeMs)
        {
            if (startTimeMs > stopTimeMs)
            {
                return false;
            }

            // The trimmed range can only shrink inside the original recording. Either bound lying
            // outside it rejects the whole call and leaves both values unchanged.
            if (startTimeMs < _ClipInfo.originalStartTimeMs)
            {
                return false;
            }
            if (stopTimeMs > _ClipInfo.originalStopTimeMs)
            {
                return false;
            }

            _ClipInfo.startTimeMs = startTimeMs;
            _ClipInfo.stopTimeMs = stopTimeMs;

            return true;
        }

        /// <summary>
        /// Inclusive at both ends, so a position equal to stopTimeMs is still inside the clip.
        /// </summary>
        public bool Contains(ulong positionMs)
        {
            if (positionMs < _ClipInfo.startTimeMs)
            {
                return false;
            }
            return positionMs <= _ClipInfo.stopTimeMs;
        }

        /// <summary>
        /// pixelPos is measured in clip pixels from the left edge of the trimmed clip. On every
        /// early return both outputs stay 0.
        /// </summary>
        private bool GetThumbnailPosition(Int32 pixelPos, Int32 thumbnailWidth, ulong milliSecondsPerThumbnail, out ulong thumbnailPositionMs, out Int32 pixelOffset)
        {
            ulong posMs = 0;
            Int32 xOffset = 0;

            thumbnailPositionMs = posMs;
            pixelOffset = xOffset;

            if (DurationMs == 0)
            {
                return false;
            }
            if (thumbnailWidth <= 0)
            {
                return false;
            }
            if (milliSecondsPerThumbnail == 0)
            {
                return false;
            }

            // Calculate conversion factor, to convert from pixels to milliseconds:
            double conversionFactor = (double)this.Width / (double)DurationMs;

            if (conversionFactor <= 0)
            {
                return false;
            }

            double pixelToMilliseconds = (double)DurationMs / (double)this.Width;
            if (pixelToMilliseconds <= 0)
            {
                return false;
            }

            // Convert from pixels to milliseconds, rounding to nearest:
            ulong positionMs = _ClipInfo.startTimeMs + (ulong)((double)pixelPos * pixelToMilliseconds + 0.5);

            // Round down:
            posMs = positionMs - (positionMs % milliSecondsPerThumbnail);

            // The 500 ms remainder times 0.02 px/ms gives an offset of 10 px, which tells Draw how
            // far the thumbnail starts to the left of pixelPos.
            xOffset = (Int32)(((Int32)(positionMs - posMs)) * conversionFactor);

            thumbnailPositionMs = posMs;
            pixelOffset = xOffset;
            return true;
        }

        /// <summary>
        /// x is in the parent's coordinates, so Left is subtracted to get clip pixels. The success
        /// flag is discarded, so a failed lookup returns 0.
        /// </summary>
        public ulong GetFirstThumbnailPosition(int x, int thumbnailWidth, ulong milliSecondsPerThumbnail)
        {

            ulong posMs = 0;
            Int32 xOffset = 0;

            GetThumbnailPosition(x - Left, thumbnailWidth, milliSecondsPerThumbnail, out posMs, out xOffset);

            return posMs;
        }

        /// <summary>
        /// Looks one thumbnail width further right than GetFirstThumbnailPosition, so it gives the
        /// thumbnail that follows the one under x.
        /// </summary>
        public ulong GetLastThumbnailPosition(int x, int thumbnailWidth, ulong milliSecondsPerThumbnail)
        {
            ulong posMs = 0;
            Int32 xOffset = 0;

            GetThumbnailPosition(x - Left + thumbnailWidth, thumbnailWidth, milliSecondsPerThumbnail, out posMs, out xOffset);

            return posMs;
        }

    }
}
