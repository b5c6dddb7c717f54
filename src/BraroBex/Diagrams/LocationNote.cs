/*
 * A diagram note location whose text sits in one field, read and written both by the
 * SetText/GetText pair and by the property-grid Text property.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams
{
    [Serializable]
    public class LocationNote : Location
    {
        private string text;

        /// <summary>
        /// A new note starts as a 150 by 62 box with its top-left corner at point, and with both
        /// display text and editing text set to "Note".
        /// </summary>
        public LocationNote(Point point, uint id, Diagram diagram)
            : base(new Rectangle(point.X,point.Y,150,62),id, diagram)
        {
            SetText("Note");
            SetEditingText("Note");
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
            return true;
        }

        public override string GetTypeName()
        {
            return "Note";
        }

        [Browsable(true)]
        [Description("Text of note")]
        [Category("Core")]
        public string Text
        {
            get { return text; }
            set { text = value; }
        }
    }
}
