/*
 * A class element that shows only a name. It is created at the clicked point with a 100x30
 * rectangle, and its text starts as "Class". The text is editable, and a property grid shows it as
 * Name under Core.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams
{
    [Serializable]
    public class LocationNameOnlyClass : Location
    {
        private static readonly int WIDTH = 100;
        private static readonly int HEIGHT = 30;
        private String text;

        public LocationNameOnlyClass(Point point, uint id, Diagram diagram) : base(new Rectangle(point.X, point.Y, WIDTH, HEIGHT), id, diagram)
        {
            // Sets the stored text and the base editing text to the same default.
            SetText("Class");
            SetEditingText("Class");
        }
        public void SetText(String text) { this.text = text; }
        public String GetText() { return text; }
        public override bool IsEditable() { return true; }

        public override string GetTypeName() { return "Class"; }

        [Browsable(true)]
        [Category("Core")]
        [Description("Name of class")]
        public string Name 
        { 
            // Shares its field with SetText/GetText, so both edit paths change the same name.
            get { return text; }
            set { text = value; }
        }
    }
}
