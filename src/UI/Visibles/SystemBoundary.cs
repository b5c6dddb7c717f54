/*
 * Draws a system boundary as a bare rectangle outline with no fill. Unlike Frame, it does not
 * reduce width and height by one.
 */
using System.Drawing;
using BraroBex.BraroBex.ModelElements;
using BraroBex.BraroBex.Diagrams;

namespace BraroBex.UI.Visibles
{
    class SystemBoundary : TwoDimensions
    {
        public SystemBoundary( Rectangle rectangle, Visible.Mode mode )
            : base( rectangle )
        {
            this.mode = mode;
        }

        private void DrawRectangle( Graphics g )
        {
            g.DrawRectangle( pen, x, y, width, height );
        }

        public override void DrawLocationImage( Graphics g )
        {
            DrawRectangle( g );
        }
    }
}
