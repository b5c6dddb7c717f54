/*
 * Draws a link as an open polyline with two-stroke arrowheads at both ends of its last segment.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;

namespace BraroBex.UI.Visibles
{
    internal class NavigableToNavigableLink : OneDimension
    {
        // Conctructors
        public NavigableToNavigableLink(List<VisiblePoint> visiblePoints, Visible.Mode mode) : base(visiblePoints, mode)
        {
        }

        // Drawing
        public override void DrawLines(Graphics g, Pen pen)
        {
            if (visiblePoints.Count < 2)
                return;
            // Both heads are placed on the last segment: DrawArrowHead gets points count - 2 and
            // count - 1, so for a two-point link they land on the first and last points.
            int count = visiblePoints.Count;
            DrawArrowHead(g, pen, visiblePoints[count - 2].GetPoint(), visiblePoints[count - 1].GetPoint());
            
            // The loop plus the call after it draw every segment exactly once, the final one after
            // the loop.
            int i = 0;
            for (i = 0; i < visiblePoints.Count - 2; i++)
            {
                DrawLine(g, pen, visiblePoints[i].GetPoint(), visiblePoints[i + 1].GetPoint());
            }
            DrawLine(g, pen, visiblePoints[i].GetPoint(), visiblePoints[i + 1].GetPoint());
        }

        /// <summary>
        /// One angle, the Atan2 of startPoint minus endPoint in radians, serves both heads. Near
        /// startPoint the barbs lie about 20 pixels toward endPoint, and near endPoint about 20
        /// pixels toward startPoint, each 10 pixels to either side. An empty (0, 0) start or end
        /// point skips both heads.
        /// </summary>
        private void DrawArrowHead(Graphics g, Pen pen, Point startPoint, Point endPoint)
        {
            double degree, sintheta, costheta;
            double pixels = 20.0;
            degree = Math.Atan2((double)(startPoint.Y - endPoint.Y), (double)(startPoint.X - endPoint.X));
            costheta = Math.Cos(degree);
            sintheta = Math.Sin(degree);
            if (startPoint.IsEmpty || endPoint.IsEmpty)
                return;

            int tempX = startPoint.X + (int)(-pixels * costheta - (pixels / 2.0) * sintheta);
            int tempY = startPoint.Y + (int)(-pixels * sintheta + (pixels / 2.0) * costheta);
            Point p2 = new Point(tempX, tempY);

            int tempX1 = startPoint.X + (int)(-pixels * costheta + (pixels / 2.0) * sintheta);
            int tempY1 = startPoint.Y - (int)((pixels / 2.0) * costheta + pixels * sintheta);
            Point p3 = new Point(tempX1, tempY1);

            g.DrawLine(pen, startPoint, p3);
            g.DrawLine(pen, startPoint, p2);

            // opposite
            int tempX2 = endPoint.X + (int)(pixels * costheta - (pixels / 2.0) * sintheta);
            int tempY2 = endPoint.Y + (int)(pixels * sintheta + (pixels / 2.0) * costheta);
            Point p2down = new Point(tempX2, tempY2);

            int tempX12 = endPoint.X + (int)(pixels * costheta + (pixels / 2.0) * sintheta);
            int tempY12 = endPoint.Y - (int)((pixels / 2.0) * costheta - pixels * sintheta);
            Point p3down = new Point(tempX12, tempY12);

            g.DrawLine(pen, endPoint, p3down);
            g.DrawLine(pen, endPoint, p2down);
        }
    }
}
