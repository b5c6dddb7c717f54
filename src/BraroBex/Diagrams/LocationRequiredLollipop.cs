using System;
using System.Drawing;
using System.Windows.Forms;

using BraroBex.BraroBex.ModelElements;

namespace BraroBex.BraroBex.Diagrams
{
    [Serializable]
    public class LocationRequiredLollipop : Location
    {
        private String text;

        /// <summary>
        /// Starts as a square 30 by 30 box with its top-left corner at the given point.
        /// </summary>
        public LocationRequiredLollipop(Point point, uint id, Diagram diagram)
            : base(new Rectangle(point.X, point.Y, 30, 30), id, diagram)
        {
            // The stored text starts as "Interface" while the editing text starts as "Object", so
            // the two values differ from creation.
            SetText("Interface");
            SetEditingText("Object");
        }

        public void SetText(String text)
        {
            this.text = text;
        }

        public String GetText()
        {
            return text;
        }

        /// <summary>
        /// Returns false, so this location reports that its text is not editable, unlike the part
        /// and free-text locations.
        /// </summary>
        public override bool IsEditable()
        {
            return false;
        }

        //returns type name used in model elements to identify locations
        public override String GetTypeName()
        {
            return "Lollipop";
        }

        /// <summary>
        /// Reports a fixed aspect ratio. With the 30 by 30 starting size, that ratio is 1:1.
        /// </summary>
        protected override bool IsFixedAspectRatio()
        {
            return true;
        }
    }
}
