using System;
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams
{
    /// <summary>
    /// A provided lollipop joined by a required interface: 5 pixels wider on each side than the
    /// 20x20 provided lollipop it replaces, so that its ball sits where that lollipop was.
    /// </summary>
    [Serializable]
    public class LocationLollipop : Location
    {
        /// <summary>
        /// The 30x30 box keeps the lollipop's top-left at the given point, so the extra 5 pixels on
        /// each side come out of the box's own coordinates.
        /// </summary>
        public LocationLollipop(Point point, uint id, Diagram diagram)
            : base(new Rectangle(point.X, point.Y, 30, 30), id, diagram)
        {
        }

        //returns type name used in model elements to identify locations
        public override String GetTypeName()
        {
            // LocationRequiredLollipop returns the same type name, so this name alone does not
            // tell the two apart.
            return "Lollipop";
        }

        protected override bool IsFixedAspectRatio()
        {
            return true;
        }
    }
}
