/*
 * A junction element created as a 12x12 square at the clicked point. It reports a fixed aspect
 * ratio to the base Location and is named "Junction".
 */
using System;
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams
{
    [Serializable]
    public class LocationJunction : Location
    {
        private static readonly int WIDTH = 12;
        private static readonly int HEIGHT = 12;
        public LocationJunction(Point point, uint id, Diagram diagram)
            : base(new Rectangle(point.X , point.Y , WIDTH , HEIGHT), id, diagram) { }
        protected override bool IsFixedAspectRatio() { return true; }
        public override string GetTypeName() { return "Junction"; }
    }
}
