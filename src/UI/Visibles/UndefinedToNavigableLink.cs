/*
 * Draws a polyline link with an open arrowhead at its last point. DrawLines draws a segment
 * between each pair of consecutive visible points, and DrawArrowHead adds two short strokes from
 * the final point back along the last segment.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


namespace BraroBex.UI.Visibles
{
    class UndefinedToNavigableLink : OneDimension
    {
        public UndefinedToNavigableLink(List<VisiblePoint> visiblePoints, Mode mode)
            : base(visiblePoints, mode)
        {           
        }

        public override void DrawLines(Graphics g, Pen pen)
        {
            // With fewer than two points there is no segment and no arrowhead direction.
            if (visiblePoints.Count < 2)
            {
                return;
            }

            int numberOfVisiblePoints = visiblePoints.Count;
            DrawArrowHead(g, pen, visiblePoints[numberOfVisiblePoints-2].GetPoint(), visiblePoints[numberOfVisiblePoints-1].GetPoint());

            int i = 0;
            // The loop stops before the final segment and leaves i at Count-2, so the line after
            // it draws that last segment. With 3 points, the loop draws 0-1 and the next line
            // draws 1-2.
            for (i=0; i<visiblePoints.Count-2; i++)
            {
                DrawLine(g, pen, visiblePoints[i].GetPoint(), visiblePoints[i+1].GetPoint());
            }
            DrawLine(g, pen, visiblePoints[i].GetPoint(), visiblePoints[i+1].GetPoint());
        }

        private void DrawArrowHead(Graphics g, Pen pen, Point startPoint, Point endPoint)
        {
            double headline = 20;
            double dx, dy;
			// Atan2 gives the angle of the vector from the end back toward the start. dy is then
			// reused, so dx and dy end up holding that angle's cosine and sine.
			dy = Math.Atan2(startPoint.Y-endPoint.Y, startPoint.X-endPoint.X);	
			dx = Math.Cos(dy);
			dy = Math.Sin(dy);

            // In System.Drawing, IsEmpty means the point is (0,0), so a last segment touching the
            // origin gets no arrowhead.
            if (startPoint.IsEmpty || endPoint.IsEmpty)
            {
                return;
            }

			Point point1 = new Point(
                startPoint.X+(int)((-headline) * dx - (headline / 2.0) * dy), 
                startPoint.Y+(int)((-headline) * dy + (headline / 2.0) * dx));
			Point point2 = new Point(
                startPoint.X+(int)((-headline) * dx + (headline / 2.0) * dy), 
                startPoint.Y-(int)((headline / 2.0) * dx + (headline) * dy));	
			// From end (100,0) with start (0,0), the angle is π, dx=-1 and dy≈0, so
			// point3=(80,-10) and point4=(80,10). The strokes go 20 px back along the segment and
			// 10 px to either side.
			Point point3 = new Point(
                endPoint.X+(int)((headline) * dx - (headline / 2.0) * dy), 
                endPoint.Y+(int)((headline) * dy + (headline / 2.0) * dx));
			Point point4 = new Point(
                endPoint.X+(int)((headline) * dx + (headline / 2.0) * dy), 
                endPoint.Y-(int)((headline / 2.0) * dx - (headline) * dy));
			g.DrawLine(pen, endPoint, point4);
			g.DrawLine(pen, endPoint, point3);
        }

    }
}
