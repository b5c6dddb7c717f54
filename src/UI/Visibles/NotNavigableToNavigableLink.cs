/*
 * Draws a link as a polyline. It has an open arrowhead at its last point and an X-shaped cross on
 * its first segment. The cross and the arrowhead both take their direction from the segment they
 * sit on.
 */
namespace BraroBex.UI.Visibles {

    #region Using Directives

    using System.Collections.Generic;
    using System.Drawing;

    #endregion

    class NotNavigableToNavigableLink : OneDimension
    {
        public NotNavigableToNavigableLink(List<VisiblePoint> visiblePoints, Mode mode)
            : base(visiblePoints, mode)
        {
        }

        /// <summary>
        /// Draw lines
        /// </summary>
        /// <param name="g">Graphics object</param>
        /// <param name="pen">Pen object</param>
        public override void DrawLines(Graphics g, Pen pen)
        {
            // With fewer than two points there is no segment, so nothing is drawn.
            if(visiblePoints.Count < 2)
            {
                return;
            }
            int size = visiblePoints.Count;

            DrawArrowHead(g, pen, visiblePoints[size - 2].GetPoint(), visiblePoints[size - 1].GetPoint());

            int i = 0;
            // The loop draws every segment except the last. It leaves i at Count - 2, and the next
            // line draws the last segment. With 4 points, the loop draws 0–1 and 1–2, then 2–3
            // follows. With 2 points the loop does not run and only 0–1 is drawn.
            for (i = 0; i < visiblePoints.Count - 2; i++)
            {
                DrawLine(g, pen, visiblePoints[i].GetPoint(), visiblePoints[i + 1].GetPoint());
            }
            DrawLine(g, pen, visiblePoints[i].GetPoint(), visiblePoints[i + 1].GetPoint());
            
            // The cross sits on the first segment, near the start point.
            DrawCross(g, visiblePoints[0].GetPoint(), visiblePoints[1].GetPoint());
        }

        /// <summary>
        /// This method draws with the inherited pen field, not the pen passed to DrawLines.
        /// </summary>
        public void DrawCross(Graphics g, Point startPoint, Point endPoint)
        {
            double radius = 12.0;
            double length = 25;

            // The cross's centre lies 25 px from startPoint, toward endPoint. Four 12 px spokes go
            // out at angle + 45°, 135°, 225° and 315°, forming an X. For a rightward segment from
            // (0,0), the centre is (25,0). Each offset ±8.48 truncates to ±8, so the spokes end at
            // (33,8), (17,8), (17,-8) and (33,-8).
            double angle = System.Math.Atan2((endPoint.Y - startPoint.Y), (endPoint.X - startPoint.X));
            double xOffset = System.Math.Cos(angle) * length;
            double yOffset = System.Math.Sin(angle) * length;

            //start from centre
            Point centrePoint = new Point(0, 0);
            centrePoint.X = startPoint.X + (int)xOffset;
            centrePoint.Y = startPoint.Y + (int)yOffset;

            Point lineAEnd = new Point(0, 0);
            Point lineBEnd = new Point(0, 0);
            Point lineCEnd = new Point(0, 0);
            Point lineDEnd = new Point(0, 0);

            double angleA = System.Math.Cos(angle + (System.Math.PI / 4.0)) * radius;
            double angleB = System.Math.Sin(angle + (System.Math.PI / 4.0)) * radius;
            lineAEnd.X = centrePoint.X + (int)angleA;
            lineAEnd.Y = centrePoint.Y + (int)angleB;

            double angleC = System.Math.Cos(angle + 3 * (System.Math.PI / 4.0)) * radius;
            double angleD = System.Math.Sin(angle + 3 * (System.Math.PI / 4.0)) * radius;
            lineBEnd.X = centrePoint.X + (int)angleC;
            lineBEnd.Y = centrePoint.Y + (int)angleD;

            double angleE = System.Math.Cos(angle + 5 * (System.Math.PI / 4.0)) * radius;
            double angleF = System.Math.Sin(angle + 5 * (System.Math.PI / 4.0)) * radius;
            lineCEnd.X = centrePoint.X + (int)angleE;
            lineCEnd.Y = centrePoint.Y + (int)angleF;

            double angleG = System.Math.Cos(angle + 7 * (System.Math.PI / 4.0)) * radius;
            double angleH = System.Math.Sin(angle + 7 * (System.Math.PI / 4.0)) * radius;
            lineDEnd.X = centrePoint.X + (int)angleG;
            lineDEnd.Y = centrePoint.Y + (int)angleH;

            g.DrawLine(pen, centrePoint, lineAEnd);
            g.DrawLine(pen, centrePoint, lineBEnd);
            g.DrawLine(pen, centrePoint, lineCEnd);
            g.DrawLine(pen, centrePoint, lineDEnd);
        }

        #region Draw the arrow head.
        /// <summary>
        /// Method :Draw an arrow model at the end of link, directing to the end of resultant Link
        /// </summary>
        /// <param name="g">Graphics Object</param>
        /// <param name="pen">pen</param>
        /// <param name="startPoint">start point of the resultant link</param>
        /// <param name="endPoint">end point of the resultant link</param>		
        private void DrawArrowHead(Graphics g, Pen pen, Point startPoint, Point endPoint)
        {
            double Angle;
            double xOffset;
            double yOffset;

            double length = 20;
            // Angle points from endPoint back toward startPoint. Each barb runs 20 px back along
            // the line and 10 px to one side. For a segment from (0,0) to (100,0), the barbs end
            // at (80,-10) and (80,10).
            Angle = System.Math.Atan2((startPoint.Y - endPoint.Y), (startPoint.X - endPoint.X));
            xOffset = System.Math.Cos(Angle);
            yOffset = System.Math.Sin(Angle);

            // Point.IsEmpty is true at (0,0), so an endpoint at the origin gets no arrowhead.
            if (startPoint.IsEmpty || endPoint.IsEmpty)
            {
                return;
            }

            int endX1 = endPoint.X + (int)(length * xOffset - (length / 2) * yOffset);
            int endY1 = endPoint.Y + (int)(length * yOffset + (length / 2) * xOffset);
            Point p2 = new Point(endX1, endY1);

            int endX2 = endPoint.X + (int)(length * xOffset + (length / 2) * yOffset);
            int endY2 = endPoint.Y - (int)((length / 2) * xOffset - length * yOffset);
            Point p4 = new Point(endX2, endY2);

            // Only two lines are drawn, so the head is an open V with no fill.
            g.DrawLine(pen, endPoint, p4);
            g.DrawLine(pen, endPoint, p2);
        }
        #endregion
    }
}
