/*
 * Two-dimensional visible built from a rectangle. The constructor records the mode, and
 * DrawLocationImage hands its painting to DrawCircle.
 */
using BraroBex.BraroBex.Diagrams;
using BraroBex.Extenral.DrawingLibrary;
using System.Drawing;

namespace BraroBex.UI.Visibles
{
    class RequiredLollipop : TwoDimensions
    {
        public RequiredLollipop(Rectangle rectangle, Mode mode) : base(rectangle)
        {
            this.mode = mode;

        }

        private void DrawCircle(Graphics g)
        {
        }

        public override void DrawLocationImage(Graphics g)
        {
            DrawCircle(g);
        }



    }
}
