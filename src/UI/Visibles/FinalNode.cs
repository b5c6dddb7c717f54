/*
 * Draws a final node as an outlined circle with a smaller solid disc inside it.
 */
using System.Drawing;

namespace BraroBex.UI.Visibles
{
    class FinalNode : TwoDimensions
    {
        public FinalNode(Rectangle rectangle, Mode mode) : base(rectangle)
        {
            this.mode = mode;
        }

        private void DrawCircle(Graphics g)
        {
            g.FillEllipse(backgroundBrush, x, y, width, height);
            g.DrawEllipse(pen, x, y, width, height);
            // The disc is inset 5 pixels on each side, so it is 10 smaller each way; a 30-pixel
            // node gets a 20-pixel disc.
            g.FillEllipse(drawingBrush, x + 5, y + 5, width - 10, height - 10);
        }

        public override void DrawLocationImage(Graphics g)
        {
            DrawCircle(g);
        }
    }
}
