/*
 * Diagram node for an execution environment: a fixed 190 by 60 rectangle holding one text value.
 * That value is reached both through GetText/SetText and through the Name property shown in the
 * property grid.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;

using BraroBex;
using BraroBex.BraroBex.Component.CustomCollectionEditor;
using BraroBex.BraroBex.Diagrams.TextSetters;
using BraroBex.BraroBex.ModelElements;
using BraroBex.UI;

namespace BraroBex.BraroBex.Diagrams
{
    [Serializable]
    public class LocationExecutionEnvironmentNode : Location
    {

        private static readonly int WIDTH = 190;
        private static readonly int HEIGHT = 60;
        private string text;


        /// <summary>
        /// The point becomes the top-left corner, and width and height come from WIDTH and HEIGHT,
        /// so every new node starts at 190 by 60.
        /// </summary>
        public LocationExecutionEnvironmentNode(System.Drawing.Point point, uint id, Diagram diagram) : base(new Rectangle(point.X, point.Y, WIDTH, HEIGHT), id, diagram)
        {
            // The stored text and the base class's editing text get the same default, so the two
            // start in step.
            SetText("Execution Environment");
            SetEditingText("Execution Environment");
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
            return "Execution Environment";
        }

        /// <summary>
        /// Name reads and writes the same field as GetText and SetText, so a change made in the
        /// grid is seen by both.
        /// </summary>
        [Browsable(true), Category("Core"),
         Description("Name of execution environment for software e.g. Apache server")]
        public string Name
        {
            get { return text; }
            set { text = value; }
        }

    }
}
