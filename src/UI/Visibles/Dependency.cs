/*
 * Draws a dependency as a dashed polyline through its points, with an open two-stroke arrow head
 * at the last point. The head's direction comes from the last segment alone, so earlier bends do
 * not affect it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace BraroBex.UI.Visibles
{
    internal class Dependency : OneDimension
    {
        public Dependency(List<VisiblePoint> visiblePoints, Mode mode) : base(visiblePoints, mode)
        {
        }

        public override void DrawLines(Graphics g, Pen pen)
        {
            // The arrow head reads the last two points, so at least two are needed.
            if (visiblePoints.Count < 2)
            {
                return;
            }

            for (int i = 0; i < visiblePoints.Count - 1; i++)
            {
                // Segments use dashPen, but the head uses the pen passed in, so the head is drawn
                // solid.
                DrawLine(g, dashPen, visiblePoints[i].GetPoint(), visiblePoints[i + 1].GetPoint());
            }

            int count = visiblePoints.Count;
            DrawArrowHead(g, pen, visiblePoints[count - 2].GetPoint(), visiblePoints[count - 1].GetPoint());
        }

        private void DrawArrowHead(Graphics g, Pen pen, Point startPoint, Point endPoint)
        {
            double ARROW_LENGTH = 20.0;
            // theta points from the end back toward the start, so the strokes lean back along the
            // line.
            double theta = Math.Atan2(startPoint.Y - endPoint.Y, startPoint.X - endPoint.X);
            double cos = Math.Cos(theta);
            double sin = Math.Sin(theta);

            // A point at (0,0) counts as empty, and then no head is drawn.
            if (startPoint.IsEmpty || endPoint.IsEmpty)
            {
                return;
            }

            // Each stroke ends ARROW_LENGTH back along the line and half of that to one side; for
            // a line heading right theta is pi, giving (-20,-10) and (-20,10) from the end point.
            Point newEndPoint1 = new Point(endPoint.X + (int)(ARROW_LENGTH * cos - ARROW_LENGTH / 2 * sin),
                                           endPoint.Y + (int)(ARROW_LENGTH * sin + ARROW_LENGTH / 2 * cos));
            Point newEndPoint2 = new Point(endPoint.X + (int)(ARROW_LENGTH * cos + ARROW_LENGTH / 2 * sin),
                                           endPoint.Y - (int)(ARROW_LENGTH / 2 * cos - ARROW_LENGTH * sin));

            g.DrawLine(pen, endPoint, newEndPoint2);
            g.DrawLine(pen, endPoint, newEndPoint1);
        }
    }
}
