/*
 * Draws a solid ellipse that fills the inherited bounds. It uses drawingBrush and draws no
 * outline, so the shape is one solid colour.
 */
namespace BraroBex.UI.Visibles {

    #region Using Directives

    using System.Drawing;
    using global::BraroBex.Extenral.DrawingLibrary;

    #endregion

    class InitialStartState : TwoDimensions
    {
        public InitialStartState(Rectangle rectangle, Mode mode)
            : base(rectangle)
        {
            this.mode = mode;
        }

        private void DrawCircle(Graphics g)
        {
            g.FillEllipse(drawingBrush, x, y, width, height);
        }

        public override void DrawLocationImage(Graphics g)
        {
            this.DrawCircle(g);
        }
    }
}
