/*
 * Represents a use case as a diagram location: a 100 by 64 rectangle at the given point. Its label
 * is held in one field, which SetText/GetText and the browsable Name property share.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams.TextSetters
;

namespace BraroBex.BraroBex.Diagrams
{
    [Serializable]
    public class LocationUseCase : Location
    {
        private string text;
        
        public LocationUseCase(Point point, UInt32 id, 
                Diagram diagram) : 
                base(new Rectangle(point.X, point.Y, 100, 64),
                id, diagram)
        {
            // Each new use case starts labelled "Use Case", as both its stored and its editing
            // text.
            SetText("Use Case");
            SetEditingText("Use Case");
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
            return "Use Case";
        }      
        /// <summary>
        /// Reads and writes the same field as SetText/GetText, so property-grid edits show up in
        /// the diagram text.
        /// </summary>
        [Category("Core"), Browsable(true), Description("Name of use case")]
        public string Name
        {
            get 
            {
                return text; 
            }
            set
            {
                text = value;
            }
        }
    }

}
