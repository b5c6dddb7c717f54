/*
 * Draws a connector whose first point carries a filled diamond and whose other points are joined
 * by straight segments. DrawLines builds the diamond from the first two points; DrawDiamondHead
 * stores the diamond's far corner in startOfDiamond, and DrawLines then draws from the second
 * point to that corner.
 */
using BraroBex.BraroBex;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace BraroBex.UI.Visibles
{
    internal class Composition : OneDimension
    {
        private Point arrowIntersectionPoint;
        private Point startOfDiamond;

        public Composition(List<VisiblePoint> visiblePoints, Mode mode) : base(visiblePoints, mode)
        {
            arrowIntersectionPoint = new Point();
            startOfDiamond = new Point();
        }

        public override void DrawLines(Graphics g, Pen pen)
        {
            // With fewer than two points there is no direction for the diamond, so nothing is
            // drawn.
            if (visiblePoints.Count < 2)
            {
                return;
            }
            DrawDiamondHead(g, pen, visiblePoints[0].GetPoint(), visiblePoints[1].GetPoint());

            DrawLine(g, pen, visiblePoints[1].GetPoint(), startOfDiamond);

            for (int i = 1; i < visiblePoints.Count - 1; i++)
            {
                DrawLine(g, pen, (visiblePoints[i]).GetPoint(), (visiblePoints[i + 1]).GetPoint());
            }
        }

        private void DrawDiamondHead(Graphics g, Pen pen, Point startPoint, Point endPoint)
        {
            double angle, cos, sin;

            double triangleHeight = 15.0;

            angle = Math.Atan2(startPoint.Y - endPoint.Y, startPoint.X - endPoint.X);
            cos = Math.Cos(angle);
            sin = Math.Sin(angle);

            if (startPoint.IsEmpty || endPoint.IsEmpty)
            {
                return;
            }

            // Side corners sit 15 back along the line and 7.5 to either side: start (100,0), end
            // (0,0) gives angle 0, point1 (85,7) and point2 (85,-7), since the int cast truncates
            // 7.5.
            int x = startPoint.X + (int)(-triangleHeight * cos - (triangleHeight / 2.0) * sin);
            int num = startPoint.Y + (int)(-triangleHeight * sin + (triangleHeight / 2.0) * cos);
            Point point1 = new Point(x, num);

            int num2 = startPoint.X + (int)(-triangleHeight * cos + (triangleHeight / 2.0) * sin);
            int num3 = startPoint.Y - (int)((triangleHeight / 2.0) * cos + triangleHeight * sin);
            Point point2 = new Point(num2, num3);

            Point p1 = startPoint;
            Point p = point2;
            Point p3 = point1;

            arrowIntersectionPoint = Util.GetMidPoint(point1, point2);

            // Reflects startPoint through arrowIntersectionPoint: with (85,0) and start (100,0)
            // the far corner is (70,0).
            startOfDiamond.X = arrowIntersectionPoint.X - (startPoint.X - arrowIntersectionPoint.X);
            startOfDiamond.Y = arrowIntersectionPoint.Y - (startPoint.Y - arrowIntersectionPoint.Y);

            // Filling first lets the outline drawn next stay visible on top of the fill.
            g.FillPolygon(backgroundBrush, new[] { point1, startOfDiamond, point2, startPoint });
            g.DrawLine(pen, startOfDiamond, point1);
            g.DrawLine(pen, startOfDiamond, point2);
            g.DrawLine(pen, p1, p);
            g.DrawLine(pen, p1, p3);
        }
    }
}
