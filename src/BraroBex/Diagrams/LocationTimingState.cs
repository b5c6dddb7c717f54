/*
 * Editable location that starts as a 60 by 20 rectangle labelled "State". It holds one text
 * string, exposed through SetText/GetText and through the State property shown in a property grid
 * under Core.
 */
using System;
using System.Drawing;
using BraroBex.BraroBex.Diagrams.TextSetters;
using System.ComponentModel;
using BraroBex.Extenral.DrawingLibrary;

namespace BraroBex.BraroBex.Diagrams
{
    [Serializable]
    public class LocationTimingState : Location 
    {
        private String text;

        public LocationTimingState(Point point, UInt32 id, Diagram diagram) : base( new Rectangle(point.X, point.Y, 60, 20), id, diagram)
        {
            // The stored text and the base's editing text both start as the same label.
            this.SetText("State");
            this.SetEditingText("State");
           
        }

        public void SetText(String text)
        {
            this.text = text;
        }
        public String GetText()
        {
            return this.text;
        }

        public override bool IsEditable()
        {
            return true;
        }

        public override String GetTypeName()
        {        
            return "State";
        }

        /// <summary>
        /// Reads and writes the same field as SetText. A change made here skips the resizing that
        /// StateTextSeter.SetText performs.
        /// </summary>
        [Description("Name of state")]
        [Browsable(true)]
        [CategoryAttribute("Core")]
        public String State
        {
            get { return this.text; }
            set { this.text = value; }
        }
    }
} 
