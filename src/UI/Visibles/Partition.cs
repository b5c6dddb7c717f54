/*
 * Draws a partition as an outlined rectangle whose top band, as tall as the header rectangle, is
 * filled and closed off by a full-width line. Only the header's height is used; the band always
 * starts at the partition's own top-left. Until SetHeaderRectangle is called, that height is 0.
 */
using System.Drawing;
using BraroBex.BraroBex.Diagrams;

namespace BraroBex.UI.Visibles
{
    class Partition : TwoDimensions
    {
        private Rectangle headerRectangle;

        public Partition( Rectangle rectangle, Visible.Mode mode )
            : base( rectangle )
        {
            this.mode = mode;
        }

        public void SetHeaderRectangle( Rectangle rectangle )
        {
            headerRectangle = new Rectangle( rectangle.X, rectangle.Y,
                                             rectangle.Width, rectangle.Height );
        }

        private void DrawRectangle( Graphics g )
        {
            g.FillRectangle( Visible.backgroundBrush, new Rectangle( x, y, width, headerRectangle.Height ) );
            g.DrawRectangle( pen, new Rectangle( x, y, width, height ) );
        }

        private void DrawLine( Graphics g )
        {
            Point start = new Point( x, y + headerRectangle.Height );
            Point end = new Point( x + width, y + headerRectangle.Height );
            g.DrawLine( pen, start, end );
        }

        public override void DrawLocationImage( Graphics g )
        {
            DrawRectangle( g );
            DrawLine( g );
        }
    }
}
