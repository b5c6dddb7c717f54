/*
 * Draws an interaction occurrence frame as a filled, outlined rectangle, then a header outline
 * with a cut corner, then the label "sd ref" at the top-left. The header uses its own rectangle
 * stored by SetHeaderRectangle, not the node bounds. If that method is never called, the header is
 * drawn from a zero rectangle at the origin.
 */
using System;
using System.Drawing;
using BraroBex.Extenral.DrawingLibrary;
namespace BraroBex.UI.Visibles
{
    class InteractionOccurrence : TwoDimensions
    {
        private Rectangle headerRectangle;
        public InteractionOccurrence(Rectangle rectangle, Visible.Mode mode)
            :base(rectangle)
        {
            this.mode = mode;
        }

        private void DrawSd(Graphics g)
        {
            String text = "sd ref";
            Size textSize = global::BraroBex.BraroBex.Util.GetTextSize(text);
            // The label is aligned to the top-left of the node bounds, not of the header
            // rectangle.
            Rectangle alignedPostion = global::BraroBex.BraroBex.Util.GetAlignedPosition(new Rectangle(x, y, width, height),
                textSize, global::BraroBex.BraroBex.Util.VerticalAlignment.Top, global::BraroBex.BraroBex.Util.HorizontalAlignment.Left);

            g.DrawString(text, font, textBrush, alignedPostion.Location);
        }

        public void SetHeaderRectangle(Rectangle rectangle)
        {
            this.headerRectangle = new Rectangle(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
        }

        private void DrawHeaderRectangle(Graphics g)
        {
            int x = headerRectangle.X;
            int y = headerRectangle.Y;
            int width = headerRectangle.Width;
            int height = headerRectangle.Height;

            // With a header of (0, 0, 40, 20), the bottom edge runs from (0, 20) to (30, 20), the
            // right edge from (40, 0) to (40, 10), and the diagonal from (30, 20) to (40, 10) cuts
            // a 10-pixel corner.
            g.DrawLine(pen, new Point(x, y + height), new Point(x + width - 10, y + height));
            g.DrawLine(pen, new Point(x + width, y), new Point(x + width, y + height - 10));
            g.DrawLine(pen, new Point(x + width - 10, y + height), new Point(x + width, y + height - 10));
        }

        private void DrawRectangle(Graphics g)
        {
            g.FillRectangle(backgroundBrush, new Rectangle(x, y, width, height));
            g.DrawRectangle(pen, new Rectangle(x, y, width, height));
        }

        public override void DrawLocationImage(Graphics g)
        {
            // The fill goes first so the header lines and the label are painted on top of it.
            DrawRectangle(g);
            DrawHeaderRectangle(g);
            DrawSd(g);
        }
    }
}
