/*
 * Draws a location as an X across its rectangle.
 */
using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;

namespace BraroBex.UI.Visibles
{
    internal class TerminatePseudoState : TwoDimensions
    {
        /// <summary>
        /// The rectangle goes to the base constructor; only mode is set here.
        /// </summary>
        public TerminatePseudoState(Rectangle rectangle, Mode mode): base(rectangle)
        {
            this.mode = mode;
        }

        // Draw an X
        private void DrawCross(Graphics g)
        {
            // Corners come from the inherited x, y, width and height. One line runs top-left to
            // bottom-right, the other bottom-left to top-right.
            Point p1 = new Point(x + width, y);
            Point p2 = new Point(x+width, y+height);
            
            Point p3 = new Point(x, y+height);
            Point p4 = new Point(x, y);

            g.DrawLine(pen, p4, p2);
            g.DrawLine(pen, p3, p1);
        }

        public override void DrawLocationImage(Graphics g)
        {
            DrawCross(g);
        }
    }
}
