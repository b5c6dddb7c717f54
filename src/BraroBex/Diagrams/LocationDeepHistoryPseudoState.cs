/*
 * A diagram location for a deep history pseudo state, always created as a 24 by 24 square with its
 * top-left corner at the given point. It reports a fixed aspect ratio to the base Location and
 * gives its type name as a fixed string.
 */
using System;
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams
{
	[Serializable]
	public class LocationDeepHistoryPseudoState : Location
    {
		public LocationDeepHistoryPseudoState(Point point, uint id, Diagram diagram) 
            : base(new Rectangle(point.X, point.Y, WIDTH, HEIGHT), id, diagram)
		{
		}

        protected override bool IsFixedAspectRatio()
        {
            return true;
        }

        public override String GetTypeName()
        {
            return "Deep History Pseudo State";
        }
        
		// Constants
		static private readonly int WIDTH = 24;
		static private readonly int HEIGHT = 24;
	}
}
