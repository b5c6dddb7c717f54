/*
 * Draws a component box in three layers: a filled, outlined rectangle, then a small component icon
 * in its top-right corner, then a <<component>> label centred along its top edge. The order
 * matters because each later part is painted over the filled body.
 */
using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex;

namespace BraroBex.UI.Visibles
{
    internal class Component : TwoDimensions
    {
        public Component(Rectangle rectangle, Mode mode):base(rectangle)
        {
            this.mode = mode;
        }

        /// <summary>
        /// Draw the stereotype
        /// </summary>
        /// <param name="g">Graphics</param>
        private void DrawStereoType(Graphics g)
        {
            string stereoType = "<<component>>";

            Rectangle alignedPosition = Util.GetAlignedPosition(new Rectangle(x, y, width, height), Util.GetTextSize(stereoType), Util.VerticalAlignment.Top, Util.HorizontalAlignment.Centre);

            g.DrawString(stereoType, font, textBrush, alignedPosition.Location);
        }


        private void DrawIcon(Graphics g, int x, int y, int width, int height)
        {
            // The icon body is shifted 5 right of x, so the two tabs, which start at x and are 10
            // wide, stick out past its left edge.
            g.DrawRectangle(pen, x + 5, y, width - 5, height);

            // The tabs are filled with the background first so the body's left edge doesn't show
            // through them, and only then outlined.
            g.FillRectangle(backgroundBrush, x, y + 3, 10, 5);
            g.FillRectangle(backgroundBrush, x, y + height - 8, 10, 5);

            g.DrawRectangle(pen, x, y + 3, 10, 5);
            g.DrawRectangle(pen, x, y + height - 8, 10, 5);
        }

        /// <summary>
        /// Draw the rectangle
        /// </summary>
        /// <param name="g">Graphics</param>
        private void DrawRectangle(Graphics g)
        {
            g.FillRectangle(backgroundBrush, new Rectangle(x, y, width, height));
            g.DrawRectangle(pen, new Rectangle(x, y, width, height));
        }

        public override void DrawLocationImage(Graphics g)
        {
            DrawRectangle(g);

            // The icon is 20 by 20 and inset 5 from the box's top and right edges.
            DrawIcon(g, x + width - 25, y + 5, 20, 20);

            DrawStereoType(g);
        }
    }
}
