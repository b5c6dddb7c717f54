/*
 * Draws an artifact node in three layers: first a filled, outlined rectangle, then a small page
 * icon with a folded corner in the top-right, then the "<<artifact>>" label centred along the top
 * edge.
 */
using System.Drawing;
using BraroBex.BraroBex;
using BraroBex.BraroBex.Diagrams;

namespace BraroBex.UI.Visibles
{
    class Artifact : TwoDimensions
    {
        public Artifact(Rectangle rectangle, Visible.Mode mode) : base(rectangle)
        {
            this.mode = mode;
        }

        private void DrawStereoType(Graphics g)
        {
            string text = "<<artifact>>";
            Rectangle area = Util.GetAlignedPosition(new Rectangle(x, y, width, height), Util.GetTextSize(text),
                                               Util.VerticalAlignment.Top, Util.HorizontalAlignment.Centre);
            g.DrawString(text, font, textBrush, area.Location);
        }
        private void DrawRectangle(Graphics g)
        {
            g.FillRectangle(backgroundBrush, new Rectangle(x, y, width, height));
            g.DrawRectangle(pen, new Rectangle(x, y, width, height));
        }

        /// <summary>
        /// The page outline leaves a 7-pixel folded corner at the top right. The fill polygon skips
        /// that corner, and separate lines draw its diagonal plus its vertical and horizontal fold
        /// edges. For a 20 by 20 icon at (165, 5), the top edge runs to (178, 5), and the fold
        /// meets the right side at (185, 12).
        /// </summary>
        private void DrawIcon(Graphics g, int x, int y, int width, int height)
        {
            Point topLeft = new Point(x, y);
            Point bottomLeft = new Point(x + width - 7, y);
            Point bottomRight = new Point(x + width - 7, y + 7);
            Point topRight = new Point(x + width, y + 7);
            Point bottomRight1 = new Point(x, y + height);
            Point topRight1 = new Point(x + width, y + height);

            g.FillPolygon(backgroundBrush, new System.Drawing.Point[] { topLeft, bottomLeft, topRight, topRight1, bottomRight1 });
            //top edge of the icon
            g.DrawLine(pen, topLeft, bottomLeft);
            g.DrawLine(pen, bottomLeft, bottomRight);
            g.DrawLine(pen, bottomLeft, topRight);
            g.DrawLine(pen, bottomRight, topRight);
            // left 
            g.DrawLine(pen, topLeft, bottomRight1);
            // right
            g.DrawLine(pen, topRight, topRight1);
            //bottom
            g.DrawLine(pen, bottomRight1, topRight1);
        }
        public override void DrawLocationImage(Graphics g)
        {
            DrawRectangle(g);
            // The icon is 20 by 20, placed 25 pixels in from the right and 5 down, which leaves a
            // 5-pixel margin. For example, a box at x = 0 with width 190 puts it from 165 to 185.
            DrawIcon(g, x + width - 25, y + 5, 20, 20);
            // The label is drawn last, so it sits above the filled background.
            DrawStereoType(g);
        }

    }
}
