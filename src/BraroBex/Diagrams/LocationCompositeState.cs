/*
 * A composite state box, 250 by 150 when created, whose text is its name and is shown in the
 * property grid as Name. It reports itself as a background location and is editable. Each instance
 * keeps its own separator height, which starts at 23 and can be changed through the setter.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams
{
    /// <summary>
    /// A state holding other states: its name above a separator line, the states below it.
    /// </summary>
    [Serializable]
    public class LocationCompositeState : Location
    {
        public static readonly int WIDTH = 250;
        public static readonly int HEIGHT = 150;
        public static readonly int SEPARATOR_HEIGHT = 23;

        /// <summary>
        /// SetText, GetText and the Name property all read and write this one field, so the title
        /// and the grid's Name are always the same value.
        /// </summary>
        private string text;
        private int separatorHeight;

        public LocationCompositeState(Point point, uint id, Diagram diagram)
            : base(new Rectangle(point.X, point.Y, WIDTH, HEIGHT), id, diagram)
        {
            SetText("Composite State");
            SetEditingText("Composite State");
            // Starts equal to SEPARATOR_HEIGHT, so each new box is split at 23 pixels until
            // SetSeparatorHeight changes it.
            this.separatorHeight = SEPARATOR_HEIGHT;
        }

        public void SetText(string text)
        {
            this.text = text;
        }

        public string GetText()
        {
            return text;
        }

        public int GetSeparatorHeight()
        {
            return separatorHeight;
        }

        public void SetSeparatorHeight(int separatorHeight)
        {
            this.separatorHeight = separatorHeight;
        }

        public override bool IsEditable()
        {
            return true;
        }

        /// <summary>
        /// Returning true classes this box as a background location.
        /// </summary>
        public override bool IsBackground()
        {
            return true;
        }

        public override string GetTypeName()
        {
            return "Composite State";
        }

        [Browsable(true), Category("Core"), Description("Name of composite state")]
        public string Name
        {
            get { return text; }
            set { text = value; }
        }
    }
}
