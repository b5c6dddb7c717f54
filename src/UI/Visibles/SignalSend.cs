/*
 * Draws a send-signal node as a pentagon: a rectangle on the left, with a pointed tip centred on
 * the right edge. The shape is filled first and then outlined edge by edge.
 */
using System;
using System.Drawing;
using BraroBex.BraroBex.Diagrams;
namespace BraroBex.UI.Visibles
{
    class SignalSend : TwoDimensions
    {
        public SignalSend(Rectangle rectangle, Visible.Mode mode) : base(rectangle)
        {
            this.mode = mode;
        }

        private void DrawRectangle(Graphics g)
        {
            // The tip depth is half the height times tan 30 degrees, with half the height found by
            // integer division. For height 60 this is 30 * 0.577 = 17, so a box at x = 0 with
            // width 100 has its body end at 83 and its tip at (100, 30).
            int arrowLineLength = (int) (height / 2 * Math.Tan(30 * Math.PI / 180));
            // Clamping to the width keeps the tip inside the box; when width is no more than the
            // depth, the body shrinks to nothing and a triangle remains.
            arrowLineLength = Math.Min(arrowLineLength, width);
            Point topLeft = new Point(x + width - arrowLineLength, y);
            Point bottomLeft = new Point(x + width - arrowLineLength, y + height);
            Point bottomRight = new Point(x, y + height);
            Point topRight = new Point(x, y);
            Point arrow = new Point(x + width, y + height / 2);            

            // The points run around the outline in order, so the fill is a simple pentagon, and
            // the five lines then trace its border.
            g.FillPolygon(backgroundBrush, new Point[] { topLeft, topRight, bottomRight, bottomLeft, arrow });
            g.DrawLine(pen, topLeft, topRight); //top
            g.DrawLine(pen, topRight, bottomRight); // left
            g.DrawLine(pen, bottomRight, bottomLeft); //bottom
            g.DrawLine(pen, bottomLeft, arrow); 
            g.DrawLine(pen, topLeft, arrow); 
        }
        public override void DrawLocationImage(Graphics g)
        {
            DrawRectangle(g); 
        }

    }
}
