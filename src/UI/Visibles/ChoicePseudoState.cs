/*
 * Draws a choice pseudo-state as a diamond whose corners are the midpoints of its bounding
 * rectangle's sides, filled with the background brush and then outlined.
 */
using System.Drawing;

namespace BraroBex.UI.Visibles
{
    class ChoicePseudoState : TwoDimensions
    {
        public ChoicePseudoState(Rectangle rectangle, Mode mode) : base(rectangle)
        {
            this.mode = mode;
        }

        private void DrawDiamond(Graphics g)
        {
            // For a 20 by 20 box at (0,0) the corners are (10,0), (20,10), (10,20) and (0,10).
            Point A = new Point(x + width / 2, y);
            Point B = new Point(x + width, y + height / 2);
            Point C = new Point(x + width / 2, y + height);
            Point D = new Point(x, y + height / 2);

            g.FillPolygon(backgroundBrush, new Point[] { A, B, C, D });
            g.DrawPolygon(pen, new Point[] { A, B, C, D });
        }

        public override void DrawLocationImage(Graphics g)
        {
            DrawDiamond(g);
        }
    }
}
