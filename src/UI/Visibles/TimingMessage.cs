namespace BraroBex.UI.Visibles {

    #region Using Directives

    using System.Drawing;
    using System.Collections.Generic;

    #endregion

    /// <summary>
    /// Description: TimingMessage class is a class of all the specialfied methods which
    /// are only used on the location of a TimingMessage.
    /// </summary>
    class TimingMessage : OneDimension
    {
        public TimingMessage(List<VisiblePoint> visiblePoints, Mode mode)
            : base(visiblePoints, mode)
        {
        }

        public override void DrawLines(Graphics g, Pen pen)
        {
            // Only the first two points are used and any further points are ignored; fewer than
            // two draw nothing.
            if (visiblePoints.Count >= 2)
            {
                DrawLine(g, pen, visiblePoints[0].GetPoint(), visiblePoints[1].GetPoint());
                DrawArrowHead(g, pen, visiblePoints[0].GetPoint(), visiblePoints[1].GetPoint());
            }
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
            // The angle points from the end back toward the start, so the barbs trail behind
            // endPoint.
            Angle = System.Math.Atan2((startPoint.Y - endPoint.Y), (startPoint.X - endPoint.X));
            xOffset = System.Math.Cos(Angle);
            yOffset = System.Math.Sin(Angle);

            // Point.IsEmpty is true for (0,0), so a message that starts or ends at the origin gets
            // no arrowhead.
            if (startPoint.IsEmpty || endPoint.IsEmpty)
            {
                return;
            }

            // Each barb lies 20 px back along the message and 10 px to one side, e.g. near
            // (80,-10) and (80,10) for (0,0) to (100,0).
            int endX1 = endPoint.X + (int)(length * xOffset - (length / 2) * yOffset);
            int endY1 = endPoint.Y + (int)(length * yOffset + (length / 2) * xOffset);
            Point p2 = new Point(endX1, endY1);

            int endX2 = endPoint.X + (int)(length * xOffset + (length / 2) * yOffset);
            int endY2 = endPoint.Y - (int)((length / 2) * xOffset - length * yOffset);
            Point p4 = new Point(endX2, endY2);

            g.DrawLine(pen, endPoint, p4);
            g.DrawLine(pen, endPoint, p2);
        }
        #endregion
    }
}
