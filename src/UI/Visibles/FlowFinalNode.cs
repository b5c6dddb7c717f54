/*
 * Draws a flow final node as a circle with an X across it. The circle is filled with the
 * background brush and outlined first, and then the cross goes on top so the fill does not cover
 * it.
 */
using BraroBex.BraroBex.Diagrams;
using BraroBex.Extenral.DrawingLibrary;
using System.Drawing;

namespace BraroBex.UI.Visibles
{
    class FlowFinalNode : TwoDimensions
    {
        public FlowFinalNode(Rectangle rectangle, Mode mode) : base(rectangle)
        {
            this.mode = mode;

        }

        private void DrawCross(Graphics g)
        {
            Point c = new Point(x + width / 2, y + height / 2);
            // Asks Utils.GetPointFromDistance for a point width/2 from the centre toward each
            // corner. These become the ends of the two diagonal strokes.
            Point a = Utils.GetPointFromDistance(c, new Point(x+ width, y), width / 2);
            Point b = Utils.GetPointFromDistance(c, new Point(x + width, y + height), width / 2);
            Point d = Utils.GetPointFromDistance(c, new Point(x, y + height), width / 2);
            Point e = Utils.GetPointFromDistance(c, new Point(x, y), width / 2);

            // e to b and d to a are the two diagonals, top-left to bottom-right and bottom-left to
            // top-right.
            g.DrawLine(pen, e, b);
            g.DrawLine(pen, d, a);
        }
        private void DrawCircle(Graphics g)
        {
            g.FillEllipse(backgroundBrush, x, y, width, height);
            g.DrawEllipse(pen, x, y, width, height);
        }

        public override void DrawLocationImage(Graphics g)
        {
            DrawCircle(g);
            DrawCross(g);
        }



    }
}
