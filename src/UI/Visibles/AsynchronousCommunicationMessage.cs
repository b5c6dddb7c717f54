/*
 * Draws an asynchronous message. DrawName puts a short arrow beside each label, pointing along the
 * angle of the path's end point, and then lets the base class draw the names. DrawLines shows the
 * path itself as a dashed line, but only when the message is not in the default mode or one of its
 * labels is being dragged.
 */
using BraroBex.BraroBex.Diagrams;
using System;
using System.Collections.Generic;
using System.Drawing;

using System.Windows.Forms;
using BraroBex.Extenral.DrawingLibrary;

namespace BraroBex.UI.Visibles
{
    class AsynchronousCommunicationMessage : OneDimension
    {
        public AsynchronousCommunicationMessage(List<VisiblePoint> visiblePoints, Mode mode) : base(visiblePoints, mode)
        {
        }


        /// <summary>
        /// Draws an open arrowhead at endPoint. rad is the direction from endPoint back toward
        /// startPoint. Each wing goes wingLength back along it and wingLength/2 to one side. For
        /// start (0,0) and end (20,0), the wings run from (20,0) to (10,-5) and (10,5).
        /// </summary>
        private void DrawArrowHead(Graphics g, Pen pen, Point startPoint, Point endPoint)
        {
            double rad, cos, sin;
            double wingLength = 10;
            rad = Math.Atan2(startPoint.Y - endPoint.Y, startPoint.X - endPoint.X);

            cos = Math.Cos(rad);
            sin = Math.Sin(rad);

            // A point at the origin counts as empty, so nothing is drawn for it.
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
            g.DrawLine(pen, endPoint, point4);
            g.DrawLine(pen, endPoint, point3);
        }

        /// <summary>
        /// Picks the side of the label rectangle the arrow starts from. [-22.5,67.5) gives the
        /// right middle, [67.5,112.5) the bottom middle, and [112.5,202.5) the left middle; any
        /// other angle gives the top middle. For example, 90 selects the bottom edge's centre.
        /// </summary>
        private Point GetStartPoint(double degree, Rectangle textRectangle)
        {
            Point point;
            if (degree >= -22.5 && degree < 67.5)
            {
                point = new Point(textRectangle.X+textRectangle.Width, textRectangle.Y+textRectangle.Height/2);
            }
            else if (degree >= 67.5 && degree < 112.5)
            {
                point = new Point(textRectangle.X + textRectangle.Width/2, textRectangle.Y + textRectangle.Height);
            }
            else if (degree >= 112.5 && degree < 202.5)
            {
                point = new Point(textRectangle.X, textRectangle.Y + textRectangle.Height / 2);
            }
            else
            {
                point = new Point(textRectangle.X + textRectangle.Width / 2, textRectangle.Y);
            }
            return point;
        }

        public override void DrawName(Graphics g, UserControl userControl)
        {
            foreach (VisibleText visibleText in visibleTexts)
            {
                string name = visibleText.GetText();
                Rectangle vRectangle = visibleText.GetRectangle();
                // Every label uses the same angle, taken from the whole point path. It is
                // recomputed on each pass.
                double tAngle = GetEndPointAngle();
                Point textPoint = GetStartPoint(tAngle, vRectangle);
                double tRad = Utils.DegreesToRadians(tAngle);
                // The anchor, the angle in radians and a length of 20 go to
                // Utils.GetPointFromDistance to get the arrow's far end. The arrowhead is drawn at
                // that end.
                Point vPoint = Utils.GetPointFromDistance(textPoint, tRad, 20);
                Mode modeText = visibleText.GetMode();
                DrawLine(g, Visible.pen, textPoint, vPoint);
                DrawArrowHead(g, Visible.pen, textPoint, vPoint);
            }
            base.DrawName(g, userControl);
        }
        /// <summary>
        /// Copies the visible points into plain points and lets Utils.GetEndPointPosition return
        /// the end angle in degrees through its out parameter.
        /// </summary>
        private double GetEndPointAngle()
        {
            double degree;
            List<Point> points = new List<Point>();
            foreach (VisiblePoint visiblePoint in visiblePoints)
            {
                points.Add(visiblePoint.GetPoint());
            }
            Utils.GetEndPointPosition(points, out degree);
            return degree;
        }

        /// <summary>
        /// Draws with Visible.dashPen rather than the pen argument. With fewer than two points the
        /// loop draws nothing.
        /// </summary>
        public override void DrawLines(Graphics g, Pen pen)
        {
            bool dragging = false;
            foreach (VisibleText visibleText in visibleTexts)
            {
                Mode modeText = visibleText.GetMode();
                if (modeText == Mode.Dragging)
                {
                    dragging = true;
                    break;
                }
            }
            // In the default mode, with no label being dragged, the path is not drawn at all.
            if (mode != default(Mode) || dragging)
                for (int i = 0; i < visiblePoints.Count - 1; i++)
                {
                    DrawLine(g, Visible.dashPen, visiblePoints[i].GetPoint(), visiblePoints[i+1].GetPoint());
                }
        }
    }
}
