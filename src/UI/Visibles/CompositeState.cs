/*
 * Draws a composite state as a filled rounded rectangle crossed by a full-width line at
 * middleLineY. middleLineY is an absolute y coordinate that stays 0 until SetMiddleLineY is
 * called; it is not derived from the rectangle.
 */
using System.Drawing;
using BraroBex.BraroBex.ModelElements;
using BraroBex.BraroBex.Diagrams;
using BraroBex.Extenral.DrawingLibrary;

namespace BraroBex.UI.Visibles
{
    class CompositeState : TwoDimensions
    {
        private int middleLineY;

        public CompositeState( Rectangle rectangle, Visible.Mode mode )
            : base( rectangle )
        {
            this.mode = mode;
        }

        private void DrawRectangle( Graphics g )
        {
            g.FillRectangle( Visible.backgroundBrush, x, y, width, height );
            global::BraroBex.Extenral.DrawingLibrary.Utils.DrawRoundRectangle( g, pen, x, y, width, height, 5 );
        }

        private void DrawMiddleLine( Graphics g )
        {
            g.DrawLine( pen, new Point( x, middleLineY ),
                             new Point( x + width, middleLineY ) );
        }

        public override void DrawLocationImage( Graphics g )
        {
            DrawRectangle( g );
            DrawMiddleLine( g );
        }

        public void SetMiddleLineY( int middleLineY )
        {
            this.middleLineY = middleLineY;
        }
    }
}
