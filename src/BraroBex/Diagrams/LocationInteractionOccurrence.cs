/*
 * Diagram location for an interaction occurrence, created as a 150 by 62 rectangle with the
 * default text "sd Ref". The text is shared by GetText/SetText and the Name property, and
 * GetHeadingRectangle gives a fixed-size heading box at the location's top-left corner.
 */
using System;

using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing.Design;
using BraroBex;
using BraroBex.BraroBex.Component.CustomCollectionEditor;
using BraroBex.BraroBex.Editors;
using BraroBex.UI;
using BraroBex.BraroBex.Relationships;
using BraroBex.BraroBex.ModelElements;

namespace BraroBex.BraroBex.Diagrams
{
    [Serializable]
    public class LocationInteractionOccurrence : Location
    {
        private string text;

        public static readonly int MIN_HEADING_WIDTH = 50;
        public static readonly int MIN_HEADING_HEIGHT = 22;

        /// <summary>
        /// Unlike the heading, the body size is written inline here as 150 by 62.
        /// </summary>
        public LocationInteractionOccurrence(System.Drawing.Point point, uint id, Diagram diagram) : base(new Rectangle(point.X, point.Y, 150, 62), id, diagram)
        {
            SetText("sd Ref");
            SetEditingText("sd Ref");
        }
        public void SetText(string text)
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
        public override string GetTypeName()
        {
            return "Interaction Occurence";
        }

        /// <summary>
        /// The heading follows the location's current top-left corner but keeps the constant size
        /// MIN_HEADING_WIDTH by MIN_HEADING_HEIGHT whatever the text is. For example, a location at
        /// (10, 20) gets the heading (10, 20, 50, 22).
        /// </summary>
        public Rectangle GetHeadingRectangle()
        {
            int headingX = GetRectangle().X;
            int headingY = GetRectangle().Y;
            return new Rectangle(headingX, headingY, MIN_HEADING_WIDTH, MIN_HEADING_HEIGHT);
        }
        #region Modeller properties


        /// <summary>
        /// Name shares the text field with GetText and SetText, so edits in the property grid
        /// change the same value.
        /// </summary>
        [Browsable(true), Category("Core"),
                 Description("Name of interaction occurence")]
        public String Name
        {
            get { return text; }
            set { text = value; }
        }

        #endregion
    }
}
