using System.Drawing;

namespace BraroBex.UI.Visibles
{
    /// <summary>
    /// Draws a device node as a box with a 5-pixel raised look and the text
    /// "&lt;&lt;device&gt;&gt;" centred at the top. The box is drawn first so the text ends up on
    /// top of the fill.
    /// </summary>
    class DeviceNode : TwoDimensions
    {
        public DeviceNode(Rectangle rectangle, Visible.Mode mode):
            base(rectangle)
        {
            this.mode = mode;
        }
        
        private void DrawStereoType(Graphics g)
        {
            string text = "<<device>>";
            // The text is aligned within the front face, which starts 5 lower and is 5 smaller
            // each way, so it sits below the raised edge.
            Rectangle textRect = global::BraroBex.BraroBex.Util.GetAlignedPosition(new Rectangle(x, y + 5, width - 5, height - 5),
                global::BraroBex.BraroBex.Util.GetTextSize(text),
                global::BraroBex.BraroBex.Util.VerticalAlignment.Top,
                global::BraroBex.BraroBex.Util.HorizontalAlignment.Centre);
            g.DrawString(text, font, textBrush, textRect.Location);
        }
        private void DrawNodeBox(Graphics g)
        {
            // The front face spans x to x + width − 5 and y + 5 to y + height. The back outline is
            // the same shape shifted 5 right and 5 up.
            Point topLeftPoint01 = new Point(x, y + 5);
            Point topRightPoint01 = new Point(x + width - 5, y + 5);
            Point bottomRightPoint01 = new Point(x + width - 5, y + height);
            Point bottomLeftPoint01 = new Point(x, y + height);
            Point topLeftPoint02 = new Point(x + 5, y);
            Point topRightPoint02 = new Point(x + width, y);
            Point bottomRightPoint02 = new Point(x + width, y + height -5);

            // The six points trace the outer outline, so the fill covers the front face and the
            // visible back strips in one polygon.
            g.FillPolygon(backgroundBrush, new Point[] { topLeftPoint01, topLeftPoint02, topRightPoint02, bottomRightPoint02,
            bottomRightPoint01,bottomLeftPoint01
            });

            // Three short diagonals join front corners to back corners. Two lines draw the back's
            // top and right edges.
            g.DrawLine(pen, topLeftPoint01, topLeftPoint02);
            g.DrawLine(pen, topRightPoint01, topRightPoint02);
            g.DrawLine(pen, bottomRightPoint01, bottomRightPoint02);
            g.DrawLine(pen, topLeftPoint02, topRightPoint02);
            g.DrawLine(pen, topRightPoint02, bottomRightPoint02);
            // The front rectangle is drawn last, over the fill.
            g.DrawRectangle(pen, new Rectangle(topLeftPoint01, new Size(width - 5, height - 5)));
        }
        public override void DrawLocationImage(Graphics g)
        {
            DrawNodeBox(g);
            DrawStereoType(g);
        }
    }
}
