/*
 * Draws an aggregation line through a list of points: a diamond sits at the first point, aimed
 * along the segment from the second, and plain segments join the rest. DrawDiamondHead must run
 * first because it stores the diamond's far corner in startOfDiamond, where the line from the
 * second point ends.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex;

namespace BraroBex.UI.Visibles
{
    internal class Aggregation : OneDimension
    {
        private Point arrowIntersectionPoint;
        /// <summary>
        /// Stays (0,0), which DrawLine skips as empty, until a head has been drawn.
        /// </summary>
        private Point startOfDiamond;

        public Aggregation(List<VisiblePoint> visiblePoints, Mode mode):base(visiblePoints, mode)
        {
            arrowIntersectionPoint = new Point();
            startOfDiamond = new Point();
        }

        public override void DrawLines(Graphics g, Pen pen)
        {
            if (visiblePoints.Count < 2) 
            { 
                return; 
            }

            DrawDiamondHead(g, pen, visiblePoints[0].GetPoint(), visiblePoints[1].GetPoint());

            // Ends at the diamond's far corner, not at the first point, so the line doesn't cross
            // the diamond.
            DrawLine(g, pen, visiblePoints[1].GetPoint(), startOfDiamond);

            for (int i = 1; i < visiblePoints.Count - 1; i++)
            {
                DrawLine(g, pen, visiblePoints[i].GetPoint(), visiblePoints[i + 1].GetPoint());
            }
        }

        private void DrawDiamondHead(Graphics g, Pen pen, Point startPoint, Point endPoint)
        {
            double angle;
            double cos;
            double sin;
            double arrowSize = 15;
            // With tip (100,100) and second point (200,100), angle is π, so the wings land at
            // (115,93) and (115,107), the int casts truncating -7.5 to -7.
            angle = Math.Atan2(startPoint.Y - endPoint.Y, startPoint.X - endPoint.X);
            cos = Math.Cos(angle);
            sin = Math.Sin(angle);

            if (startPoint.IsEmpty || endPoint.IsEmpty)
            {
                return;
            }

            int line1StartPointX = startPoint.X + (int)(-arrowSize * cos - (arrowSize / 2.0) * sin);
            int line1StartPointY = startPoint.Y + (int)(-arrowSize * sin + (arrowSize / 2.0) * cos);  // Starting point of first line of arrow head
            Point line1StartPoint = new Point(line1StartPointX, line1StartPointY);

            int line2StartPointX = startPoint.X + (int)(-arrowSize * cos + (arrowSize / 2.0) * sin);
            int line2StartPointY = startPoint.Y - (int)((arrowSize / 2.0) * cos + arrowSize * sin);  // Starting point of second line of arrow head
            Point line2StartPoint = new Point(line2StartPointX, line2StartPointY);

            g.DrawLine(pen, startPoint, line2StartPoint);
            g.DrawLine(pen, startPoint, line1StartPoint);

            arrowIntersectionPoint = Util.GetMidPoint(line1StartPoint, line2StartPoint);

            // Reflects the tip through the point Util.GetMidPoint gave for the wings: if that is
            // (115,100), the far corner is (130,100).
            startOfDiamond.X = arrowIntersectionPoint.X - (startPoint.X - arrowIntersectionPoint.X);
            startOfDiamond.Y = arrowIntersectionPoint.Y - (startPoint.Y - arrowIntersectionPoint.Y);

            g.DrawLine(pen, startOfDiamond, line1StartPoint);
            g.DrawLine(pen, startOfDiamond, line2StartPoint);
        }
    }
}
