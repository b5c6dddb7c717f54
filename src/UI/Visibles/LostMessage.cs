/*
 * Draws a lost message as a polyline through its visible points with an arrowhead on the last
 * point. Fewer than two points draw nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace BraroBex.UI.Visibles
{
    class LostMessage : OneDimension
    {
        public LostMessage(List<VisiblePoint> visiblePoints, Mode mode) : base(visiblePoints, mode)
        {
 
        }

        public override void DrawLines(Graphics g, Pen pen)
        {
            if (visiblePoints.Count < 2)
            {
                return;
            }
            int startIdex = visiblePoints.Count;
            // The head sits on the last point and points along the final segment, from the
            // second-to-last point toward the last one.
            DrawArrowHead(g, pen, visiblePoints[startIdex - 2].GetPoint(), visiblePoints[startIdex - 1].GetPoint());
            int i = 0;
            // The loop draws every segment except the last, and the line after it draws the last
            // segment using the final i. With 2 points the loop is skipped and segment 0 to 1 is
            // drawn. With 3 points the loop draws 0 to 1, and the line after it draws 1 to 2.
            for (i = 0; i < visiblePoints.Count - 2; i++) 
            {
                DrawLine(g, pen, visiblePoints[i].GetPoint(), visiblePoints[i + 1].GetPoint());
            }
            DrawLine(g, pen, visiblePoints[i].GetPoint(), visiblePoints[i+1].GetPoint());
        }
        /// <summary>
        /// This version has 20-pixel barbs spread 10 pixels to each side of the line. Example:
        /// start (10, 50) and end (110, 50) give an angle of pi, so the barbs run from (90, 40) and
        /// (90, 60) to (110, 50).
        /// </summary>
        private void DrawArrowHead(Graphics g, Pen pen, System.Drawing.Point startPoint, System.Drawing.Point endPoint)
        {
            double length, cos, sin;
            double arrowLength = 20;

            length = Math.Atan2(startPoint.Y - endPoint.Y, startPoint.X - endPoint.X);
            cos = Math.Cos(length);
            sin = Math.Sin(length);

            // A start or end point at (0, 0) counts as empty, and no head is drawn.
            if (startPoint.IsEmpty || endPoint.IsEmpty) return;

            int lineStartX = startPoint.X + (int)(-arrowLength * cos - arrowLength / 2 * sin);
            int lineStartY = startPoint.Y + (int)(-arrowLength * sin + arrowLength / 2 * cos);
            System.Drawing.Point lineStart = new System.Drawing.Point(lineStartX, lineStartY);

            int line2StartX = startPoint.X + (int)(-arrowLength * cos + arrowLength / 2 * sin);
            int line2StartY = startPoint.Y - (int)(arrowLength / 2 * cos + arrowLength * sin);
            System.Drawing.Point line2Start = new System.Drawing.Point(line2StartX, line2StartY);

            int line1LengthX = endPoint.X + (int)(arrowLength * cos - arrowLength / 2 * sin);
            int line1LengthY = endPoint.Y + (int)(arrowLength * sin + arrowLength / 2 * cos);
            System.Drawing.Point line1 = new System.Drawing.Point(line1LengthX, line1LengthY);

            int line2LengthX = endPoint.X + (int)(arrowLength * cos + arrowLength / 2 * sin);
            int line2LengthY = endPoint.Y - (int)(arrowLength / 2 * cos - arrowLength * sin);
            System.Drawing.Point line2 = new System.Drawing.Point(line2LengthX, line2LengthY);
            Point[] points = { line1, line2, endPoint };
            g.DrawLine(pen, endPoint, line2);
            g.DrawLine(pen, endPoint, line1);
        }

    }
}
