/*
 * Draws a filled, outlined circle inset 5 pixels from each side of its bounding box.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BraroBex.UI.Visibles
{
    internal class Lollipop : TwoDimensions
    {
        public Lollipop(Rectangle rectangle, Mode mode):base(rectangle)
        {
            this.mode = mode;
        }

        /// <summary>
        /// Draw the circle
        /// </summary>
        /// <param name="g">Graphics</param>
        private void DrawCircle(Graphics g)
        {
            // The ellipse spans width-10 by height-10, so a 40 by 40 box gives a 30 by 30 circle
            // at (x+5, y+5).
            g.FillEllipse(backgroundBrush, x + 5, y + 5, width - 10, height - 10);
            g.DrawEllipse(pen, x + 5, y + 5, width - 10, height - 10);
        }

        public override void DrawLocationImage(Graphics g)
        {
            DrawCircle(g);
        }
    }
}
