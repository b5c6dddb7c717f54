/*
 * Defines the final-state node as a fixed 24 by 24 location whose top-left corner sits at the
 * given point, and which reports a fixed aspect ratio.
 */
using System;
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams
{
    [Serializable]
    public class LocationFinalState : Location
    {
        private static readonly int WIDTH = 24;
        private static readonly int HEIGHT = 24;

        public LocationFinalState(Point point, uint id, Diagram diagram) : base(new Rectangle(point.X, point.Y, LocationFinalState.WIDTH, LocationFinalState.HEIGHT), id, diagram)
        {
        }

        protected override bool IsFixedAspectRatio()
        {
            return true;
        }

        public override string GetTypeName()
        {
            return "Final State";
        }
    }
}
