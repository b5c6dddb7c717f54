/*
 * Represents an object instance as a diagram location: a 100 by 30 rectangle placed at the given
 * point. Its label lives in one private field, which the SetText/GetText pair and the Name
 * property both read and write.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams.TextSetters;

namespace BraroBex.BraroBex.Diagrams
{
    [Serializable]
    public class LocationObject : Location
    {
        /// <summary>
        /// Starting width and height of every new object box, in the same units as the rectangle
        /// passed to the base constructor.
        /// </summary>
        private static readonly int WIDTH = 100;
        private static readonly int HEIGHT = 30;
        /// <summary>
        /// Stays null until the constructor assigns the starting label.
        /// </summary>
        private string text = null;

        public LocationObject(Point point, UInt32 id,
                Diagram diagram) : 
                base(new Rectangle(point.X, point.Y, WIDTH, HEIGHT), 
                id, diagram)
        {
            // Each new object starts labelled "Object", set both as stored text and as editing
            // text.
            SetText("Object");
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
            return true;
        }
        
        public override string GetTypeName()
        {
            return "Object";
        }
        /// <summary>
        /// Uses the same field as SetText/GetText, so a change made through the property grid under
        /// "Core" and a change made by a text setter stay in step.
        /// </summary>
        [Browsable(true), Category("Core"), Description("Name of object instance e.g instance or instance:class")]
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
