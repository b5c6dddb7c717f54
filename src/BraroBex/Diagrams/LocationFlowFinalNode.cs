/*
 * Flow final node that starts as a 24 by 24 square at the given point and reports a fixed aspect
 * ratio to the base Location.
 */
using System;
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams
{
    [Serializable ]
    public class LocationFlowFinalNode : Location
    {
        static readonly int WIDTH = 24;
        static readonly int HEIGHT = 24;

        public LocationFlowFinalNode( Point point, UInt32 id, Diagram diagram) : base( new Rectangle(point.X, point.Y,  WIDTH, HEIGHT), id, diagram)
        {
        }
        protected override bool IsFixedAspectRatio()
        {
            return true;
        }
        public override String GetTypeName()
        {
            return "Flow Final Node";
        }
    }
}
