/*
 * Draws a rectangle whose left side is replaced by an inward notch. The point sits at mid-height,
 * (height / 2) * tan(30°) in from the left edge and capped at the width.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace BraroBex.UI.Visibles
{
    class SignalReceive : TwoDimensions
    {
        public SignalReceive(Rectangle rectangle, Visible.Mode mode)
            : base(rectangle)
        {
            this.mode = mode;
        }

        private void DrawRectangle(Graphics g)
        {
            Point rightTopPoint = new Point(x + width, y);
            Point rightBottomPoint = new Point(x + width, y + height);
            Point leftBottomPoint = new Point(x, y + height);
            Point leftTopPoint = new Point(x, y);

            // For example, height 50 gives 25 * 0.577 = 14.4, truncated to 14.
            int notchX = (int)((height / 2) * Math.Tan((Math.PI) / 6));
            notchX = Math.Min(notchX, width);

            Point notchPoint = new Point(x + notchX, y + height / 2);

            // Fills the five-point outline first, then strokes its edges separately so the lines
            // lie over the fill.
            g.FillPolygon(backgroundBrush, new Point[5] { leftTopPoint, rightTopPoint, rightBottomPoint, leftBottomPoint, notchPoint });

            g.DrawLine(pen, leftTopPoint, rightTopPoint);
            g.DrawLine(pen, rightTopPoint, rightBottomPoint);
            g.DrawLine(pen, leftBottomPoint, rightBottomPoint);
            // The two slanted edges from the left corners to the notch point form the inward V.
            g.DrawLine(pen, leftBottomPoint, notchPoint);
            g.DrawLine(pen, leftTopPoint, notchPoint);

           

        }
        public override void DrawLocationImage(Graphics g)
        {
            DrawRectangle(g);
        }
    }
}
