/*
 * Draws a frame with a header label: a plain outer rectangle plus a header box whose lower-right
 * corner is cut off at 45 degrees.
 */
using System.Drawing;
using System.Windows.Forms;


namespace BraroBex.UI.Visibles
{
    class CombinedFragment : TwoDimensions
    {
        private Rectangle headerRectangle;

        public CombinedFragment(Rectangle rectangle, Mode mode) : base(rectangle)
        {
            this.mode = mode;
        }

        public void SetHeaderRectangle(Rectangle rectangle)
        {
            headerRectangle = new Rectangle(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
        }

        private void DrawRectangle(Graphics g)
        {
            // Width and height shrink by one because DrawRectangle covers width plus one pixels,
            // which keeps the outline inside the bounds.
            g.DrawRectangle(pen, new Rectangle(x, y, width-1, height-1));
        }

        private void DrawHeaderRectangle(Graphics g)
        {
            int x = headerRectangle.X;
            int y = headerRectangle.Y;
            int width = headerRectangle.Width;
            int height = headerRectangle.Height;

            // Only the bottom, right and corner edges are drawn; e.g. a 50x15 header at (10,20)
            // gets (10,35)-(50,35), (60,20)-(60,25) and the diagonal (50,35)-(60,25).
            g.DrawLine(pen, new Point(x, y+height), new Point(x+width-10, y+height));
            g.DrawLine(pen, new Point(x+width, y), new Point(x+width, y+height-10));
            g.DrawLine(pen, new Point(x+width-10, y+height), new Point(x+width, y+height-10));
        }		

        public override void DrawLocationImage(Graphics g)
        {
            DrawRectangle(g);
            DrawHeaderRectangle(g);
        }
    }
}
