/*
 * Edits the text in a frame's heading tab, which is the name of the frame's diagram. Reads and
 * writes go through the diagram, the heading is resized to fit new text, and the text is placed
 * inside it with 10-pixel side margins.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using BraroBex.BraroBex.ModelElements;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Diagrams.TextSetters;
using BraroBex.BraroBex.Commands;
using BraroBex.BraroBex.Editors;

namespace BraroBex.BraroBex.Diagrams.TextSetters
{
    class FrameTextSetter : LocationTextSetter
    {
        private LocationFrame locationFrame;

        public FrameTextSetter(LocationFrame locationFrame) : base(locationFrame)
        {
            this.locationFrame = locationFrame;
        }

        /// <summary>
        /// Width is the text width plus 20, at least MIN_HEADING_WIDTH, then capped at the frame
        /// width minus 20. The cap is applied last, so it wins over the minimum: text 100 wide in a
        /// 110-wide frame gives min(90, 120) = 90. Height is kept and originalText is not used.
        /// </summary>
        public override void AdjustLocationSize(string originalText, string newText)
        {
            Rectangle originalRectangle = locationFrame.GetHeadingRectangle();

            Size textSize = Util.GetTextSize(newText);
            int tempWidth = Math.Max((textSize.Width + 20), LocationFrame.MIN_HEADING_WIDTH);
            tempWidth = Math.Min(locationFrame.GetRectangle().Width - 20, tempWidth);

            locationFrame.SetHeadingSize(new Size(tempWidth, originalRectangle.Height));
        }

        public override Rectangle GetTextRectangle(string text)
        {
            int x = locationFrame.GetHeadingRectangle().X;
            int y = locationFrame.GetHeadingRectangle().Y;
            int width = locationFrame.GetHeadingRectangle().Width;
            int height = locationFrame.GetHeadingRectangle().Height;

            // The 10-pixel inset on each side matches the 20 pixels of padding added in
            // AdjustLocationSize; the text is left-aligned and vertically centred in that area.
            Rectangle textRectangle = Util.GetAlignedPosition(new Rectangle(x + 10, y, width - 20, height), GetTextSizeWithWidthAndValidation(text, width - 20), Util.VerticalAlignment.Middle, Util.HorizontalAlignment.Left);

            return textRectangle;

        }

        public override void SetText(string text)
        {
            // The name is stored on the diagram, not the frame, so editing this text renames the
            // diagram itself.
            LocationFrame locationFrame = (LocationFrame)location;
            locationFrame.GetDiagram().SetName(text);
        }

        public override string GetText()
        {
            LocationFrame locationFrame = (LocationFrame)location;
            return locationFrame.GetDiagram().GetName();
        }

    }
}
