/*
 * Draws a ring-shaped progress indicator on a Windows Forms control: a thin outline circle, a
 * thicker gradient arc whose sweep is Value as a share of Maximum, and an optional centred
 * caption. Every property setter stores its field and calls Invalidate, so all drawing happens in
 * OnPaint from the current fields on the next repaint. OnPaint derives one inset rectangle from
 * the control size and the stroke widths and uses it for both the outline and the arc, so the two
 * always stay concentric.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BeamageInstaller
{
    public class CircularProgressBar : Control
    {
        public enum _ProgressShape
        {
            Round,
            Flat
        }

        public enum _TextMode
        {
            None,
            Value,
            Percentage,
            Custom
        }

        private long value;
        private long maximum = 100;
        private Color barColor1 = Color.Orange;
        private Color barColor2 = Color.Orange;
        private float barWidth = 14F;
        private LinearGradientMode gradientMode = LinearGradientMode.ForwardDiagonal;
        private Color lineColor = Color.Silver;
        private int lineWidth = 1;
        private _ProgressShape progressShape = _ProgressShape.Round;
        private _TextMode textMode = _TextMode.Percentage;

        public CircularProgressBar()
        {
            // UserPaint with AllPaintingInWmPaint routes all drawing through OnPaint, and
            // OptimizedDoubleBuffer avoids flicker on each Invalidate. ResizeRedraw repaints on
            // resize, because the ring is computed from Width and Height.
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public long Value
        {
            get { return value; }
            // Only the upper bound is enforced: with Maximum 100, setting 150 stores 100.
            set { this.value = Math.Min(value, maximum); Invalidate(); }
        }

        public long Maximum
        {
            get { return maximum; }
            set { maximum = value; Invalidate(); }
        }

        public Color BarColor1
        {
            get { return barColor1; }
            set { barColor1 = value; Invalidate(); }
        }

        public Color BarColor2
        {
            get { return barColor2; }
            set { barColor2 = value; Invalidate(); }
        }

        public float BarWidth
        {
            get { return barWidth; }
            set { barWidth = value; Invalidate(); }
        }

        public LinearGradientMode GradientMode
        {
            get { return gradientMode; }
            set { gradientMode = value; Invalidate(); }
        }

        public Color LineColor
        {
            get { return lineColor; }
            set { lineColor = value; Invalidate(); }
        }

        public int LineWidth
        {
            get { return lineWidth; }
            set { lineWidth = value; Invalidate(); }
        }

        public _ProgressShape ProgressShape
        {
            get { return progressShape; }
            set { progressShape = value; Invalidate(); }
        }

        public _TextMode TextMode
        {
            get { return textMode; }
            set { textMode = value; Invalidate(); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Custom text mode draws Text, so a text change must trigger a repaint.
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics graphics = e.Graphics;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            // Half the thicker stroke plus one pixel keeps both pens inside the control: with
            // barWidth 14 and lineWidth 1 the inset is 8, so a 100x100 control gets an 84x84 ring
            // at (8,8).
            float inset = Math.Max(barWidth, lineWidth) / 2F + 1F;
            RectangleF ring = new RectangleF(inset, inset, Width - 2 * inset, Height - 2 * inset);
            // A control too small for the strokes draws nothing, caption included.
            if (ring.Width <= 0 || ring.Height <= 0)
            {
                return;
            }

            if (lineWidth > 0)
            {
                using (Pen linePen = new Pen(lineColor, lineWidth))
                {
                    graphics.DrawEllipse(linePen, ring);
                }
            }

            // Float division: value 25 of 100 gives 90 degrees, and starting at -90 the arc begins
            // at the top and runs clockwise.
            float sweep = 360F * value / maximum;
            if (sweep > 0 && barWidth > 0)
            {
                // The gradient spans the whole client area, so each point's colour depends on
                // where it sits in the control, not on the progress.
                using (LinearGradientBrush brush = new LinearGradientBrush(ClientRectangle, barColor1, barColor2, gradientMode))
                using (Pen barPen = new Pen(brush, barWidth))
                {
                    LineCap cap = progressShape == _ProgressShape.Round ? LineCap.Round : LineCap.Flat;
                    barPen.StartCap = cap;
                    barPen.EndCap = cap;
                    graphics.DrawArc(barPen, ring, -90F, sweep);
                }
            }

            // Percentage uses integer arithmetic and truncates: value 1 of 3 gives 100/3 = 33,
            // shown as "33%". None yields an empty string.
            string text = textMode == _TextMode.Custom ? Text
                : textMode == _TextMode.Percentage ? string.Format("{0}%", 100 * value / maximum)
                : textMode == _TextMode.Value ? value.ToString() : "";
            TextRenderer.DrawText(graphics, text, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
