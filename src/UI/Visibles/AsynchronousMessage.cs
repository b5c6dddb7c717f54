/*
 * Draws an asynchronous message as a polyline through its visible points, with an open two-stroke
 * arrowhead at the last point angled along the final segment. Fewer than two points draws nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using BraroBex.BraroBex.ModelElements;
using BraroBex.BraroBex.Diagrams;

namespace BraroBex.UI.Visibles
{
    class AsynchronousMessage : OneDimension
    {
        public AsynchronousMessage( List<VisiblePoint> visiblePoints,
                                   Visible.Mode mode )
            : base( visiblePoints, mode )
        {
        }

        public override void DrawLines( Graphics g, Pen pen )
        {
            if ( visiblePoints.Count < 2 )
            {
                return;
            }

            // Holds the point count, so lastIndex - 2 and lastIndex - 1 are the final segment's
            // endpoints.
            int lastIndex = visiblePoints.Count;
            DrawArrowHead( g, pen, visiblePoints[ lastIndex - 2 ].GetPoint( ), visiblePoints[ lastIndex - 1 ].GetPoint( ) );

            // i outlives the loop, which draws every segment but the last; the call after it draws
            // the final segment. With two points, only that call draws.
            int i = 0;
            for ( i = 0; i < visiblePoints.Count - 2; i++ )
            {
                DrawLine( g, pen, visiblePoints[ i ].GetPoint( ),
                          visiblePoints[ i + 1 ].GetPoint( ) );
            }

            DrawLine( g, pen, visiblePoints[ i ].GetPoint( ),
                      visiblePoints[ i + 1 ].GetPoint( ) );
        }

        private void DrawArrowHead( Graphics g, Pen pen, Point startPoint, Point endPoint )
        {
            double theta;
            double cosTheta;
            double sinTheta;

            // theta points from the end point back toward the start, so both strokes reach
            // backward along the line.
            theta = Math.Atan2( ( startPoint.Y - endPoint.Y ), ( startPoint.X - endPoint.X ) );
            cosTheta = Math.Cos( theta );
            sinTheta = Math.Sin( theta );

            // A point at (0,0) counts as empty, and then no arrowhead is drawn.
            if ( startPoint.IsEmpty || endPoint.IsEmpty )
            {
                return;
            }

            double triangleSize = 20;

            // The strokes end 20 units back along the line and 10 to either side; e.g. start
            // (200,50) and end (100,50) give theta 0 and strokes to (120,60) and (120,40).
            int p3x = endPoint.X + ( int )( triangleSize * cosTheta - triangleSize / 2 * sinTheta );
            int p3y = endPoint.Y + ( int )( triangleSize * sinTheta + triangleSize / 2 * cosTheta );
            Point p3 = new Point( p3x, p3y );

            int p4x = endPoint.X + ( int )( triangleSize * cosTheta + triangleSize / 2 * sinTheta );
            int p4y = endPoint.Y - ( int )( triangleSize / 2 * cosTheta - triangleSize * sinTheta );
            Point p4 = new Point( p4x, p4y );

            g.DrawLine( pen, endPoint.X, endPoint.Y, p4.X, p4.Y );
            g.DrawLine( pen, endPoint.X, endPoint.Y, p3.X, p3.Y );
        }
    }
}
