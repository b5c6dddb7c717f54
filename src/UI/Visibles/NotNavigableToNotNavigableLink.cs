/*
 * Draws a link as a polyline through its visible points and marks each end with a small X-shaped
 * cross. Each cross sits 25 pixels in from its end point, along that end's segment. DrawLines
 * draws the segments in order. It then calls DrawCross once with the first two points and once
 * with the last two points, so both crosses point inward.
 */
using BraroBex.BraroBex;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace BraroBex.UI.Visibles {
    class NotNavigableToNotNavigableLink : OneDimension {
	   public NotNavigableToNotNavigableLink(List<VisiblePoint> visiblePoints, Mode mode) : base(visiblePoints, mode) {
	   }

	   public override void DrawLines(Graphics g, Pen pen) {
		  if (visiblePoints.Count < 2) {
			 return;
		  }
		  int i = visiblePoints.Count;
		  int j = 0;
		  // The loop stops one segment short, and the last segment is drawn after it. With exactly
		  // two points the loop is skipped, j stays 0, and the call below draws that single
		  // segment.
		  for (j = 0; j < visiblePoints.Count - 2; j++) {
			 DrawLine(g, pen, visiblePoints[j].GetPoint(), visiblePoints[j + 1].GetPoint());
		  }
		  DrawLine(g, pen, visiblePoints[j].GetPoint(), visiblePoints[j + 1].GetPoint());
		  DrawCross(g, visiblePoints[0].GetPoint(), visiblePoints[1].GetPoint());
		  DrawCross(g, visiblePoints[i - 1].GetPoint(), visiblePoints[i - 2].GetPoint());
	   }

	   public void DrawCross(Graphics g, Point startPoint, Point endPoint) {
		  double zz = 12;
		  double len = 25;
		  // Example: start (0,0) and end (100,0) give angle 0, so the centre p1 is (25,0). Each
		  // 12-pixel spoke truncates to 8 pixels per axis, ending at (33,8), (17,8), (17,-8) and
		  // (33,-8).
		  double angle = Math.Atan2(endPoint.Y - startPoint.Y, endPoint.X - startPoint.X);
		  double dx = Math.Cos(angle) * len;
		  double dy = Math.Sin(angle) * len;

		  Point p1 = new Point(0, 0);
		  p1.X = startPoint.X + (int)dx;
		  p1.Y = startPoint.Y + (int)dy;

		  Point p2 = new Point(0, 0);
		  Point p3 = new Point(0, 0);
		  Point p4 = new Point(0, 0);
		  Point p5 = new Point(0, 0);

		  double dxx = Math.Cos(angle + Math.PI / 4.0) * zz;
		  double dyy = Math.Sin(angle + Math.PI / 4.0) * zz;
		  p2.X = p1.X + (int)dxx;
		  p2.Y = p1.Y + (int)dyy;
		  double dxx1 = Math.Cos(angle + Math.PI / 4.0 * 3.0) * zz;
		  double dyy1 = Math.Sin(angle + Math.PI / 4.0 * 3.0) * zz;
		  p3.X = p1.X + (int)dxx1;
		  p3.Y = p1.Y + (int)dyy1;
		  double dxx2 = Math.Cos(angle + Math.PI / 4.0 * 5.0) * zz;
		  double dyy2 = Math.Sin(angle + Math.PI / 4.0 * 5.0) * zz;

		  p4.X = p1.X + (int)dxx2;
		  p4.Y = p1.Y + (int)dyy2;
		  double dxx3 = Math.Cos(angle + Math.PI / 4.0 * 7.0) * zz;
		  double dyy3 = Math.Sin(angle + Math.PI / 4.0 * 7.0) * zz;
		  p5.X = p1.X + (int)dxx3;
		  p5.Y = p1.Y + (int)dyy3;

		  // These strokes use the class's pen rather than the pen passed to DrawLines, since
		  // DrawCross takes no pen argument.
		  g.DrawLine(pen, p1, p2);
		  g.DrawLine(pen, p1, p3);
		  g.DrawLine(pen, p1, p4);
		  g.DrawLine(pen, p1, p5);
	   }
    }
}
