/*
 * A free-text location: a 60 by 20 box whose top-left corner is the given point, holding an
 * editable string that starts as "Text". The Text property exposes the same field to a property
 * grid under the Core category.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using BraroBex.BraroBex.ModelElements;

namespace BraroBex.BraroBex.Diagrams
{
    [Serializable]
    public class LocationFreeStyleText : Location
    {
        private String text;

        public LocationFreeStyleText(Point point, uint id, Diagram diagram)
            : base(new Rectangle(point.X, point.Y, 60, 20), id, diagram)
        {
            // The stored text and the base class's editing text both start as "Text", so the shown
            // value and the edit buffer agree on creation.
            SetText("Text");
            SetEditingText("Text");
        }

        public void SetText(String text)
        {
            this.text = text;
        }

        public String GetText()
        {
            return text;
        }

        public override bool IsEditable()
        {
            return true;
        }

        //returns type name used in model elements to identify locations
        public override String GetTypeName()
        {
            return "Free Style Text";
        }

        [
         Browsable(true),
         Category("Core"),
         Description("Free style text"),
        ]
        public String Text
        {
            // This property and SetText/GetText read and write the same field, so a change made in
            // either place shows in the other.
            get { return text; }
            set { text = value; }
        }
    }
}
