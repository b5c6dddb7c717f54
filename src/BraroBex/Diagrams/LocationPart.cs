/*
 * A part location: a 120 by 30 box at the given point with an editable name that starts as "Part".
 * The Name property shows that name in a property grid and uses the same field as SetText/GetText.
 * GetTypeName labels it "Part".
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using BraroBex.BraroBex.ModelElements;

namespace BraroBex.BraroBex.Diagrams
{
    [Serializable]
    public class LocationPart : Location
    {
        private String text;
        /// <summary>
        /// WIDTH and HEIGHT are static because the constructor passes them to the base constructor,
        /// where instance fields cannot yet be read.
        /// </summary>
        private static readonly int WIDTH = 120;
        private static readonly int HEIGHT = 30;

        public LocationPart(Point point, uint id, Diagram diagram)
            : base(new Rectangle(point.X, point.Y, WIDTH, HEIGHT), id, diagram)
        {
            SetText("Part");
            // The editing text starts equal to the stored text, so opening the editor first shows
            // "Part".
            SetEditingText("Part");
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
            return "Part";
        }

        [
         Description("Name of part"),
         Category("Core"),
         Browsable(true),
        ]
        public String Name
        {
            get { return text; }
            set { text = value; }
        }
    }
}
