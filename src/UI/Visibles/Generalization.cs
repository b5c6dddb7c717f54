/*
 * Draws a connector through a point list with a filled triangular arrowhead at the last point. The
 * arrowhead is drawn first because DrawArrowHead stores its base midpoint in
 * arrowIntersectionPoint, and the final segment stops there rather than at the tip.
 */
using System.Collections.Generic;
using System.Drawing;
using BraroBex.BraroBex;

namespace BraroBex.UI.Visibles
{
    class Generalization : OneDimension
    {

        private Point arrowIntersectionPoint;

        public Generalization(List<VisiblePoint> visiblePoints, Mode mode)
            : base(visiblePoints, mode)
        {
            this.arrowIntersectionPoint = new Point();
        }

        public override void DrawLines(Graphics g, Pen pen)
        {
            if (visiblePoints.Count < 2)
                return;

            int last = visiblePoints.Count;
            DrawArrowHead(g, pen, visiblePoints[last - 2].GetPoint(), visiblePoints[last - 1].GetPoint());

            int i = 0;
            for (i = 0; i < visiblePoints.Count - 2; i++)
            {
                DrawLine(g, pen, visiblePoints[i].GetPoint(), visiblePoints[i + 1].GetPoint());
            }

            // The loop leaves i at Count - 2, so this joins the second-to-last point to the arrow
            // base; with exactly two points only this segment is drawn.
            DrawLine(g, pen, visiblePoints[i].GetPoint(), arrowIntersectionPoint);

        }

        private void DrawArrowHead(Graphics g, Pen pen, Point startPoint, Point endPoint)
        {
            double angle = 0;
            double cos = 0;
            double sin = 0;
            double D = 20;

            angle = System.Math.Atan2(startPoint.Y - endPoint.Y, startPoint.X - endPoint.X);
            cos = System.Math.Cos(angle);
            sin = System.Math.Sin(angle);

            if ((startPoint.IsEmpty) || (endPoint.IsEmpty))
                return;

            // angle points from the tip back toward startPoint, so the base corners lie 20 px back
            // along the line and 10 px to each side; a line from (0,0) to (100,0) gives (80,-10)
            // and (80,10).
            int x5 = endPoint.X + (int)((D * cos) - (D / 2.0 * sin));
            int y5 = endPoint.Y + (int)((D * sin) + (D / 2.0 * cos));
            Point point5 = new Point(x5, y5);

            int x6 = endPoint.X + (int)((D * cos) + (D / 2.0 * sin));
            int y6 = endPoint.Y - (int)((D / 2.0 * cos) - (D * sin));
            Point point6 = new Point(x6, y6);

            g.FillPolygon(backgroundBrush, new Point[] { point5, point6, endPoint });
            g.DrawLine(pen, point5, point6);
            g.DrawLine(pen, endPoint, point6);
            g.DrawLine(pen, endPoint, point5);
            arrowIntersectionPoint = Util.GetMidPoint(point5, point6);
        }
    }
}
