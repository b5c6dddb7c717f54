/*
 * Exit pseudo state drawn as a 24 by 24 shape whose aspect ratio stays fixed.
 */
using System;
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams {

    [Serializable]
    public class LocationExitPseudoState : Location {
        private static readonly int WIDTH = 24;
        private static readonly int HEIGHT = 24;
               
        public LocationExitPseudoState(Point point, uint id, Diagram diagram) : base(new Rectangle(point.X, point.Y, WIDTH, HEIGHT), id, diagram) { }

        /// <summary>
        /// Keeps width and height equal during resizing.
        /// </summary>
        protected override bool IsFixedAspectRatio() {
            return true;
        }

        public override string GetTypeName() {
            return "Exit Pseudo State";
        }
    }
}
