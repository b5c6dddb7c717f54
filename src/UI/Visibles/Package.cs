/*
 * Draws a package shape: a fixed 70 by 10 tab at the top-left corner and, directly below it, a
 * body filling the rest of the bounds, each filled with the background brush and then outlined.
 */
using System.Drawing;

namespace BraroBex.UI.Visibles
{
    class Package : TwoDimensions
    {

        public Package(Rectangle rectangle, Mode mode)
            : base(rectangle)
        {
            this.mode = mode;
        }

        private void DrawHead(Graphics g)
        {
            g.FillRectangle(backgroundBrush, new Rectangle(x, y, 70, 10));
            g.DrawRectangle(pen, new Rectangle(x, y, 70, 10));
            
        }

        private void DrawRectangle(Graphics g)
        {
            g.FillRectangle(backgroundBrush, new Rectangle(x, y + 10, width, height - 10));
            g.DrawRectangle(pen, new Rectangle(x, y + 10, width, height - 10));
        }

        public override void DrawLocationImage(Graphics g)
        {
            DrawHead(g);
            DrawRectangle(g);
        }
    }
}
