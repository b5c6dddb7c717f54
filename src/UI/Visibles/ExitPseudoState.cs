/*
 * Draws an exit pseudo-state as a filled, outlined circle with an X across it. The circle is drawn
 * first so the cross lies on top.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using BraroBex.Extenral.DrawingLibrary;

namespace BraroBex.UI.Visibles
{
    class ExitPseudoState : TwoDimensions
    {
        public ExitPseudoState(Rectangle rectangle, Visible.Mode mode)
            : base(rectangle)
        {
            this.mode = mode;
        }
        private void DrawCross( Graphics g)
        {

            // Each end of the cross is computed from the centre toward one corner of the bounding
            // box, at distance width / 2.
            Point centrePoint = new Point(x + width / 2, y + height / 2);

            Point draggingPoint;

            Point point3 = Utils.GetPointFromDistance(centrePoint, new Point(x + width, y), width / 2);
            Point point1 = Utils.GetPointFromDistance(centrePoint, new Point(x + width, y + height), width / 2);

            draggingPoint = Utils.GetPointFromDistance(centrePoint, new Point(x, y + height), width / 2);
            Point point2 = Utils.GetPointFromDistance(centrePoint, new Point(x, y), width / 2);

            // One line joins the top-left and bottom-right points, and the other joins the
            // bottom-left and top-right points.
            g.DrawLine(pen, point2, point1);
            g.DrawLine(pen, draggingPoint, point3);

        }
        private void DrawCircle(Graphics g)
        {
            g.FillEllipse(backgroundBrush, x, y, width, height);
            g.DrawEllipse(pen, x, y, width, height);
        }
        public override void DrawLocationImage(Graphics g)
        {
            // Fill and outline come before the cross, so the fill does not cover it.
            DrawCircle(g);
            DrawCross(g);
        }
    }
}
