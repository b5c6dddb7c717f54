/*
 * Draws a provided-interface lollipop as a circle filling the node's rectangle: it first fills the
 * circle with the background brush, then outlines it with the pen.
 */
using System.Drawing;
using BraroBex.BraroBex;

namespace BraroBex.UI.Visibles
{
    class ProvidedLollipop : TwoDimensions
    {
        public ProvidedLollipop(Rectangle rectangle, Visible.Mode mode) : base(rectangle)
        {
            this.mode = mode;
        }

        private void DrawCircle(Graphics g)
        {
            g.FillEllipse(backgroundBrush, x, y, width, height);
            g.DrawEllipse(pen, x, y, width, height);
        }
        public override void DrawLocationImage(Graphics g)
        {
            DrawCircle(g);
        }

    }
}
