/*
 * Draws a class box as a filled, outlined rectangle split by two horizontal lines.
 */
using System.Drawing;

namespace BraroBex.UI.Visibles
{
	internal class Class : TwoDimensions
	{		
		/// <summary>
		/// Absolute y coordinates of the two divider lines, not offsets from y. Both stay 0 until
		/// set.
		/// </summary>
		int firstLine, secondLine;
		
		public Class(Rectangle rectangle, Mode mode) : base(rectangle)
		{	
			this.mode = mode;
		}

		public void SetFirstLine(int firstLine)
		{
			this.firstLine = firstLine;
		}

		public void SetSecondLine(int secondLine)
		{
			this.secondLine = secondLine;
		}

		private void DrawRectangle(Graphics g)
		{
			g.FillRectangle(backgroundBrush, x, y, width, height);
			g.DrawRectangle(pen, x, y, width, height);
		}

		private void DrawMiddleLines(Graphics g)
		{
			g.DrawLine(pen, new Point(x, firstLine), new Point(x+width, firstLine));
			g.DrawLine(pen, new Point(x, secondLine), new Point(x+width, secondLine));
		}

		public override void DrawLocationImage(Graphics g)
		{
			DrawRectangle(g);
			DrawMiddleLines(g);
		}
	}
}
