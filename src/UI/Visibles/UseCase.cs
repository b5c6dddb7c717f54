/*
 * Draws a use case as an ellipse inscribed in its rectangle, filled with the background brush and
 * then outlined.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BraroBex.UI.Visibles
{
    internal class UseCase : TwoDimensions
    {
        public UseCase(Rectangle rectangle, Visible.Mode mode)
            : base(rectangle)
        {
            this.mode = mode;
        }

        private void DrawCircle(Graphics g)
        {
            // The fill comes before the outline so that the outline is not painted over by the
            // fill.
            g.FillEllipse(Visible.backgroundBrush, new Rectangle(x, y, width, height));
            g.DrawEllipse(Visible.pen, x, y, width, height);
        }

        public override void DrawLocationImage(Graphics g)
        {
            DrawCircle(g);
        }
    }
}
