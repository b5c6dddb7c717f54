using System;
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams
{
    /// <summary>
    /// Base class of the Locations that hold several texts (a class's name, attributes and operations;
    /// a state's name and actions). The text index says which of them is being edited.
    /// </summary>
    [Serializable()]
    public abstract class MultipleTextsLocation : Location
    {
        /// <summary>
        /// The index starts at 0, the first text.
        /// </summary>
        private int textIndex;

        public MultipleTextsLocation(Rectangle rectangle, uint id, Diagram diagram)
            : base(rectangle, id, diagram)
        {
            this.textIndex = 0;
        }

        public int GetTextIndex()
        {
            return this.textIndex;
        }

        /// <summary>
        /// Any int is stored as given; the value is not checked against GetNoOfTexts().
        /// </summary>
        public void SetTextIndex(int textIndex)
        {
            this.textIndex = textIndex;
        }

        public override bool HasMultipleText()
        {
            return true;
        }

        public abstract int GetNoOfTexts();

        // Sets the text index to the text found at the point.
        public abstract void SelectTextAtPoint(Point point);
    }
}
