/*
 * Entry pseudo-state shape, created as a 24 by 24 square whose top-left corner is the given point
 * and reported as "Entry Pseudo State".
 */
using System;
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams
{
    [Serializable]
    public class LocationEntryPseudoState : Location
    {
        private static readonly int WIDTH = 24;
        private static readonly int HEIGHT = 24;

        public LocationEntryPseudoState(Point point, uint id, Diagram diagram) : base(new Rectangle(point.X, point.Y, WIDTH, HEIGHT), id, diagram)
        {
        }

        /// <summary>
        /// Overrides the base Location's aspect-ratio flag to true for this shape, where the base
        /// class reads it.
        /// </summary>
        protected override bool IsFixedAspectRatio()
        {
            return true;
        }

        public override string GetTypeName()
        {
            return "Entry Pseudo State";
        }
    }
}
