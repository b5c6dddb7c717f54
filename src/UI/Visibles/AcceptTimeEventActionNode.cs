/*
 * Draws a node as an hour glass inside its bounding rectangle: two filled triangles meet at the
 * centre, outlined by the top and bottom edges and both diagonals. The drawing is done through the
 * DrawLocationImage override.
 */
using System.Drawing;

namespace BraroBex.UI.Visibles
{
    class AcceptTimeEventActionNode : TwoDimensions
    {
        public AcceptTimeEventActionNode(Rectangle rectangle, Visible.Mode mode) : base(rectangle)
        {
            this.mode = mode;
        }

        // Draw an hour glass
        private void DrawHourGlass(Graphics g)
        {
            Point p1 = new Point(x, y);
            Point p2 = new Point(x + width, y);
            Point p3 = new Point(x, y + height);
            Point p4 = new Point(x + width, y + height);
            Point centre = new Point(x + width / 2, y + height / 2);

            // The triangles are filled before any line is drawn, so the outline stays on top of
            // the fill.
            g.FillPolygon(backgroundBrush, new Point[] { p1, p2, centre });
            g.FillPolygon(backgroundBrush, new Point[] { p3, p4, centre });

            g.DrawLine(pen, p1, p2);
            g.DrawLine(pen, p3, p4);
            // The two diagonals cross at the centre point and form the waist of the glass.
            g.DrawLine(pen, p1, p4);
            g.DrawLine(pen, p2, p3);
        }

        public override void DrawLocationImage(Graphics g)
        {
            DrawHourGlass(g);
        }
    }
}
