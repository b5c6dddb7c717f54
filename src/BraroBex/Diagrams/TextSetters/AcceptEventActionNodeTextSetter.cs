/*
 * Sizes and places the text of an accept event action node, whose shape includes a triangular part
 * as wide as height / 2 * tan(30°) that is kept out of the text area. AdjustLocationSize removes
 * the triangle width, applies the node's minimum text width, and grows the remaining box to fit
 * the text with 10 units of padding per side. It then adds back the triangle width computed for
 * the new height. SetText resizes for the new text before storing it on the node.
 */
using System;
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams.TextSetters
{
    class AcceptEventActionNodeTextSetter : LocationTextSetter
    {
        public AcceptEventActionNodeTextSetter(LocationAcceptEventActionNode location) : base(location) { }

        public override void AdjustLocationSize(string originalText, string newText)
        {
            Rectangle drawingRectangle = location.GetRectangle();
            int width = drawingRectangle.Width;
            int height = drawingRectangle.Height;
            // Integer division happens before the tangent: height 60 gives 30 * 0.577 = 17.32,
            // truncated to 17. Math.Min keeps the triangle no wider than the node.
            int triWidth = (int)(height / 2 * Math.Tan(Math.PI / 6));
            triWidth = Math.Min(triWidth, width);
            width -= triWidth;

            int defaultMinWidth = ((LocationAcceptEventActionNode)location).GetDefaultTextMinWidth();
            width = Math.Max(width, defaultMinWidth);

            drawingRectangle
                = new Rectangle(drawingRectangle.X, drawingRectangle.Y, width, height);

            Size textSize = Util.GetTextSizeWithWidth(newText, drawingRectangle.Width - 20);

            // The box only grows: each side takes the larger of the padded text size and the
            // current size.
            int newHeight = Math.Max(textSize.Height + 20, drawingRectangle.Height);

            int newWidth = Math.Max(textSize.Width + 20, drawingRectangle.Width);
            // The triangle width is recomputed from the new height, because a taller node has a
            // wider triangle; height 80 gives 40 * 0.577, truncated to 23.
            int newTriWidth = (int)(newHeight / 2 * Math.Tan(Math.PI / 6));
            newWidth += newTriWidth;

            location.ResizeTo(new Size(newWidth, newHeight));
        }

        public override Rectangle GetTextRectangle(string text)
        {
            Rectangle drawingRectangle = location.GetRectangle();
            int x = drawingRectangle.X;
            int y = drawingRectangle.Y;
            int width = drawingRectangle.Width;
            int height = location.GetRectangle().Height;
            int triWidth = (int)(height / 2 * Math.Tan(Math.PI / 6));
            triWidth = Math.Min(triWidth, width);
            width -= triWidth;

            // The text box starts past the triangle plus 10 units of padding, so the excluded
            // triangle strip is on the left.
            Rectangle textArea = Util.GetAlignedPosition(new Rectangle(x + triWidth + 10, y, width - 20, height),
                GetTextSizeWithWidthAndValidation(text, width - 20), Util.VerticalAlignment.Middle, Util.HorizontalAlignment.Centre);
            return textArea;
        }

        public override void SetText(string text)
        {
            // Resizing runs first, with the old text from GetText as originalText, so the node
            // already fits when the new text is stored.
            AdjustLocationSize(GetText(), text);
            LocationAcceptEventActionNode locationAcceptEventActionNode = (LocationAcceptEventActionNode)location;
            locationAcceptEventActionNode.SetText(text);
        }

        public override string GetText()
        {
            LocationAcceptEventActionNode locationAcceptEventActionNode = (LocationAcceptEventActionNode)location;
            return locationAcceptEventActionNode.GetText();
        }
    }
}
