/*
 * Draws a synchronous message as a solid polyline through its points, ending in a filled
 * triangular arrow head at the last point. The head's direction comes only from the last two
 * points.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace BraroBex.UI.Visibles
{
    // Like AsynchronousMessage, with a filled arrow head.
    class SynchronousMessage : OneDimension
    {
        public SynchronousMessage(List<VisiblePoint> visiblePoints, Visible.Mode mode)
            : base(visiblePoints, mode)
        {
        }

        public override void DrawLines(Graphics g, Pen pen)
        {
            // The head reads the last two points, so with fewer than two nothing at all is drawn.
            if (visiblePoints.Count < 2)
            {
                return;
            }

            for (int i = 0; i < visiblePoints.Count - 1; i++)
            {
                // All segments are drawn before the head, so the triangle is painted over the end
                // of the last segment.
                DrawLine(g, pen, visiblePoints[i].GetPoint(), visiblePoints[i + 1].GetPoint());
            }

            int lastIndex = visiblePoints.Count;
            DrawArrowHead(g, pen, visiblePoints[lastIndex - 2].GetPoint(), visiblePoints[lastIndex - 1].GetPoint());
        }

        private void DrawArrowHead(Graphics g, Pen pen, Point startPoint, Point endPoint)
        {
            double theta = Math.Atan2((startPoint.Y - endPoint.Y), (startPoint.X - endPoint.X));
            double cosTheta = Math.Cos(theta);
            double sinTheta = Math.Sin(theta);

            // A point at (0,0) counts as empty, and then no head is drawn.
            if (startPoint.IsEmpty || endPoint.IsEmpty)
            {
                return;
            }

            double triangleSize = 20;

            // p3 and p4 lie triangleSize back along the line and half of that to either side; for
            // a segment going straight down theta is -pi/2, which gives (10,-20) and (-10,-20)
            // from the end.
            Point p3 = new Point(endPoint.X + (int)(triangleSize * cosTheta - triangleSize / 2 * sinTheta),
                                 endPoint.Y + (int)(triangleSize * sinTheta + triangleSize / 2 * cosTheta));
            Point p4 = new Point(endPoint.X + (int)(triangleSize * cosTheta + triangleSize / 2 * sinTheta),
                                 endPoint.Y - (int)(triangleSize / 2 * cosTheta - triangleSize * sinTheta));

            // The triangle is filled with the drawing brush and then outlined with the pen, so the
            // head is solid.
            g.FillPolygon(drawingBrush, new Point[] { endPoint, p3, p4 });
            g.DrawPolygon(pen, new Point[] { endPoint, p3, p4 });
        }
    }
}
