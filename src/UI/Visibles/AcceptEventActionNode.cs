/*
 * Draws an accept event action as a rectangle whose left side is an inward-pointing notch. The
 * shape is filled with the shared background brush and outlined with the pen.
 */
using System;
using System.Drawing;
using BraroBex.BraroBex.ModelElements;
using BraroBex.BraroBex.Diagrams;

namespace BraroBex.UI.Visibles
{
    class AcceptEventActionNode : TwoDimensions
    {
        public AcceptEventActionNode( Rectangle rectangle, Visible.Mode mode )
            : base( rectangle )
        {
            this.mode = mode;
        }

        private void DrawRectangle( Graphics g )
        {
            Point p1 = new Point( x + width, y );
            Point p2 = new Point( x + width, y + height );
            Point p3 = new Point( x, y + height );
            Point p4 = new Point( x, y );
            // Notch depth is half the height times tan 30 degrees, capped at the width. Integer
            // halving comes first, so height 40 gives 20 * 0.577, truncated to 11.
            int triangle = (int)(height / 2 * Math.Tan( Math.PI / 6 ));
            triangle = (int)Math.Min( triangle, width );
            Point p5 = new Point( x + triangle, y + height / 2 );

            g.FillPolygon( Visible.backgroundBrush, new Point[] { p4, p1, p2, p3, p5 } );

            g.DrawLine( pen, p4, p1 );
            g.DrawLine( pen, p1, p2 );
            g.DrawLine( pen, p3, p2 );

            g.DrawLine( pen, p3, p5 );
            g.DrawLine( pen, p4, p5 );
        }

        public override void DrawLocationImage( Graphics g )
        {
            DrawRectangle( g );
        }
    }
}
