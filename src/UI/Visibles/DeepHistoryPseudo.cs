/*
 * Draws a deep history pseudo-state as a filled and outlined circle fitted to its rectangle, with
 * the label H* centred inside.
 */
using System.Drawing;

namespace BraroBex.UI.Visibles
{
    class DeepHistoryPseudo : TwoDimensions
    {
        public DeepHistoryPseudo(Rectangle rectangle, Mode mode) : base(rectangle)
        {
            this.mode = mode;
        }

        private void DrawCircle(Graphics g)
        {
            g.FillEllipse(backgroundBrush, x, y, width, height);
            g.DrawEllipse(pen, x, y, width, height);

            // Centring on both axes within the ellipse's own rectangle keeps the label in the
            // middle of the circle at any size.
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            g.DrawString("H*", font, textBrush, new RectangleF(x, y, width, height), format);
        }

        public override void DrawLocationImage(Graphics g)
        {
            DrawCircle(g);
        }
    }
}
