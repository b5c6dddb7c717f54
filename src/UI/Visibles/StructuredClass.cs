/*
 * Draws a box filling the bounds with one horizontal divider across its full width,
 * firstLineHeight pixels below the top, separating the first row from the rest.
 */
using System.Drawing;

namespace BraroBex.UI.Visibles
{
    class StructuredClass : TwoDimensions
    {

        private int firstLineHeight;


        public StructuredClass(Rectangle rectangle, Mode mode, int firstLineHeight)
            : base(rectangle)
        {
            this.mode = mode;
            this.firstLineHeight = firstLineHeight;
        }

        private void DrawRectangle(Graphics g)
        {
            g.FillRectangle(backgroundBrush, new Rectangle(x, y, width, height));
            g.DrawRectangle(pen, new Rectangle(x, y, width, height));
        }

        private void DrawLine(Graphics g)
        {
            Point point1 = new Point(x, y + firstLineHeight);
            Point point2 = new Point(x + width, y + firstLineHeight);
            g.DrawLine(pen, point1, point2);
        }

        public override void DrawLocationImage(Graphics g)
        {
            // The rectangle is filled before the divider is drawn, so the fill does not hide the
            // line.
            DrawRectangle(g);
            DrawLine(g);
        }
    }
}
