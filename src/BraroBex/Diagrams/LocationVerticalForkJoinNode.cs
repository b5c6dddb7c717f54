/*
 * Vertical fork or join bar, 10 wide and 60 tall, adding only its size and display name to
 * Location.
 */
using System;
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams {

    [Serializable]
    public class LocationVerticalForkJoinNode : Location {
        private static readonly int WIDTH = 10;
        private static readonly int HEIGHT = 60;

        public LocationVerticalForkJoinNode(Point point, uint id, Diagram diagram) : base(new Rectangle(point.X, point.Y, WIDTH, HEIGHT), id, diagram) { }

        public override string GetTypeName() {
            return "Vertical Fork / Join Node";
        }
    }
}
