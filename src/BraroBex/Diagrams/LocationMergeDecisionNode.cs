/*
 * Defines the decision/merge node as a 24 by 24 location anchored at the given top-left point;
 * unlike the final state, it does not declare a fixed aspect ratio.
 */
using System;
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams
{
    [Serializable]
    public class LocationMergeDecisionNode : Location
    {
        private static readonly int WIDTH = 24;
        private static readonly int HEIGHT = 24;

        public LocationMergeDecisionNode(Point point, uint id, Diagram diagram) : base(new Rectangle(point.X, point.Y, WIDTH, HEIGHT), id, diagram)
        {
        }

        public override string GetTypeName()
        {
            return "Decision / Merge Node";
        }
    }
}
