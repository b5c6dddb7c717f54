/*
 * Diagram shape for an initial node, created as a 24 by 24 square at the given point. It reports a
 * fixed aspect ratio and offers no text editing.
 */
using System;
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams
{
	[Serializable()]
    public class LocationInitialNode : Location
    {

        private static readonly int WIDTH = 24;
        private static readonly int HEIGHT = 24;

        public LocationInitialNode(Point point, uint id, Diagram diagram)
            : base(new Rectangle(point.X, point.Y, WIDTH, HEIGHT), id, diagram)
        {

        }

        protected override bool IsFixedAspectRatio()
        {
            return true;
        }

        public override string GetTypeName()
        {
            return "Initial Node";
        }

        public override bool IsEditable()
        {
            return false;
        }
    }
}
