/*
 * Draws a class as a single filled, outlined rectangle with no compartment lines.
 */
using System.Drawing;

namespace BraroBex.UI.Visibles
{
	internal class NameOnlyClass : TwoDimensions
	{		
		public NameOnlyClass(Rectangle rectangle, Mode mode)
			: base(rectangle)
		{
			this.mode = mode;
		}

		private void DrawRectangle(Graphics g)
		{
			g.FillRectangle(backgroundBrush, new Rectangle(x, y, width, height));
			g.DrawRectangle(pen, new Rectangle(x, y, width, height));
		}

		public override void DrawLocationImage(Graphics g)
		{
			DrawRectangle(g);
		}
	}
}
