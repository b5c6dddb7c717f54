/*
 * Draws a dependency link as dashed segments between consecutive points, with an open arrowhead of
 * two solid strokes at the last point. The arrowhead is angled back along the final segment.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BraroBex.UI.Visibles
{
    internal class LocationDependency : OneDimension
    {
        public LocationDependency(List<VisiblePoint> visiblePoints, Visible.Mode mode)
            : base(visiblePoints, mode)
        {
        }

        //Draws the open arrowhead for the link on the specified point, which is the appropriate end of the link.
        private void DrawArrowHead(Graphics g, Pen pen, Point startPoint, Point endPoint)
        {
            double theta;
            double costheta;
            double sintheta;
            double r = 20;

            // theta is the direction from the end point back towards the start point, so adding r
            // times (cos, sin) to the end point moves back along the last segment.
            theta = Math.Atan2(startPoint.Y - endPoint.Y, startPoint.X - endPoint.X);
            costheta = Math.Cos(theta);
            sintheta = Math.Sin(theta);

            // Point.IsEmpty is true for (0,0), so no arrowhead is drawn when either point lies at
            // the origin.
            if (startPoint.IsEmpty || endPoint.IsEmpty)
            {
                return;
            }

            int x2 = startPoint.X + (int)(-r * costheta - (r / 2) * sintheta);
            int y2 = startPoint.Y + (int)(-r * sintheta + (r / 2) * costheta);
            Point topPoint = new Point(x2, y2);

            int x3 = startPoint.X + (int)(-r * costheta + (r / 2) * sintheta);
            int y3 = startPoint.Y - (int)((r / 2) * costheta + r * sintheta);
            Point btmPoint = new Point(x3, y3);

            // Each arm ends 20 pixels back along the segment and 10 pixels to one side of it. For
            // example, start (0,0) and end (100,0) give theta = π, so this arm ends at (80,-10)
            // and the other at (80,10), forming an arrow pointing right.
            int x22 = endPoint.X + (int)(r * costheta - (r / 2) * sintheta);
            int y22 = endPoint.Y + (int)(r * sintheta + (r / 2) * costheta);
            Point topPoint2 = new Point(x22, y22);

            int x32 = endPoint.X + (int)(r * costheta + (r / 2) * sintheta);
            int y32 = endPoint.Y - (int)((r / 2) * costheta - r * sintheta);
            Point btmPoint2 = new Point(x32, y32);

            // Only the two arms at the end point are stroked, using the pen passed in, so the
            // arrowhead is solid while the segments are dashed.
            g.DrawLine(pen, endPoint, btmPoint2);
            g.DrawLine(pen, endPoint, topPoint2);
        }

        public override void DrawLines(Graphics g, Pen pen)
        {
            // Returning for fewer than two points also ensures that lastIndex - 2 below is a valid
            // index.
            if (visiblePoints.Count < 2)
            {
                return;
            }
            int i = 0;
            for (i = 0; i < visiblePoints.Count - 1; i++)
            {
                // The segments always use Visible.dashPen, whatever pen the caller passes.
                DrawLine(g, Visible.dashPen, visiblePoints[i].GetPoint(), visiblePoints[i + 1].GetPoint());
            }
            int lastIndex = visiblePoints.Count;
            DrawArrowHead(g, pen, visiblePoints[lastIndex - 2].GetPoint(), visiblePoints[lastIndex - 1].GetPoint());
        }
    }
}
