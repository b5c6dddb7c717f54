/*
 * Draws a pentagon that is a rectangle with a pointed right side, filled with the background brush
 * and then outlined edge by edge.
 */
using System;
using System.Drawing;

namespace BraroBex.UI.Visibles
{
    class SendSignalNode : TwoDimensions
    {
        public SendSignalNode(Rectangle rectangle, Mode mode)
            : base(rectangle)
        {
            this.mode = mode;
        }

        private void DrawRectangle(Graphics g)
        {
            // The point's depth is half the height times tan 30°, capped at the width; a height of
            // 60 gives 30 × 0.577, truncated to 17 px.
            int offSet = (int)((height / 2) * Math.Tan(Math.PI / 6));
            offSet = Math.Min(offSet, width);

            Point point1 = new Point(x + width - offSet, y);
            Point point2 = new Point(x + width - offSet, y + height);
            Point point3 = new Point(x, y + height);
            Point point4 = new Point(x, y);
            // point5 is the tip, at mid-height on the right edge of the bounds.
            Point point5 = new Point(x + width, y + height / 2);
            g.FillPolygon(backgroundBrush, new Point[] { point1, point4, point3, point2, point5 });
            g.DrawLine(pen, point1, point4);
            g.DrawLine(pen, point4, point3);
            g.DrawLine(pen, point3, point2);
            g.DrawLine(pen, point2, point5);
            g.DrawLine(pen, point1, point5);
        }

        public override void DrawLocationImage(Graphics g)
        {
            DrawRectangle(g);
        }
    }

}
