/*
 * Draws a found or lost marker as a filled ellipse inside its bounding rectangle with the
 * inherited drawing brush.
 */
using System.Drawing;

namespace BraroBex.UI.Visibles
{
    class FoundLost : TwoDimensions
    {
        /// <summary>
        /// The base receives only the rectangle; the mode is stored here after the base constructor
        /// runs.
        /// </summary>
        public FoundLost(Rectangle rectangle, Mode mode) : base(rectangle) { this.mode = mode; }
        private void DrawCircle(Graphics g)
        {
            g.FillEllipse(drawingBrush, x, y, width, height);
        }

        public override void DrawLocationImage(Graphics g)
        {
            DrawCircle(g);
        }
    }
}
