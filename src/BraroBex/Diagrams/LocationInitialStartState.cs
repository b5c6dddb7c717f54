/*
 * Defines the initial start state shape as a 24 by 24 location with a fixed aspect ratio, whose
 * top-left corner is at the given point and whose display name is fixed.
 */
using System;
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams
{
    [Serializable]
    public class LocationInitialStartState : Location
    {
        private static readonly int WIDTH = 24;
        private static readonly int HEIGHT = 24;

        public LocationInitialStartState(Point point, uint id, Diagram diagram) : base(new Rectangle(point.X, point.Y, LocationInitialStartState.WIDTH, LocationInitialStartState.HEIGHT), id, diagram)
        {
        }

        protected override bool IsFixedAspectRatio()
        {
            return true;
        }

        public override string GetTypeName()
        {
            return "Initial Start State";
        }
    }
}
