/*
 * Draws a filled, outlined box at the element's position and size.
 */
using System.Drawing;
using System.Windows.Forms;


namespace BraroBex.UI.Visibles
{
    class CommunicationLifeline: TwoDimensions
    {
        public CommunicationLifeline(Rectangle rectangle, Mode mode)
            : base(rectangle)
        {
            this.mode = mode;
        }

        private void DrawRectangle(Graphics g)
        {
            // The fill comes before the outline so the background does not paint over the border.
            g.FillRectangle(backgroundBrush, new Rectangle(x, y, width, height));
            g.DrawRectangle(pen, new Rectangle(x, y, width, height));
        }		

        public override void DrawLocationImage(Graphics g)
        {
            DrawRectangle(g);
        }
    }
}
