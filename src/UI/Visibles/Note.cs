/*
 * Draws a note: a rectangle whose top-right corner is folded over by 10 pixels.
 */
using System.Drawing;

namespace BraroBex.UI.Visibles
{
	class Note: TwoDimensions
	{
		public Note(Rectangle rectangle, Mode mode): base(rectangle)
		{
			this.mode = mode;
		}
		
		private void DrawNote(Graphics g)
		{
			Point p0 = new Point(x, y);
			Point p1 = new Point(x+width-10, y);
			Point p2 = new Point(x+width-10, y+10);
			Point p3 = new Point(x+width, y+10);
			Point p4 = new Point(x, y+height);
			Point p5 = new Point(x+width, y+height);
			// The fill polygon skips p2, so the corner is cut diagonally. The lines through p2
			// then draw the fold triangle.
			g.FillPolygon(backgroundBrush, new Point[]{p0,p1,p3,p5,p4});
			g.DrawLine(pen, p0, p1);
			g.DrawLine(pen, p1, p2);
			g.DrawLine(pen, p1, p3);
			g.DrawLine(pen, p2, p3);
			g.DrawLine(pen, p0, p4);
			g.DrawLine(pen, p3, p5);
			g.DrawLine(pen, p4, p5);
		}

		public override void DrawLocationImage(Graphics g)
		{
			DrawNote(g);
		}
		
	}
}
