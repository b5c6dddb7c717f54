/*
 * Draws an ellipse inside the inherited bounds, filling it with the background brush and then
 * outlining it with the pen so the fill does not cover the border.
 */
using System.Drawing;

namespace BraroBex.UI.Visibles
{
    class EntryPseudoState : TwoDimensions
    {
        public EntryPseudoState(Rectangle rectangle, Mode mode)
            : base(rectangle)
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
