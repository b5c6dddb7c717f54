/*
 * Diagram shape for a call action node: a 120 by 30 rectangle labelled "Action Node" when created.
 * Its label is editable and is shown in a property grid as Action under Core.
 */
using System;
using System.Drawing;
using System.ComponentModel;

namespace BraroBex.BraroBex.Diagrams
{
    [Serializable()]
    public class LocationCallActionNode : Location
    {
        private string text;
                
        /// <summary>
        /// Starting size only; CallActionTextSetter can later enlarge the rectangle to fit longer
        /// text.
        /// </summary>
        private static readonly int WIDTH = 120;
        private static readonly int HEIGHT = 30;

        public LocationCallActionNode(Point point, uint id, Diagram diagram)
            : base(new Rectangle(point.X, point.Y, WIDTH, HEIGHT), id, diagram)
        {
            SetText("Action Node");
            SetEditingText("Action Node");
        }

        public void SetText(string text)
        {
            this.text = text;
        }

        public string GetText()
        {
            return this.text;
        }

        public override bool IsEditable()
        {
            return true;
        }

        public override string GetTypeName()
        {
            return "Call Action Node";
        }

        /// <summary>
        /// Action reads and writes the same field as SetText and GetText.
        /// </summary>
        [Category("Core"), Browsable(true), Description("An activity, a behaviour or an operation")]
        public string Action { get =>  text ; set => text = value; }
    }



}
