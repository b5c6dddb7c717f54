/*
 * Lays out and stores the text of an accept-time-event action node. GetTextRectangle wraps the
 * text to at least the node's width and places it against the bottom of the node rectangle,
 * centred horizontally. SetText resizes the location through the base AdjustLocationSize before
 * storing the new text on the node.
 */
using System;
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams.TextSetters
{
    class AcceptTimeEventActionNodeTextSetter: LocationTextSetter
    {
        private readonly int MAX_TEXT_WIDTH = 200;

        public AcceptTimeEventActionNodeTextSetter(LocationAcceptTimeEventActionNode location)
            : base(location)
        {
            
        }

        public override Rectangle GetTextRectangle(string text)
        {
            int nodeX;
            int nodeY;
            int nodeWidth;
            int nodeHeight;

            int fitMaxWidth;
            int maxWidth;

            Rectangle comparedTextRectangle;


            Rectangle nodeRectangle = location.GetRectangle();
            nodeX = nodeRectangle.X;
            nodeY = location.GetRectangle().Y;

            Rectangle nodeTextRectangle = location.GetRectangle();
            nodeWidth = nodeTextRectangle.Width;
            nodeHeight = location.GetRectangle().Height;

            int locationHeight = BraroBexProperties.GetInstance().GetFont().Height;

            // may be  multime lines
            fitMaxWidth = GetTextSizeAndValidation(text).Width;
            // The wrap width is the larger of the text's natural width and the node's width. For
            // example, a 60 wide node with text 90 wide wraps at 90, while text 40 wide wraps at
            // 60.
            maxWidth = Math.Max(fitMaxWidth,nodeWidth);
            // Bottom and centre alignment are relative to the node's full rectangle.
            comparedTextRectangle = Util.GetAlignedPosition(new Rectangle(nodeX, nodeY, nodeWidth, nodeHeight), GetTextSizeWithWidthAndValidation(text,maxWidth), Util.VerticalAlignment.Bottom, Util.HorizontalAlignment.Centre);

            return comparedTextRectangle;
        }

        public override void SetText(string text)
        {
            // Resizing runs first, while GetText still returns the old text, so AdjustLocationSize
            // sees both the old and the new string.
            AdjustLocationSize(GetText(),text);
            LocationAcceptTimeEventActionNode location = (LocationAcceptTimeEventActionNode)this.location;
            location.SetText(text);
        }
        public override string GetText()
        {
            LocationAcceptTimeEventActionNode location = (LocationAcceptTimeEventActionNode)this.location;
            return location.GetText();
        }
    }
}
