/*
 * Draws a found message as a polyline through its visible points. An open arrowhead is placed at
 * the last point, turned to follow the final segment. Paths with fewer than two points draw
 * nothing.
 */
using BraroBex.BraroBex.Diagrams;
using BraroBex.Extenral.DrawingLibrary;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams.Links;
using BraroBex.BraroBex.ModelElements;

namespace BraroBex.UI.Visibles
{
    class FoundMessage : OneDimension
    {
        public FoundMessage(List<VisiblePoint> visiblePoints, Mode mode) : base(visiblePoints, mode)
        {
        }

        public override void DrawLines(Graphics g, Pen pen)
        {
            if (visiblePoints.Count < 2) return;

            int c = visiblePoints.Count;
            // The arrowhead's direction comes only from the last two points.
            DrawArrowHead(g, pen, visiblePoints[c - 2].GetPoint(), visiblePoints[c - 1].GetPoint());
            int i = 0;
            // The loop draws every segment except the last one and leaves i at Count-2. The line
            // after the loop then draws that last segment. For 3 points, the loop draws 0-1 and
            // the next line draws 1-2. For 2 points, the loop is skipped and 0-1 is drawn after
            // it.
            for (i = 0; i < visiblePoints.Count - 2; i++)
            {
                DrawLine(g, pen, visiblePoints[i].GetPoint(), visiblePoints[i + 1].GetPoint());
            }
            DrawLine(g, pen, visiblePoints[i].GetPoint(), visiblePoints[i + 1].GetPoint());
        }

        /// <summary>
        /// Same wing geometry as the asynchronous message, but with wingLength 20. For a segment
        /// from (0,0) to (40,0), the wings run from (40,0) to (20,-10) and (20,10).
        /// </summary>
        private void DrawArrowHead(Graphics g, Pen pen, Point startPoint, Point endPoint)
        {
            double rad, cos, sin;
            double wingLength = 20;
            rad = Math.Atan2(startPoint.Y - endPoint.Y, startPoint.X - endPoint.X);

            cos = Math.Cos(rad);
            sin = Math.Sin(rad);

            // A point at the origin counts as empty and suppresses the arrowhead.
            if (startPoint.IsEmpty || endPoint.IsEmpty) return;

            int x1, y1;
            x1 = startPoint.X + (int)(-wingLength * cos - wingLength / 2 * sin);
            y1 = startPoint.Y + (int)(-wingLength * sin + wingLength / 2 * cos);
            Point point1 = new Point(x1, y1);

            int x2, y2;
            x2 = startPoint.X + (int)(-wingLength * cos + wingLength / 2 * sin);
            y2 = startPoint.Y - (int)(wingLength / 2 * cos + wingLength * sin);
            Point point2 = new Point(x2, y2);

            int x3, y3;
            x3 = endPoint.X + (int)(wingLength * cos - wingLength / 2 * sin);
            y3 = endPoint.Y + (int)(wingLength * sin + wingLength / 2 * cos);
            Point point3 = new Point(x3, y3);

            int x4, y4;
            x4 = endPoint.X + (int)(wingLength * cos + wingLength / 2 * sin);
            y4 = endPoint.Y - (int)(wingLength / 2 * cos - wingLength * sin);
            Point point4 = new Point(x4, y4);

            Point[] polygon = new Point[3];
            polygon[0] = point3;
            polygon[1] = point4;
            polygon[2] = endPoint;

            g.DrawLine(pen, endPoint, point4);
            g.DrawLine(pen, endPoint, point3);


        }


    }
}
