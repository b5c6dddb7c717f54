/*
 * Draws a polyline that ends in a half circle drawn on circleRectangle.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace BraroBex.UI.Visibles
{
	internal class RequiredInterface:OneDimension
	{
		Point arrowIntersectionPoint;
		Rectangle circleRectangle;

		public RequiredInterface(List<VisiblePoint> visiblePoints, Mode mode):base(visiblePoints, mode)
		{
		}

		public void SetCircleRectangle(Rectangle rectangle)
		{
			circleRectangle = new Rectangle(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
		}

		public override void DrawLines(Graphics g, Pen pen)
		{
			if(visiblePoints.Count < 2)
			{
				return;
			}									

			int n = visiblePoints.Count;

			int i=0;
			for( ; i<visiblePoints.Count-2; i++)
			{
				DrawLine(g, pen, visiblePoints[i].GetPoint(), visiblePoints[i+1].GetPoint());
			}

			// After the loop, i is n-2, so this draws the last segment; between them, every
			// consecutive pair of points is joined.
			DrawLine(g, pen, visiblePoints[i].GetPoint(), visiblePoints[i+1].GetPoint());

			DrawHalfCircle(g, visiblePoints[n-2].GetPoint(), visiblePoints[n-1].GetPoint());			 
			                   
		}

		public void DrawHalfCircle(Graphics g, Point startPoint, Point endPoint)
		{
			double theta = Math.Atan2 ( ( endPoint.Y - startPoint.Y ), (endPoint.X - startPoint.X) );

			// GDI+ angles are in degrees and run clockwise. A last segment pointing right (theta
			// 0) gives an arc from 90 to 270 degrees, the left half of circleRectangle. The arc
			// uses the object's own pen rather than the passed one.
			g.DrawArc(pen, circleRectangle, (int)( theta * 180.0 / Math.PI ) + 90, 180);
		}
	}
}
