/*
 * Draws an object destruction message. It draws a polyline through the visible points, puts an
 * open arrow head near the last point and draws a 20-pixel X centred on that point. The final
 * segment and the arrow stop 5 pixels short of the X on the side facing the first point.
 */
using System;

namespace BraroBex.UI.Visibles
{
	class ObjectDestructionMessage:OneDimension
	{
		public ObjectDestructionMessage(System.Collections.Generic.List <VisiblePoint> visiblePoints, Visible.Mode mode):base(visiblePoints, mode)
		{
		}

	    public override void DrawLines(System.Drawing.Graphics g, System.Drawing.Pen pen)
	    {
	        // With fewer than two points there is no segment, so nothing is drawn.
	        if (visiblePoints.Count < 2) return;
	        var count = visiblePoints.Count;
	        var last = visiblePoints[count - 1].GetPoint();
	        System.Drawing.Point tail;
            // Pulls the tail 5 pixels back toward the start side horizontally. The direction comes
            // from comparing the last point's X with the first point's X.
            if (last.X > visiblePoints[0].GetPoint().X)
                tail = new System.Drawing.Point(last.X - 5, last.Y);
            else
                tail = new System.Drawing.Point(last.X + 5, last.Y);

            // The arrow head points from the second-to-last point toward the tail.
            DrawArrowHead(g, pen, visiblePoints[count - 2].GetPoint(),
				tail);

	        int i = 0;
			// Draws every segment except the last. The loop leaves i at count - 2, and the last
			// segment then runs from that point to the tail. With two points the loop is skipped,
			// and one line goes from the first point to the tail.
			for(i = 0; i < visiblePoints.Count - 2; i++)
			{
			    DrawLine(g, pen, visiblePoints[i].GetPoint(),
			        visiblePoints[i + 1].GetPoint());
			}

	        DrawLine(g, pen, visiblePoints[i].GetPoint(),
	            tail);
	        DrawCross(g, pen, last);
	    }

	    /// <summary>
	    /// Draws the two diagonals of a 20-pixel square centred on the point.
	    /// </summary>
	    private void DrawCross(System.Drawing.Graphics g, System.Drawing.Pen pen, System.Drawing.Point point)
	    {
	        var size = 20;
	        g.DrawLine(pen,
	            new System.Drawing.Point(point.X - size / 2, point.Y - size / 2),
	            new System.Drawing.Point(point.X + size / 2, point.Y + size / 2));
            g.DrawLine(pen,
                new System.Drawing.Point(point.X + size / 2, point.Y - size / 2),
                new System.Drawing.Point(point.X - size / 2, point.Y + size / 2));
	    }
        
        /// <summary>
        /// Theta is the direction from the end point back toward the start point. Each drawn barb
        /// runs from the end point 20 along that direction and 10 to one side. Example: for a
        /// rightward arrow, cos is -1 and sin is 0, giving barbs to (end.X - 20, end.Y ± 10).
        /// Drawing stops if either point is (0, 0).
        /// </summary>
        private void DrawArrowHead(System.Drawing.Graphics g, System.Drawing.Pen pen, System.Drawing.Point startPoint, System.Drawing.Point endPoint)
		{
		    var maxLen = 20.0;

			var theta = Math.Atan2(startPoint.Y - endPoint.Y,
				startPoint.X - endPoint.X);
			
			var costheta = Math.Cos(theta);
			var sintheta = Math.Sin(theta);
			if (startPoint.IsEmpty || endPoint.IsEmpty) {
				return;
			}
			var xx1 = startPoint.X + (int)(-maxLen * costheta - (maxLen / 2.0) * sintheta);
			var yy1 = startPoint.Y + (int)(-maxLen * sintheta + (maxLen / 2.0) * costheta);
			var pp1 = new System.Drawing.Point(xx1, yy1);
			var xx2 = startPoint.X + (int)(-maxLen * costheta + (maxLen / 2.0) * sintheta);
			var yy2 = startPoint.Y - (int)((maxLen / 2.0) * costheta + maxLen * sintheta);
			var pp2 = new System.Drawing.Point(xx2, yy2);
			var xx3 = endPoint.X + (int)(maxLen * costheta - (maxLen / 2.0) * sintheta);
			var yy3 = endPoint.Y + (int)(maxLen * sintheta + (maxLen / 2.0) * costheta);
			var pp3 = new System.Drawing.Point(xx3, yy3);
			var xx4 = endPoint.X + (int)(maxLen * costheta + (maxLen / 2.0) * sintheta);
			var yy4 = endPoint.Y - (int)((maxLen / 2.0) * costheta - maxLen * sintheta);
			var pp4 = new System.Drawing.Point(xx4, yy4);
			var points = new System.Drawing.Point[3];
			points[0] = pp3;
			points[1] = pp4;
			points[2] = endPoint;
            g.DrawLine(pen, endPoint, pp4);
			g.DrawLine(pen, endPoint, pp3);
		}
	}
}
