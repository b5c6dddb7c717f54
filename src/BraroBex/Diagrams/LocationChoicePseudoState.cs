/*
 * Choice pseudo-state shape, created as a 24 by 24 rectangle whose top-left corner is the given
 * point and reported as "Choice Pseudo State".
 */
using System;
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams
{
    [Serializable]
    public class LocationChoicePseudoState : Location
    {
        /// <summary>
        /// Starting size only; unlike the entry pseudo state, this shape does not override
        /// IsFixedAspectRatio.
        /// </summary>
        private static readonly int WIDTH = 24;
        private static readonly int HEIGHT = 24;

        public LocationChoicePseudoState(Point point, uint id, Diagram diagram) : base(new Rectangle(point.X, point.Y, WIDTH, HEIGHT), id, diagram)
        {
        }

        public override string GetTypeName()
        {
            return "Choice Pseudo State";
        }
    }
}
