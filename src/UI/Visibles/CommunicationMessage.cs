/*
 * Draws a message as small filled arrows beside each label of a link, aimed along the angle
 * Utils.GetEndPointPosition reports for the link's points. For each label, GetStartPoint picks the
 * middle of one edge of its rectangle, and DrawArrowHead fills a triangle ending 20 units away and
 * records a point between its barbs in arrowIntersectionPoint. DrawLine then joins the label to
 * that point, so the arrowhead has to be drawn before the shaft. The link path appears only as a
 * dashed line while the link or one of its labels is active.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BraroBex.Extenral.DrawingLibrary;
using BraroBex.BraroBex;
using BraroBex.BraroBex.Diagrams;

namespace BraroBex.UI.Visibles
{
    internal class CommunicationMessage : OneDimension
    {
        /// <summary>
        /// Written by each DrawArrowHead call and read by the shaft DrawLine right after it; when
        /// an arrow is skipped, the previous value is used.
        /// </summary>
        private Point arrowIntersectionPoint;   // Must be initialized to Point.Empty

        public CommunicationMessage(List<VisiblePoint> visiblePoints, Visible.Mode mode) 
            : base(visiblePoints, mode)
        {
            arrowIntersectionPoint = new Point();
        }

        // Draw arrow
        private void DrawArrowHead(Graphics g, Pen pen, Point startPoint, Point endPoint)
        {
            // Same barb geometry as a two-stroke arrow but 10 pixels deep, filled as a triangle
            // with drawingBrush. It returns before touching arrowIntersectionPoint if either point
            // is empty.
            double degree, sintheta, costheta;
            double pixels = 10.0;
            degree = Math.Atan2((double)(startPoint.Y - endPoint.Y), (double)(startPoint.X - endPoint.X));
            costheta = Math.Cos(degree);
            sintheta = Math.Sin(degree);
            if (startPoint.IsEmpty || endPoint.IsEmpty)
                return;

            // opposite
            int tempX2 = endPoint.X + (int)(pixels * costheta  - (pixels / 2.0) * sintheta);
            int tempY2 = endPoint.Y + (int)(pixels * sintheta  + (pixels / 2.0) * costheta);
            Point p2down = new Point(tempX2, tempY2);

            int tempX12 = endPoint.X + (int)(pixels * costheta + (pixels / 2.0) * sintheta);
            int tempY12 = endPoint.Y - (int)((pixels / 2.0) * costheta - pixels * sintheta);
            Point p3down = new Point(tempX12, tempY12);

            Point[] pts = { p2down, p3down, endPoint };
            g.FillPolygon(drawingBrush, pts);

            // The shaft ends at the point Util.GetMidPoint gives for the two barbs, not at the
            // tip.
            arrowIntersectionPoint = global::BraroBex.BraroBex.Util.GetMidPoint(p2down, p3down);
        }

        /// <summary>
        /// Chooses an edge of the label rectangle from an angle in degrees. Values in [-22.5, 67.5)
        /// pick the right edge, [67.5, 112.5) the bottom, and [112.5, 202.5) the left. Anything
        /// else, including values below -22.5, picks the top. Example: 90 gives (X + Width / 2, Y +
        /// Height).
        /// </summary>
        private Point GetStartPoint(double degree, Rectangle textRectangle)
        {
            Point startPoint;

            if (degree >= -22.5 && degree < 67.5)
            {
                startPoint = new Point(textRectangle.X + textRectangle.Width,
                    textRectangle.Y + textRectangle.Height / 2);
            }
            else if (degree >= 67.5 && degree < 112.5)
            {
                startPoint = new Point(textRectangle.X + textRectangle.Width / 2,
                    textRectangle.Y + textRectangle.Height);
            }
            else if (degree >= 112.5 && degree < 202.5)
            {
                startPoint = new Point(textRectangle.X,
                    textRectangle.Y + textRectangle.Height / 2);
            }
            else
            {
                startPoint = new Point(textRectangle.X + textRectangle.Width / 2,
                    textRectangle.Y);
            }

            return startPoint;
        }

        /// <summary>
        /// Draws every label's arrow before calling the base DrawName. The angle does not depend on
        /// the label; only the start point does.
        /// </summary>
        public override void DrawName(Graphics g, UserControl userControl)
        {
            double degree, theta;

            foreach (VisibleText nameText in visibleTexts)
            {
                Rectangle textRectangle = nameText.GetRectangle();
                degree = GetEndPointAngle();

                Point startPoint = GetStartPoint(degree, textRectangle);

                theta = Utils.DegreesToRadians(degree);

                // The tip lies 20 units from startPoint along theta, the radian form of the same
                // degree value that chose the edge.
                Point endPoint =
                    Utils.GetPointFromDistance(startPoint, theta, 20.0f);

                DrawArrowHead(g, pen, startPoint, endPoint);
                DrawLine(g, pen, startPoint, arrowIntersectionPoint);
            }

            base.DrawName(g, userControl);
        }

        /// <summary>
        /// Same arrow drawing as DrawName, for the single label currently being edited.
        /// </summary>
        public override void DrawEditingName(Graphics g, UserControl userControl)
        {
            editingText.GetText();
            double degree, theta;

            Rectangle textRectangle = editingText.GetRectangle();
            degree = GetEndPointAngle();
            Point startPoint = GetStartPoint(degree, textRectangle);
            theta = Utils.DegreesToRadians(degree);
            
            Point endPoint =
                Utils.GetPointFromDistance(startPoint, theta, 20.0f);

            DrawArrowHead(g, pen, startPoint, endPoint);
            DrawLine(g, pen, startPoint, arrowIntersectionPoint);
            base.DrawEditingName(g, userControl);
        }

        /// <summary>
        /// Copies the visible points into a plain list for Utils.GetEndPointPosition and keeps only
        /// the angle it outputs. That value is read as degrees by GetStartPoint and
        /// DegreesToRadians.
        /// </summary>
        private double GetEndPointAngle()
        {
            List<Point> points = new List<Point>();
            foreach (VisiblePoint point in visiblePoints)
            {
                points.Add(point.GetPoint());
            }

            double degree;
            Utils.GetEndPointPosition(points, out degree);

            return degree;
        }

        /// <summary>
        /// The path is drawn only while the link is not in Normal mode or some label is Dragging or
        /// Selected, and then with dashPen rather than the pen argument. Otherwise no path is
        /// drawn.
        /// </summary>
        public override void DrawLines(Graphics g, Pen pen)
        {
            // if some text is dragged or selected, draw dotted line of the link
            bool keepDashedLine = false;
            foreach (VisibleText text in visibleTexts)
            {
                Mode textMode = text.GetMode();
                if (textMode == Mode.Dragging || textMode == Mode.Selected)
                {
                    keepDashedLine = true;
                    break;
                }
            }

            if (mode != Mode.Normal || keepDashedLine)
            {
                for (int i = 0; i < visiblePoints.Count - 1; i++)
                {
                    DrawLine(g, dashPen, visiblePoints[i].GetPoint(), visiblePoints[i + 1].GetPoint());
                }
            }
        }
    }
}
