/*
 * Draws a lifeline: a filled, outlined box boxHeight tall at the top of the rectangle, and a
 * dashed vertical line from the box's bottom to the rectangle's bottom at the horizontal centre.
 * Inflate scales boxHeight together with the base rectangle.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BraroBex.UI.Visibles
{
    internal class Lifeline : TwoDimensions
    {
        private int boxHeight;

        public Lifeline(Rectangle rectangle, int boxHeight, Visible.Mode mode)
            : base(rectangle)
        {
            this.mode = mode;
            this.boxHeight = boxHeight;
        }

        public override void Inflate(float ratio)
        {
            // boxHeight is not part of the base rectangle, so it is scaled here. The int cast
            // truncates, so 25 at ratio 1.5 becomes 37.
            boxHeight = (int)(boxHeight * ratio);
            base.Inflate(ratio);
        }

        private void DrawRectangle(Graphics g)
        {
            g.FillRectangle(Visible.backgroundBrush, x, y, width, boxHeight);
            g.DrawRectangle(Visible.pen, x, y, width, boxHeight);
        }

        private void DrawDottedLine(Graphics g)
        {
            // The smoothing mode is set on the shared Graphics and left set for any drawing that
            // follows.
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            // width / 2 is integer division, so for an odd width the line sits half a pixel left
            // of the true centre.
            Point topPoint = new Point(x + width / 2, y + boxHeight);
            Point bottomPoint = new Point(x + width / 2, y + height);
            g.DrawLine(Visible.dashPen, topPoint, bottomPoint);
        }

        public override void DrawLocationImage(Graphics g)
        {
            // The box is drawn before the line, and the line starts at the box's bottom edge, so
            // the two do not overlap.
            DrawRectangle(g);
            DrawDottedLine(g);
        }
    }
}
