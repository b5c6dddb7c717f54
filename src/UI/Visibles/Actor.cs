/*
 * Draws an actor as a stick figure inside its rectangle. The height left after reserving one font
 * line is split into three equal bands for the head, the arms and body, and the legs.
 */
using BraroBex.BraroBex.Diagrams;
using System.Drawing;

namespace BraroBex.UI.Visibles
{
    class Actor : TwoDimensions
    {
        public Actor(Rectangle rectangle, Mode mode) : base(rectangle)
        {
            this.mode = mode;
        }

        private void DrawMatchMan(Graphics g)
        {
            int fontHeight = font.Height;
            // The bottom font-height strip is kept free of the figure. For example, height 90 and
            // font height 15 leave 75, so each band is 25 tall.
            int height1 = height - fontHeight;
            // The head band is the middle third of the width; the arm and leg bands span the full
            // width.
            Rectangle headRectangle = new Rectangle(x + width / 3, y, width / 3, height1 / 3);
            Rectangle rightHandRectangle = new Rectangle(x, y + height1 / 3, width, height1 / 3);
            Rectangle rightLegRectangle = new Rectangle(x, y + height1 / 3 * 2, width, height1 / 3);
            Point pointRH1 = new Point(rightHandRectangle.X, rightHandRectangle.Y + rightHandRectangle.Height / 2);
            Point pointRH2 = new Point(rightHandRectangle.X + rightHandRectangle.Width, rightHandRectangle.Y + rightHandRectangle.Height / 2);
            Point pointH1 = new Point(rightHandRectangle.X + rightHandRectangle.Width / 2, rightHandRectangle.Y);
            Point pointH2 = new Point(rightHandRectangle.X + rightHandRectangle.Width / 2, rightHandRectangle.Y + rightHandRectangle.Height);
            Point pointRL1 = new Point(rightLegRectangle.X + rightLegRectangle.Width / 2, rightLegRectangle.Y);
            Point pointRL2 = new Point(rightLegRectangle.Left, rightLegRectangle.Bottom);
            Point pointLL1 = new Point(rightLegRectangle.X + rightLegRectangle.Width / 2, rightLegRectangle.Y);
            Point pointLL2 = new Point(rightLegRectangle.Right, rightLegRectangle.Bottom);

            Point calcPoint = pointLL1;
            // A white 12 by 12 square is painted centred on the hip point, where both legs start,
            // before the figure is drawn.
            g.FillRectangle(Brushes.White, calcPoint.X - 6, calcPoint.Y - 6, 12, 12);

            // The head circle's radius comes from the band height, not its width. With a 25-tall
            // band, r is 12 and the circle is centred in the head rectangle, so it can be wider
            // than width/3.
            int r = headRectangle.Height / 2;
            int xx = headRectangle.X + headRectangle.Width / 2;
            int yy = headRectangle.Y + headRectangle.Height / 2;
            Point pointC = new Point(xx - r, yy - r);
            g.FillEllipse(backgroundBrush, pointC.X, pointC.Y, r * 2, r * 2);
            g.DrawEllipse(pen, pointC.X, pointC.Y, r * 2, r * 2);

            g.DrawLine(pen, pointRH1, pointRH2);
            g.DrawLine(pen, pointH1, pointH2);
            g.DrawLine(pen, pointRL1, pointRL2);
            g.DrawLine(pen, pointLL1, pointLL2);
        }

        public override void DrawLocationImage(Graphics g)
        {
            DrawMatchMan(g);
        }

    }
}
