/*
 * Draws a call action node by filling its rectangle with the background brush and then drawing a
 * rounded outline through Utils.DrawRoundRectangle, in that order so the outline is not painted
 * over.
 */
using System.Drawing;
using BraroBex.Extenral.DrawingLibrary;

namespace BraroBex.UI.Visibles
{
    class CallActionNode : TwoDimensions
    {
        public CallActionNode(Rectangle rectangle, Visible.Mode mode)
            :base(rectangle)
        {
            this.mode = mode;
        }

        private void DrawRectangle(Graphics g)
        {
            g.FillRectangle(backgroundBrush, x, y, width, height);
            Utils.DrawRoundRectangle(g,pen, x, y, width, height, 5);
        }

        public override void DrawLocationImage(Graphics g)
        {
            DrawRectangle(g);
        }
    }
}
