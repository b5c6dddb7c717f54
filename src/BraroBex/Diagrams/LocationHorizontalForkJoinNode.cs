/*
 * Diagram shape for a horizontal fork/join bar. It is created with its top-left corner at the
 * given point and a fixed 60 by 10 size.
 */
using System;
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams
{
	[Serializable()]
    public class LocationHorizontalForkJoinNode  : Location
    {
        private static readonly int WIDTH = 60;
        private static readonly int HEIGHT = 10;

        public LocationHorizontalForkJoinNode(Point point, uint id, Diagram diagram)
            : base(new Rectangle(point.X, point.Y, WIDTH, HEIGHT), id, diagram)
        {
        }

        public override string GetTypeName()
        {
            return "Horizontal Fork / Join Node";
        }

    }
}
