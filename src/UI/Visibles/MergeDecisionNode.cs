/*
 * Draws a merge or decision node as a diamond inside its bounding rectangle. The corners sit at
 * the midpoints of the top, right, bottom and left edges; the shape is filled with the background
 * brush and then outlined with the pen.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BraroBex.UI.Visibles
{
    class MergeDecisionNode : TwoDimensions
    {
        public MergeDecisionNode(Rectangle rectangle, Mode mode) : base(rectangle)
        {
            this.mode = mode;
        }

        private void DrawRectangle(Graphics g)
        {
            // With x=0, y=0, width=20, height=10: A=(10,0), B=(20,5), C=(10,10), D=(0,5). Integer
            // division truncates odd sizes.
            Point A = new Point(x+width/2, y);
            Point B = new Point(x + width, y + height / 2);
            Point C = new Point(x+width/2, y + height);
            Point D = new Point(x, y + height / 2);

            g.FillPolygon(backgroundBrush, new Point[] { A, B, C, D });
            g.DrawLine(pen, A, B);
            g.DrawLine(pen, B, C);
            g.DrawLine(pen, C, D);
            g.DrawLine(pen, D, A);
        }	

        public override void DrawLocationImage(Graphics g)
        {
            DrawRectangle(g);
        }	
    }
}
