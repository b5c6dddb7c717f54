/*
 * Draws a frame as an outlined rectangle plus a header outline with a cut lower-right corner. The
 * header rectangle and corner size are kept apart from the base geometry. Inflate and Offset
 * therefore transform them alongside the base call, and the header is placed by
 * SetHeaderRectangle.
 */
using System.Drawing;
using BraroBex.BraroBex.ModelElements;
using BraroBex.BraroBex.Diagrams;

namespace BraroBex.UI.Visibles
{
    class Frame : TwoDimensions
    {
        private Rectangle headerRectangle;
        /// <summary>
        /// Size of the cut corner. Each Inflate call scales it in place; e.g. ratio 1.5 turns 10
        /// into 15.
        /// </summary>
        private int headerEdgeSize = 10;

        public Frame( Rectangle rectangle, Visible.Mode mode )
            : base( rectangle )
        {
            this.mode = mode;
        }

        public override void Inflate( float ratio )
        {
            int headX = ( int )( headerRectangle.X * ratio );
            int headY = ( int )( headerRectangle.Y * ratio );
            int headW = ( int )( headerRectangle.Width * ratio );
            int headH = ( int )( headerRectangle.Height * ratio );
            headerRectangle = new Rectangle( headX, headY, headW, headH );

            headerEdgeSize = ( int )( headerEdgeSize * ratio );
            base.Inflate( ratio );
        }

        public override void Offset( int x, int y )
        {
            headerRectangle.Offset( x, y );
            base.Offset( x, y );
        }

        public void SetHeaderRectangle( Rectangle rectangle )
        {
            headerRectangle = new Rectangle( rectangle.X, rectangle.Y,
                                             rectangle.Width, rectangle.Height );
        }

        private void DrawRectangle( Graphics g )
        {
            // Width and height shrink by one because GDI+ outlines span one pixel past the given
            // size, which keeps the outline inside the frame's area.
            g.DrawRectangle( pen, new Rectangle( x, y, width - 1, height - 1 ) );
        }

        private void DrawHeaderRectangle( Graphics g )
        {
            // These locals shadow the frame's fields, so the lines below use the header's
            // geometry.
            int x = headerRectangle.X;
            int y = headerRectangle.Y;
            int width = headerRectangle.Width;
            int height = headerRectangle.Height;

            // Only the bottom and right edges are drawn. A diagonal joins them across the
            // lower-right corner, headerEdgeSize in from each side.
            g.DrawLine( pen, new Point( x, y + height ), new Point( x + width - headerEdgeSize, y + height ) );
            g.DrawLine( pen, new Point( x + width, y ), new Point( x + width, y + height - headerEdgeSize ) );
            g.DrawLine( pen, new Point( x + width - headerEdgeSize, y + height ), new Point( x + width, y + height - headerEdgeSize ) );
        }

        public override void DrawLocationImage( Graphics g )
        {
            DrawRectangle( g );
            DrawHeaderRectangle( g );
        }
    }
}
