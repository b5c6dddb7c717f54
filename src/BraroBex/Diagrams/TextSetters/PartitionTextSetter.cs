/*
 * Connects text editing to a partition's heading rather than its whole rectangle.
 * AdjustLocationSize sets the heading width from the text width. GetTextRectangle places the text
 * left-aligned and vertically centred inside the heading, inset 10 pixels on each side. SetText
 * stores the text on the partition without resizing the heading.
 */
using System;
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams.TextSetters
{
    class PartitionTextSetter : LocationTextSetter
    {
        /// <summary>
        /// Typed reference used for heading geometry; SetText and GetText cast the base location
        /// field instead.
        /// </summary>
        private LocationPartition locationPartition;

        public PartitionTextSetter(LocationPartition locationPartition)
            : base(locationPartition)
        {
            this.locationPartition = locationPartition;
        }

        public override void AdjustLocationSize(string originalText, string newText)
        {
            Rectangle headingRectangle = this.locationPartition.GetHeadingRectangle();
            Size textSize = Util.GetTextSize(newText);

            // The width is the text width plus the 20 pixels of inset, floored at
            // LocationFrame.MIN_HEADING_WIDTH, so the heading can narrow as well as widen.
            // Example: text 80 wide gives 100 unless the minimum is larger. The heading height is
            // kept.
            int width = Math.Max(textSize.Width + 20, LocationFrame.MIN_HEADING_WIDTH);

            this.locationPartition.SetHeadingSize(new Size(width, headingRectangle.Height));
        }

        public override Rectangle GetTextRectangle(string text)
        {
            Rectangle headingRectangle = this.locationPartition.GetHeadingRectangle();

            return Util.GetAlignedPosition(new Rectangle(headingRectangle.X + 10,
                                                         headingRectangle.Y,
                                                         headingRectangle.Width - 20,
                                                         headingRectangle.Height),
                                           GetTextSizeWithWidthAndValidation(text, headingRectangle.Width - 20),
                                           Util.VerticalAlignment.Middle,
                                           Util.HorizontalAlignment.Left);
        }

        public override void SetText(string text)
        {
            LocationPartition locationPartition = (LocationPartition)this.location;
            locationPartition.SetText(text);
        }

        public override string GetText()
        {
            LocationPartition locationPartition = (LocationPartition)this.location;
            return locationPartition.GetText();
        }
    }
}
