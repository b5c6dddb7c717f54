/*
 * Models a diagram location with a fixed aspect ratio, created as a 20 by 20 square at the given
 * point. Its display text starts as "Interface" and its editing text as "Object". It reports
 * itself as not editable and uses the type name "Lollipop".
 */
using System;
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams
{
    [Serializable]
    public class LocationProvidedLollipop : Location
    {
        /// <summary>
        /// Display text, held separately from the editing text set through the base class.
        /// </summary>
        private string text;
        public LocationProvidedLollipop(Point point, uint id,Diagram diagram) :
            base(new System.Drawing.Rectangle(point.X, point.Y, 20, 20), id,diagram)
        {
            SetText("Interface");
            SetEditingText("Object");
        }

        public void SetText(string text)
        {
            this.text = text;
        }
        public string GetText()
        {
            return text;
        }
        public override bool IsEditable()
        {
            return false;
        }
        public override string GetTypeName()
        {
            return "Lollipop";
        }
        protected override bool IsFixedAspectRatio()
        {
            return true;
        }

    }
}
