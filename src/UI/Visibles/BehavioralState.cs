/*
 * Draws a state shape as a filled rectangle with a rounded outline. A horizontal divider can be
 * drawn across it. Callers set the divider's position and whether it shows, and each draw reads
 * both.
 */
namespace BraroBex.UI.Visibles {

    #region Using Directives

    using System.Drawing;
    using global::BraroBex.Extenral.DrawingLibrary;

    #endregion

    class BehavioralState : TwoDimensions
    {
        /// <summary>
        /// The divider stays hidden until SetMiddleLineShouldShow(true) is called.
        /// </summary>
        private bool middleLineShouldShow = false;
        /// <summary>
        /// This is an absolute y coordinate, not an offset from the top. Its default is 0 until
        /// SetMiddleLineY is called.
        /// </summary>
        private int middleLineY;

        public BehavioralState(Rectangle rectangle, Mode mode)
            : base(rectangle)
        {
            this.mode = mode;
        }

        public void SetMiddleLineY(int middleLineY)
        {
            this.middleLineY = middleLineY;
        }

        private void DrawRectangle(Graphics g)
        {
            g.FillRectangle(backgroundBrush, x, y, width, height);
            Utils.DrawRoundRectangle(g, pen, x, y, width, height, 5);
        }

        private void DrawMiddleLine(Graphics g)
        {
            // The line spans the full width, from x to x + width.
            g.DrawLine(pen, new Point(x, middleLineY), new Point(x + width, middleLineY));
        }

        public override void DrawLocationImage(Graphics g)
        {
            DrawRectangle(g);
            if (middleLineShouldShow)
            {
                DrawMiddleLine(g);
            }
        }

        public void SetMiddleLineShouldShow(bool middleLineShouldShow)
        {
            this.middleLineShouldShow = middleLineShouldShow;
        }
    }
}
