/*
 * Draws a subsystem shape in three steps: a filled outlined rectangle, a small icon in its
 * top-right corner, and a "<<subsystem>>" label centred along the top. The rectangle is drawn
 * first, so the icon and the label land on top of it.
 */
namespace BraroBex.UI.Visibles {

    #region Using Directives

    using global::BraroBex.BraroBex;
    using System.Drawing;

    #endregion

    class Subsystem : TwoDimensions
    {

        public Subsystem(Rectangle rectangle, Mode mode)
            : base(rectangle)
        {
            this.mode = mode;
        }

        private void DrawStereoType(Graphics g)
        {
            string text = "<<subsystem>>";
            // The label's text size is measured, then the label is placed centred at the top of
            // the shape's bounds.
            Rectangle stereoTypeRectangle = Util.GetAlignedPosition(new Rectangle(this.x,
                                            this.y,
                                            width,
                                            height),
                                            Util.GetTextSize(text),
                                            Util.VerticalAlignment.Top,
                                            Util.HorizontalAlignment.Centre);
            g.DrawString(text, font, textBrush, stereoTypeRectangle.Location);
        }

        private void DrawIcon(Graphics g, int x, int y, int width, int height)
        {
            // The icon's body is shifted 5 px right and made 5 px narrower, so the left tabs stick
            // out past its edge.
            g.DrawRectangle(pen, x + 5, y, width - 5, height);
            // Each tab is filled with the background before its outline is drawn. This hides the
            // part of the body's left edge behind the tab. The lower tab ends 3 px above the
            // body's bottom, just as the upper one starts 3 px below its top.
            g.FillRectangle(backgroundBrush, x, y + 3, 10, 5);
            g.FillRectangle(backgroundBrush, x, y + height - 8, 10, 5);
            g.DrawRectangle(pen, x, y + 3, 10, 5);
            g.DrawRectangle(pen, x, y + height - 8, 10, 5);
        }

        private void DrawRectangle(Graphics g)
        {
            g.FillRectangle(backgroundBrush, new Rectangle(x, y, width, height));
            g.DrawRectangle(pen, new Rectangle(x, y, width, height));
        }

        /// <summary>
        /// Draw this subsystm location image
        /// </summary>
        /// <param name="g">Graphics object</param>
        public override void DrawLocationImage(Graphics g)
        {
            DrawRectangle(g);
            // The icon is 20×20 and starts 5 px below the top. Its right edge is at x + width - 5,
            // because it starts 25 px in from the right and is 20 px wide.
            DrawIcon(g, this.x + this.width - 25, this.y + 5, 20, 20);
            DrawStereoType(g);
        }
    }
}
