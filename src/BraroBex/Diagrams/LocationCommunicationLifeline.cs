/*
 * A lifeline element for communication diagrams, created at the clicked point with a 100x30
 * rectangle. Its editable text starts as "Object", and the same text is exposed to a property grid
 * as Name.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams
{
    [Serializable]
    public class LocationCommunicationLifeline : Location
    {
        private static readonly int WIDTH = 100;
        private static readonly int HEIGHT = 30;
        private String text;

        public LocationCommunicationLifeline(Point point, uint id, Diagram diagram) : base(new Rectangle(point.X, point.Y, WIDTH, HEIGHT), id, diagram)
        {
            // Both the stored text and the base editing text start with the same default, so the
            // first edit begins from the shown label.
            SetText("Object"); SetEditingText("Object");
        }
        public void SetText(String text) { this.text = text; }
        public String GetText() { return text; }
        public override bool IsEditable() { return true; }
        public override string GetTypeName() {  return "Lifeline"; }

        [Description("Name of object instance e.g instance or instance:class")]
        [Browsable(true)]
        [Category("Core")]
        public string Name
        {
            // Reads and writes the same field as SetText/GetText, so a property-grid edit and a
            // text edit change one value.
            get { return text; }
            set { text = value; }
        }
    }
}
