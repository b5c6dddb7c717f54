/*
 * Draws a part as a rectangle: its area is filled with the background brush, then its outline is
 * drawn with the pen.
 */
using System.Drawing;

namespace BraroBex.UI.Visibles
{
    class Part : TwoDimensions
    {
        public Part(Rectangle rectangle, Mode mode) : base(rectangle) { this.mode = mode; }
        private void DrawRectangle(Graphics g)
        {
            // The fill comes first so the outline drawn next stays visible on top of it.
            g.FillRectangle(backgroundBrush, new Rectangle(this.x, this.y, this.width, this.height));
            g.DrawRectangle(pen, new Rectangle(this.x, this.y, this.width, this.height));
        }

        public override void DrawLocationImage(Graphics g)
        {
            DrawRectangle(g);
        }
    }
}
