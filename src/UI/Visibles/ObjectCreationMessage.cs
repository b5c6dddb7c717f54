/*
 * Draws a message as a polyline through its visible points, with an open two-stroke arrowhead at
 * the last point. The arrowhead's angle comes only from the final segment, and the arrowhead is
 * drawn before the segments.
 */
using BraroBex.BraroBex;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace BraroBex.UI.Visibles {
    class ObjectCreationMessage : OneDimension {
	   public ObjectCreationMessage(List<VisiblePoint> visiblePoints, Mode mode) : base(visiblePoints, mode) {
	   }

	   public override void DrawLines(Graphics g, Pen pen) {
		  if (visiblePoints.Count < 2) {
			 return;
		  }
		  int hh = visiblePoints.Count;
		  DrawArrowHead(g, pen, visiblePoints[hh - 2].GetPoint(), visiblePoints[hh - 1].GetPoint());
		  int i = 0;
		  // The loop leaves i at Count-2, so the call after it draws the final segment. With two
		  // points the loop is skipped.
		  for (i = 0; i < visiblePoints.Count - 2; i++) {
			 DrawLine(g, pen, visiblePoints[i].GetPoint(), visiblePoints[i + 1].GetPoint());
		  }
		  DrawLine(g, pen, visiblePoints[i].GetPoint(), visiblePoints[i + 1].GetPoint());
	   }

	   private void DrawArrowHead(Graphics g, Pen pen, Point startPoint, Point endPoint) {
		  // 곡선의 길이4
		  double zz = 20;

		  // startPoint 와 endPoint 사이의 각도
		  double ddd = Math.Atan2(startPoint.Y - endPoint.Y, startPoint.X - endPoint.X);

		  // larrow 의 첫번째 ꮌ을 구하기 위해작업,		  
		  double xx1 = Math.Cos(ddd);
		  // larrow 의 두번째 ꮌ을 구하기 위해작업	      
		  double yy1 = Math.Sin(ddd);

		  // Point.IsEmpty is true only at (0,0), so a final segment touching the origin gets no
		  // arrowhead.
		  if (startPoint.IsEmpty || endPoint.IsEmpty) {
			 return;
		  }
		  // 열림 larrow line의 첫번째 ꮌ 구하기
		  int a = startPoint.X + (int)(-zz * xx1 - (zz / 2.0) * yy1);
		  int b = startPoint.Y + (int)(-zz * yy1 + (zz / 2.0) * xx1);
		  Point P1 = new Point(a, b);

		  int c = startPoint.X + (int)(-zz * xx1 + (zz / 2.0) * yy1);
		  int d = startPoint.Y - (int)((zz / 2.0) * xx1 + zz * yy1);
		  Point P2 = new Point(c, d);

		  // P3 and P4 lie 20 pixels back from endPoint along the segment and 10 pixels to either
		  // side. For start (0,10) and end (100,10) the angle is pi, which gives P3 (80,0) and P4
		  // (80,20).
		  int e = endPoint.X + (int)(zz * xx1 - (zz / 2.0) * yy1);
		  int f = endPoint.Y + (int)(zz * yy1 + (zz / 2.0) * xx1);
		  Point P3 = new Point(e, f);

		  int ee = endPoint.X + (int)(zz * xx1 + (zz / 2.0) * yy1);
		  int ff = endPoint.Y - (int)((zz / 2.0) * xx1 - zz * yy1);
		  Point P4 = new Point(ee, ff);

		  Point[] points = new Point[3];
		  points[0] = P3;
		  points[1] = P4;
		  points[2] = endPoint;

		  g.DrawLine(pen, endPoint, P4);
		  g.DrawLine(pen, endPoint, P3);
	   }
    }
}
