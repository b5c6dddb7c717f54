/*
 * Draws a dashed polyline through its points, with an open arrowhead at the last point.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace BraroBex.UI.Visibles
{
	class Extend: OneDimension
	{
		public Extend(List<VisiblePoint> visiblePoints, Mode mode):base(visiblePoints, mode)
		{			
		}
			
		public override void DrawLines(Graphics g, Pen pen)
		{
			if(visiblePoints.Count < 2)
			{
				return;
			}

			for(int i=0; i<visiblePoints.Count-1; i++)
			{
				// Segments use dashPen; the passed pen is used only for the arrowhead.
				DrawLine(g, dashPen, visiblePoints[i].GetPoint(), visiblePoints[i+1].GetPoint());
			}

			int count = visiblePoints.Count;

			DrawArrowHead(g, pen, visiblePoints[count-2].GetPoint(), 
			              visiblePoints[count-1].GetPoint());
		}

		private void DrawArrowHead(Graphics g, Pen pen, 
		                           Point startPoint, Point endPoint)
		{
			double theta, cos, sin;
			double ARROW_LENGTH = 20.0;

			// theta points from the end back toward the start, so the two wing points lie 20 px
			// back along the line and 10 px to each side. From (0,0) to (100,0), theta is π,
			// giving wings at (80,-10) and (80,10).
			theta = Math.Atan2 ( ( startPoint.Y - endPoint.Y ), (startPoint.X - endPoint.X) );
			
			cos = Math.Cos ( theta );
			sin = Math.Sin ( theta );

			// Point.IsEmpty is true at (0,0), so no head is drawn when either point is the origin.
			if(startPoint.IsEmpty || endPoint.IsEmpty)
			{
				return;
			}

			int x3 = endPoint.X + (int)( ARROW_LENGTH * cos - ARROW_LENGTH / 2 * sin );
			int y3 = endPoint.Y + (int)( ARROW_LENGTH * sin + ARROW_LENGTH / 2 * cos );
			
			Point newEndPoint1 = new Point(x3, y3);

			int x4 = endPoint.X + (int)( ARROW_LENGTH * cos + ARROW_LENGTH / 2 * sin );
			int y4 = endPoint.Y - (int)( ARROW_LENGTH / 2 * cos - ARROW_LENGTH * sin );
			
			Point newEndPoint2 = new Point(x4, y4);
			
			g.DrawLine(pen, endPoint, newEndPoint2);
			g.DrawLine(pen, endPoint, newEndPoint1);
		}
	}
}
