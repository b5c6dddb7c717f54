/*
 * Draws a three-dimensional node box with an "execution environment" stereotype label centred at
 * the top of its front face.
 */
using System.Drawing;

namespace BraroBex.UI.Visibles
{
	class ExecutionEnvironmentNode:TwoDimensions
	{
		public ExecutionEnvironmentNode(Rectangle rectangle, Mode mode): base(rectangle)
		{
			this.mode = mode;
		}
		
		private void DrawStereoType(Graphics g)
		{
			string stereoType = "<<execution environment>>";
			Rectangle realLocation = BraroBex.Util.GetAlignedPosition(new Rectangle(x, y + 5, 
			    width - 5, height - 5), 
			    BraroBex.Util.GetTextSize(stereoType), 
			    BraroBex.Util.VerticalAlignment.Top, 
			    BraroBex.Util.HorizontalAlignment.Centre);

			g.DrawString(stereoType, font, textBrush, (PointF)realLocation.Location);
		}

		/// <summary>
		/// The front face is the rectangle at (x, y+5) sized width-5 by height-5, and the back is
		/// shifted 5 right and 5 up, joined by three edges. With x=0, y=0, width 100 and height 50,
		/// the front spans (0,5) to (95,50) and the back's top-right corner is (100,0).
		/// </summary>
		private void DrawNodeBox(Graphics g)
		{
			Point p0 = new Point(x, y + 5);
			Point p1 = new Point(x + width - 5, y + 5);
			Point p2 = new Point(x + width - 5, y + height);
			Point p3 = new Point(x, y + height);
			Point p4 = new Point(x + 5, y);
			Point p5 = new Point(x + width, y);
			Point p6 = new Point(x + width, y + height - 5);
			g.FillPolygon(backgroundBrush, new Point[]{p0,p4,p5,p6,p2,p3});

			g.DrawLine(pen, p0, p4);
			g.DrawLine(pen, p1, p5);
			g.DrawLine(pen, p2, p6);			
			g.DrawLine(pen, p4, p5);
			g.DrawLine(pen, p5, p6);

			g.DrawRectangle(pen, new Rectangle(p0, new Size(width - 5, height - 5)));
		}
		
		public override void DrawLocationImage(Graphics g)
		{
			// The box is drawn first so the label sits over its fill.
			DrawNodeBox(g);
			DrawStereoType(g);
		}
	}
}
