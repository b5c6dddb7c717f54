/*
 * Shows an interaction reference in one of two ways. Without a diagram it draws a placeholder: a
 * box with a corner-cut header and an "sd ref" label. With a diagram, Draw renders the held
 * visibles into a bitmap scaled by ratio and pastes it at the offset. The caller feeds state in
 * through SetHasDiagram, AddVisible, SetHeaderRectangle, SetRatio and SetOffset before drawing.
 */
namespace BraroBex.UI.Visibles {

    #region Using Directives

    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using global::BraroBex.BraroBex;

    #endregion

    class InlineInteraction : TwoDimensions
    {
        private Rectangle headerRectangle;
        /// <summary>
        /// For the embedded rendering to happen, the first entry must be a Frame. Its size sets the
        /// bitmap's size.
        /// </summary>
        private List<Visible> visibles;
        private bool hasDiagram;
        private float ratio;
        private int xOffset, yOffset;

        public InlineInteraction(Rectangle rectangle, Mode mode)
            : base(rectangle)
        {
            this.mode = mode;
            visibles = new List<Visible>();
        }

        public void SetHasDiagram(bool hasDiagram)
        {
            this.hasDiagram = hasDiagram;
        }

        public void AddVisible(Visible visible)
        {
            this.visibles.Add(visible);
        }

        private void DrawSd(Graphics g)
        {
            string text = "sd ref";
            // The label is aligned to the top-left corner inside the shape's bounds.
            Rectangle sdRectangle = Util.GetAlignedPosition(new Rectangle(x, y, width, height),
                                       Util.GetTextSize(text),
                                       Util.VerticalAlignment.Top,
                                       Util.HorizontalAlignment.Left);
            g.DrawString(text, font, textBrush, sdRectangle.Location);
        }

        public void SetHeaderRectangle(Rectangle rectangle)
        {
            this.headerRectangle = new Rectangle(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
        }

        private void DrawHeaderRectangle(Graphics g)
        {
            int x = headerRectangle.X;
            int y = headerRectangle.Y;
            int w = headerRectangle.Width;
            int h = headerRectangle.Height;
            // The header is drawn as a box whose bottom-right corner is cut by a 10 px diagonal.
            // The bottom edge stops 10 short of the right, the right edge stops 10 above the
            // bottom, and the third line joins their ends.
            g.DrawLine(pen, new Point(x, y + h), new Point(x + w - 10, y + h));
            g.DrawLine(pen, new Point(x + w, y), new Point(x + w, y + h - 10));
            g.DrawLine(pen, new Point(x + w - 10, y + h), new Point(x + w, y + h - 10));
        }

        private void DrawRectangle(Graphics g)
        {
            g.FillRectangle(backgroundBrush, new Rectangle(x, y, width, height));
            g.DrawRectangle(pen, new Rectangle(x, y, width, height));
        }

        override public void Draw(Graphics g, UserControl userControl)
        {
            base.Draw(g, userControl);
            if (hasDiagram)
            {
                if (visibles.Count > 0 && visibles[0] is Frame)
                {
                    Frame frame = (Frame)visibles[0];
                    Bitmap scaleBmp = new Bitmap(frame.GetWidth(), frame.GetHeight());
                    // The bitmap has the frame's unscaled size. ScaleTransform then shrinks or
                    // grows everything drawn into it by ratio. For example, ratio 0.5 draws a
                    // 200-wide element at 100 wide.
                    Graphics dg = Graphics.FromImage(scaleBmp);

                    Util.GraphicsQuality displayQuality = BraroBexProperties.GetInstance().GetDisplayQuality();
                    Util.InitialiseDraftGraphics(dg,displayQuality);

                    dg.ScaleTransform(ratio, ratio);
                    foreach (Visible visible in visibles)
                    {
                        visible.Draw(dg, userControl);
                    }
                    
                    // Names of OneDimension visibles are drawn in a second pass, after every
                    // shape, so no later shape paints over them.
                    foreach (Visible visible in visibles)
                    {
                        if (visible is OneDimension)
                        {
                            visible.DrawName(dg, userControl);
                        }
                    }
                    g.DrawImage(scaleBmp, new Point(xOffset, yOffset));
                    dg.Dispose();
                    scaleBmp.Dispose();
                }
                else
                {
                    // When there are no visibles, or the first is not a Frame, the embedded
                    // rendering is skipped.
                    return;
                }
            }
        }

        public override void DrawLocationImage(Graphics g)
        {
            if (hasDiagram)
            {
                // With a diagram, the placeholder box, header and label are left out.
                return;
            }
            DrawRectangle(g);
            DrawHeaderRectangle(g);
            DrawSd(g);
        }

        public void SetRatio(float ratio)
        {
            this.ratio = ratio;
        }

        public void SetOffset(int xOffset, int yOffset)
        {
            this.xOffset = xOffset;
            this.yOffset = yOffset;
        }
    }
}
