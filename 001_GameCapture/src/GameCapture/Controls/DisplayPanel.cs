/*
 * Draws a two-line text panel over a background built from left, middle and right images, with a
 * second left, middle and right image set (the "glare") painted over the text. All drawing happens
 * in OnPaintBackground: background images first, then text, then glare images. Each text, font,
 * margin and image setter ignores an unchanged value and otherwise invalidates the control. The
 * image setters also call UpdateMinimumSize, which keeps the read-only MinimumSize equal to the
 * widest and tallest of the two image rows at their natural sizes.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using System.ComponentModel;
using GameCapture;
using Obvoto.BaseClasses.UI;

namespace GameCapture.Controls
{
    //////////////////////////////////////////////////////////////////////////
    /// Class
    /// 
    public class DisplayPanel : Panel
    {
        /// <summary>
        /// An empty or null line is skipped entirely at paint time.
        /// </summary>
        string line1 = "";
        string line2 = "";
        /// <summary>
        /// Used as four margins rather than a rectangle: X is the left margin, Y the top margin,
        /// Width the right margin and Height the bottom margin.
        /// </summary>
        Rectangle margin = Rectangle.Empty;
        /// <summary>
        /// Background images, painted under the text; any of them may be null and is then skipped.
        /// </summary>
        Image imageBackgroundLeft = null;
        Image imageBackgroundMiddle = null;
        Image imageBackgroundRight = null;
        /// <summary>
        /// Glare images, painted after the text so they overlay it.
        /// </summary>
        Image imageGlareLeft = null;
        Image imageGlareMiddle = null;
        Image imageGlareRight = null;
        Font fontLine1 = new Font(Game.DigitalFontFamily, 12, FontStyle.Regular, GraphicsUnit.Pixel);
        Font fontLine2 = new Font(Game.DigitalFontFamily, 12, FontStyle.Regular, GraphicsUnit.Pixel);
        /// <summary>
        /// Cached result of UpdateMinimumSize, exposed through MinimumSize.
        /// </summary>
        Size minimumSize = Size.Empty;

        //------------------------------------------------------------------------------
        /// <summary>
        /// Constructor
        /// </summary>
        public DisplayPanel()
            : base()
        {
            Obvoto.BaseClasses.Signature.SignatureCheck Licence = new Obvoto.BaseClasses.Signature.SignatureCheck();
            // Double buffering with all painting done in WM_PAINT keeps the three drawing passes
            // in OnPaintBackground from flickering.
            DoubleBuffered = true;
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            // All images are still null here, so the minimum size starts at 0 x 0.
            UpdateMinimumSize();
        }

        //------------------------------------------------------------------------------
        /// <summary>
        /// Text displayed on the first line
        /// </summary>
        [Description("First text line")]
        [Category("Text")]
        public string Line1
        {
            get
            {
                return line1;
            }
            set
            {
                // Skips the repaint when the same string is assigned again.
                if (line1 == value)
                    return;
                line1 = value;
                Invalidate(true);
            }
        }

        //------------------------------------------------------------------------------
        /// <summary>
        /// Text displayed on the second line
        /// </summary>
        [Description("Second line")]
        [Category("Text")]
        public string Line2
        {
            get
            {
                return line2;
            }
            set
            {
                if (line2 == value)
                    return;
                line2 = value;
                Invalidate(true);
            }
        }

        //------------------------------------------------------------------------------
        /// <summary>
        /// Font for the first line
        /// </summary>
        [Category("Text")]
        [Description("Font for first line")]
        public Font FontLine1
        {
            get
            {
                return fontLine1;
            }
            set
            {
                if (fontLine1 == value)
                    return;
                fontLine1 = value;
                Invalidate(true);
            }
        }

        //------------------------------------------------------------------------------
        /// <summary>
        /// Font for the second line
        /// </summary>
        [Category("Text")]
        [Description("Font for second line")]
        public Font FontLine2
        {
            get
            {
                return fontLine2;
            }
            set
            {
                if (fontLine2 == value)
                    return;
                fontLine2 = value;
                Invalidate(true);
            }
        }

        //------------------------------------------------------------------------------
        /// <summary>
        /// Text display margins
        /// </summary>
        [Category("Text")]
        [Description("Margin")]
        public Rectangle TextMargin
        {
            get
            {
                return margin;
            }
            set
            {
                // Changing the margins moves both text lines, so a full repaint is needed.
                if (margin == value)
                    return;
                margin = value;
                Invalidate(true);
            }
        }

        //------------------------------------------------------------------------------
        /// <summary>
        /// Left background image
        /// </summary>
        [Category("Images")]
        [Description("Left background.")]
        public Image ImageBackgroundLeft
        {
            get
            {
                return imageBackgroundLeft;
            }
            set
            {
                if (imageBackgroundLeft == value)
                    return;
                imageBackgroundLeft = value;
                // Recomputed before invalidating so MinimumSize already matches the new image when
                // the repaint happens.
                UpdateMinimumSize();
                Invalidate(true);
            }
        }

        //------------------------------------------------------------------------------
        /// <summary>
        /// Middle background image
        /// </summary>
        [Category("Images")]
        [Description("Middle background.")]
        public Image ImageBackgroundMiddle
        {
            get
            {
                return imageBackgroundMiddle;
            }
            set
            {
                if (imageBackgroundMiddle == value)
                    return;
                imageBackgroundMiddle = value;
                UpdateMinimumSize();
                Invalidate(true);
            }
        }

        //------------------------------------------------------------------------------
        /// <summary>
        /// Right background image
        /// </summary>
        [Category("Images")]
        [Description("Right background.")]
        public Image ImageBackgroundRight
        {
            get
            {
                return imageBackgroundRight;
            }
            set
            {
                if (imageBackgroundRight == value)
                    return;
                imageBackgroundRight = value;
                UpdateMinimumSize();
                Invalidate(true);
            }
        }

        //------------------------------------------------------------------------------
        /// <summary>
        /// Left glare image
        /// </summary>
        [Category("Images")]
        [Description("Left glare")]
        public Image ImageGlareLeft
        {
            get
            {
                return imageGlareLeft;
            }
            set
            {
                if (imageGlareLeft == value)
                    return;
                imageGlareLeft = value;
                UpdateMinimumSize();
                Invalidate(true);
            }
        }

        //------------------------------------------------------------------------------
        /// <summary>
        /// Middle glare image
        /// </summary>
        [Category("Images")]
        [Description("Middle glare.")]
        public Image ImageGlareMiddle
        {
            get
            {
                return imageGlareMiddle;
            }
            set
            {
                if (imageGlareMiddle == value)
                    return;
                imageGlareMiddle = value;
                UpdateMinimumSize();
                Invalidate(true);
            }
        }

        //------------------------------------------------------------------------------
        /// <summary>
        /// Right glare image
        /// </summary>
        [Category("Images")]
        [Description("Right glare.")]
        public Image ImageGlareRight
        {
            get
            {
                return imageGlareRight;
            }
            set
            {
                if (imageGlareRight == value)
                    return;
                imageGlareRight = value;
                UpdateMinimumSize();
                Invalidate(true);
            }
        }

        //------------------------------------------------------------------------------
        /// <summary>
        /// Get the minimum size
        /// </summary>
        [Browsable(false)]
        public Size MinimumSize { get { return minimumSize; } }

        //------------------------------------------------------------------------------
        /// <summary>
        /// Paint control
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // The base call fills the client area with BackColor before any images are drawn.
            base.OnPaintBackground(e);

            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.TextRenderingHint = TextRenderingHint.SystemDefault;

            // Draw the background
            int x = 0;
            // Gives the space left for the middle image after the two end caps. Example: Width
            // 200, left cap 10 and right cap 12 give w = 178.
            int w = Width;
            if (ImageBackgroundLeft != null)
                w -= ImageBackgroundLeft.Width;
            if (ImageBackgroundRight != null)
                w -= ImageBackgroundRight.Width;

            // DrawImageHorizontal returns the x position where the next image starts, so the
            // pieces are placed left to right.
            if (ImageBackgroundLeft != null)
                x = GraphicsHelper.DrawImageHorizontal(e.Graphics, ImageBackgroundLeft, x, 0, ImageBackgroundLeft.Width, 0, false, false, 1.0f);

            // A panel narrower than its two caps gets a zero or negative w, and the middle piece
            // is then not drawn.
            if (ImageBackgroundMiddle != null)
                if (w > 0)
                    x = GraphicsHelper.DrawImageHorizontal(e.Graphics, ImageBackgroundMiddle, x, 0, w, 0, true, false, 1.0f);

            if (ImageBackgroundRight != null)
                x = GraphicsHelper.DrawImageHorizontal(e.Graphics, ImageBackgroundRight, x, 0, ImageBackgroundRight.Width, 0, false, false, 1.0f);


            //------------------------------------------------------------------------------            
            TextRenderingHint oldTextRenderingHint = e.Graphics.TextRenderingHint;
            // The hint is switched to ClearType only for the text and restored before the glare is
            // drawn.
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            Brush brushText = new SolidBrush(ForeColor);            
            StringFormat sf = new StringFormat();
            sf.LineAlignment = StringAlignment.Center;
            sf.Alignment = StringAlignment.Center;
            // Text is centred both ways within its line area and never wraps onto a second row.
            sf.FormatFlags = StringFormatFlags.NoWrap;            
            // Follows the control's RightToLeft setting so right-to-left text renders in the
            // correct order.
            if (RightToLeft == System.Windows.Forms.RightToLeft.Yes)            
                sf.FormatFlags |= StringFormatFlags.DirectionRightToLeft;

            // Draw first line of text            
            if (!String.IsNullOrEmpty(line1))
            {
                // Reduce the font size to fit the strings if necessary
                Font newFont = fontLine1;
                // The measured height fixes the line's area. That height comes from the original
                // font, so a shrunk font is still centred vertically in the same band.
                SizeF sizeFont = e.Graphics.MeasureString(line1, newFont);
                RectangleF firstLineArea = new RectangleF(margin.X, margin.Y, Width - margin.X - margin.Width, sizeFont.Height);
                // The font shrinks one point at a time until the text fits or the size reaches 5
                // points. A 12-pixel font is 9 points at 96 DPI, so at most four steps (8, 7, 6,
                // 5) are tried. The shrunk font always uses the regular style.
                if (sizeFont.Width > firstLineArea.Width)
                {
                    float sizePoints = newFont.SizeInPoints;
                    float minSize = 5;
                    while (sizeFont.Width > firstLineArea.Width && sizePoints > minSize)
                    {
                        sizePoints--;
                        newFont = new Font(newFont.FontFamily, sizePoints, FontStyle.Regular, GraphicsUnit.Point);
                        sizeFont = e.Graphics.MeasureString(line1, newFont);
                    }
                }
                
                // If the text is still too wide at 5 points, it is drawn centred and cut off at
                // the area's edges with no ellipsis, because trimming is set only after this line.
                e.Graphics.DrawString(line1, newFont, brushText, firstLineArea, sf);
            }

            // Draw second line of text                        
            sf.Trimming = StringTrimming.EllipsisCharacter;
            if (!String.IsNullOrEmpty(line2))
            {
                SizeF sizeFont = e.Graphics.MeasureString(line2, fontLine2);
                RectangleF secondLineArea = new RectangleF(margin.X, Height - sizeFont.Height - margin.Height, Width - margin.X - margin.Width, sizeFont.Height);
                // Make sure that there is enough space to draw the string - otherwise flickering can occur while resizing window.
                if (sizeFont.Width / 1.5f < secondLineArea.Width) 
                {
                    // Drawn only when the text is narrower than 1.5 times the area. Example: with
                    // a 180-pixel area, text 250 wide gives 166.7 and is drawn with an ellipsis,
                    // while text 300 wide gives 200 and is not drawn at all.
                    e.Graphics.DrawString(line2, fontLine2, brushText, secondLineArea, sf);
                }
            }
                        
            // Free resources
            brushText.Dispose();

            // Restore render mode
            e.Graphics.TextRenderingHint = oldTextRenderingHint;

            // Draw the glare
            x = 0;
            // The glare row repeats the background layout logic with its own cap widths.
            w = Width;
            if (ImageGlareLeft != null)
                w -= ImageGlareLeft.Width;
            if (ImageGlareRight != null)
                w -= ImageGlareRight.Width;

            if (ImageGlareLeft != null)
                x = GraphicsHelper.DrawImageHorizontal(e.Graphics, ImageGlareLeft, x, 0, ImageGlareLeft.Width, 0, false, false, 1.0f);

            if (ImageGlareMiddle != null && w > 0)
                x = GraphicsHelper.DrawImageHorizontal(e.Graphics, ImageGlareMiddle, x, 0, w, 0, true, false, 1.0f);

            if (ImageGlareRight != null)
            {
                // The right glare cap never extends past the control's edge. If it would, the
                // whole image is scaled into the remaining width. Example: Width 15 and a left cap
                // that leaves x at 10 squeeze a 12-pixel right cap into 5 pixels.
                if (x + ImageGlareRight.Width > this.Width)
                {
                    Rectangle rectTarget = new Rectangle(x, 0, this.Width - x, ImageGlareRight.Height);
                    Rectangle rectSource = new Rectangle(Point.Empty, ImageGlareRight.Size);
                    e.Graphics.DrawImage(ImageGlareRight, rectTarget, rectSource, GraphicsUnit.Pixel);
                    x += rectTarget.Width;
                }
                else
                {
                    // The cap fits, so it is drawn at its natural width like the background's
                    // right cap.
                    x = GraphicsHelper.DrawImageHorizontal(e.Graphics, ImageGlareRight, x, 0, ImageGlareRight.Width, 0, false, false, 1.0f);
                }
            }
        }

        //------------------------------------------------------------------------------
        /// <summary>
        /// Update the minimum size based on current configuration
        /// </summary>
        private void UpdateMinimumSize()
        {
                // Adds the natural widths of each row's three images and takes the tallest image
                // of each row. The minimum is the larger row in each dimension. Example:
                // background widths 10 + 1 + 12 = 23 at height 30 and glare widths 8 + 1 + 8 = 17
                // at height 20 give 23 x 30.
                int backWidth = 0;
                int backHeight = 0;
                if (ImageBackgroundLeft != null)
                {
                    backWidth += ImageBackgroundLeft.Width;
                    backHeight = Math.Max(backHeight, ImageBackgroundLeft.Height);
                }

                if (ImageBackgroundMiddle != null)
                {
                    backWidth += ImageBackgroundMiddle.Width;
                    backHeight = Math.Max(backHeight, ImageBackgroundMiddle.Height);
                }

                if (ImageBackgroundRight != null)
                {
                    backWidth += ImageBackgroundRight.Width;
                    backHeight = Math.Max(backHeight, ImageBackgroundRight.Height);
                }

                int glareWidth = 0;
                int glareHeight = 0;
                if (ImageGlareLeft != null)
                {
                    glareWidth += ImageGlareLeft.Width;
                    glareHeight = Math.Max(glareHeight, ImageGlareLeft.Height);
                }

                if (ImageGlareMiddle != null)
                {
                    glareWidth += ImageGlareMiddle.Width;
                    glareHeight = Math.Max(glareHeight, ImageGlareMiddle.Height);
                }

                if (ImageGlareRight != null)
                {
                    glareWidth += ImageGlareRight.Width;
                    glareHeight = Math.Max(glareHeight, ImageGlareRight.Height);
                }

                // The middle image's natural width is counted even though painting stretches it to
                // fill the space between the caps.
                minimumSize = new Size(Math.Max(backWidth, glareWidth),
                                        Math.Max(backHeight, glareHeight));
        }
    }
}
