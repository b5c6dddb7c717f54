/*
 * Draws a fork or join bar as a rectangle filled solid with the drawing brush over its outline.
 */
using System.Drawing;

namespace BraroBex.UI.Visibles
{
    class HorizontalForkJoinNode : TwoDimensions
    {
        public HorizontalForkJoinNode(Rectangle rectangle, Mode mode) : base(rectangle)
        {
            this.mode = mode;
        }

        private void DrawRectangle(Graphics g)
        {
            g.DrawRectangle(pen, x, y, width, height);
            // The fill comes after the outline and uses the same rectangle, so it paints over the
            // inner part of the stroke.
            g.FillRectangle(drawingBrush, x, y, width, height);
        }

        public override void DrawLocationImage(Graphics g)
        {
            DrawRectangle(g);
        }
    }
}
