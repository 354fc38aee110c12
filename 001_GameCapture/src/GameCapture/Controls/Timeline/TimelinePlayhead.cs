/*
 * Draws a timeline playhead marker as a filled downward triangle on its own surface, and paints
 * its matching vertical line onto a separate Graphics when DrawLine is called, at the marker's
 * horizontal centre in the container's coordinates. The LineParent control's last line column is
 * kept in oldLineRectangle, and each move of the marker invalidates the union of the old and new
 * columns on that parent, so the old line is painted over and the new one drawn. Moves invalidate
 * nothing until LineParent has been set, because the stored column stays empty until then.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using Obvoto.BaseClasses.UI;
using Obvoto.BaseClasses.Signature;

namespace GameCapture.Controls.Timeline
{
    public class TimelinePlayhead : Panel
    {
        /// <summary>
        /// Each property setter below returns early when the value is unchanged; otherwise it
        /// stores the value and invalidates the control, so assigning the same value again triggers
        /// no repaint.
        /// </summary>
        [Category("Triangle")]
        [DefaultValue(10)]
        public int TriangleHeight
        {
            get
            {
                return triangleHeight;
            }
            set
            {
                if (triangleHeight == value) return; triangleHeight = value; this.Invalidate();
            }
        }

        [Category("Triangle")]
        [DefaultValue("0; 88; 214")]
        public Color TriangleColor
        {
            get
            {
                return triangleColor;
            }
            set
            {
                if (triangleColor == value) return; triangleColor = value; this.Invalidate();
            }
        }

        [Category("Line")]
        [DefaultValue("150; 0; 68; 123")]
        public Color LineColor1
        {
            get
            {
                return lineColor1;
            }
            set
            {
                if (lineColor1 == value) return; lineColor1 = value; this.Invalidate();
            }
        }

        [Category("Line")]
        [DefaultValue("150; 60; 60; 60")]
        public Color LineColor2
        {
            get
            {
                return lineColor2;
            }
            set
            {
                if (lineColor2 == value) return; lineColor2 = value; this.Invalidate();
            }
        }

        [Category("Line")]
        [DefaultValue(null)]
        public Control LineParent
        {
            get
            {
                return lineParent;
            }
            set
            {
                // Seeds oldLineRectangle with the current 2-pixel column at full parent height, so
                // the first OnLocationChanged has an old area to invalidate; setting null leaves
                // the previous rectangle in place.
                if (lineParent == value) return; lineParent = value;
                if (lineParent != null)
                {
                    oldLineRectangle = new Rectangle(this.Left + this.Width / 2, 0, 2, lineParent.Height);
                }
                this.Invalidate();
            }
        }

        private Color triangleColor = Color.FromArgb(0, 88, 214);
        private int triangleHeight = 10;
        private Color lineColor1 = Color.FromArgb(150, 0, 68, 123);
        private Color lineColor2 = Color.FromArgb(150, 60, 60, 60);
        private Control lineParent = null;

        private Rectangle oldLineRectangle = Rectangle.Empty;

        public TimelinePlayhead()
        {
            SignatureCheck signatureCheck = new SignatureCheck();
            DoubleBuffered = true;
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.BackColor = Color.Transparent;
            this.Margin = new Padding(0);
            // Appearance values replace the field defaults only when Game.Appearance exists;
            // TriangleHeight is not taken from it.
            if (Game.Appearance != null)
            {
                triangleColor = Game.Appearance.Editor_TimelineMarker_TriangleColor;
                lineColor1 = Game.Appearance.Editor_TimelineMarker_LeftLineColor;
                lineColor2 = Game.Appearance.Editor_TimelineMarker_RightLineColor;
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // While the control is disabled or hidden, nothing is painted, not even the base
            // paint.
            if (!this.Enabled || !this.Visible) return;
            base.OnPaint(e);

            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            Point p1 = new Point(0, 0);
            Point p2 = new Point(this.Width, 0);
            // The top edge spans the full width and the apex sits at the horizontal centre,
            // triangleHeight pixels down; for a 12-pixel-wide control with height 10 the points
            // are (0,0), (12,0) and (6,10).
            Point p3 = new Point(this.Width / 2, triangleHeight);
            Brush triangleBrush = new SolidBrush(triangleColor);
            e.Graphics.FillPolygon(triangleBrush, new Point[] { p1, p2, p3 });

            triangleBrush.Dispose();
        }

        /// <summary>
        /// Coordinates use this.Left, so the graphics must belong to the control that contains the
        /// playhead; height is the line length measured from y=0.
        /// </summary>
        public void DrawLine(Graphics graphics, int height)
        {
            if (!this.Enabled || !this.Visible) return;

            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            Point p1 = new Point(this.Left + this.Width / 2, 0);
            Point p2 = new Point(this.Left + this.Width / 2, height);
            Pen pen1 = new Pen(lineColor1);
            graphics.DrawLine(pen1, p1, p2);
            pen1.Dispose();
            // The second colour is drawn one pixel to the right, giving a 2-pixel-wide line that
            // matches the width of the invalidated column.
            p1.X += 1;
            p2.X += 1;

            Pen pen2 = new Pen(lineColor2);
            graphics.DrawLine(pen2, p1, p2);

            pen2.Dispose();
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);

            if (lineParent != null)
            {
                Rectangle newLineRectangle = new Rectangle(this.Left + this.Width / 2, 0, 2, lineParent.Height);
                // If no column is stored (LineParent never set), nothing is invalidated and
                // oldLineRectangle stays empty.
                bool hasOld = oldLineRectangle != Rectangle.Empty;
                if (!hasOld) return;
                // The union covers both where the line was and where it is now; an old X of 100
                // and a new X of 140 give a region from X=100 to X=142.
                Rectangle unionRectangle = Rectangle.Union(newLineRectangle, oldLineRectangle);
                lineParent.Invalidate(unionRectangle);
                oldLineRectangle = newLineRectangle;
            }
        }
    }
}
