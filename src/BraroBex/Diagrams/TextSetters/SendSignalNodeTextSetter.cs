/*
 * Text setter for the send-signal shape that keeps text out of its pointed part. Both methods
 * subtract a notch width of (height / 2) * tan(30°) from the rectangle before laying out text.
 * SetText grows the shape to fit the new text before storing it on the LocationSendSignalNode.
 */
using System;
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams.TextSetters
{
    class SendSignalNodeTextSetter : LocationTextSetter
    {
        public SendSignalNodeTextSetter(LocationSendSignalNode location)
            : base(location)
        {

        }
        public override void AdjustLocationSize(String originalText, String newText)
        {

            Rectangle ln = location.GetRectangle();
            int width = ln.Width;
            int height = ln.Height;
            // Halves the height with integer division, multiplies by tan 30° and truncates: height
            // 40 gives 20 * 0.577 = 11.5, so 11. The result is capped at the width so the body
            // width cannot go negative.
            int notchX = (int)((height / 2) * Math.Tan((Math.PI) / 6));
            notchX = Math.Min(notchX, width);
            width -= notchX;

            int defaultMinWidth = ((LocationSendSignalNode)this.location).GetDefaultTextMinWidth();

            // The body is never narrower than the node's default text width, even after the shape
            // has been shrunk.
            width = Math.Max(width, defaultMinWidth);

            ln = new Rectangle(ln.X, ln.Y, width, height);

            // Wraps the text within the body less a 10-pixel margin on each side.
            Size ts = Util.GetTextSizeWithWidth(newText, ln.Width - 20);

            // Only grows: each dimension becomes the larger of the current size and the text size
            // plus 20.
            height = Math.Max(ts.Height + 20, ln.Height);
            width = Math.Max(ts.Width + 20, ln.Width);

            // The notch is recomputed from the possibly taller height and added back, so the outer
            // width includes it. For example, height 60 adds 30 * 0.577, truncated to 17.
            int notchWidth = (int)((height / 2) * Math.Tan((Math.PI) / 6));

            width += notchWidth;

            location.ResizeTo(new Size(width, height));


        }

        public override Rectangle GetTextRectangle(String text)
        {
            int locX, locY, locWidth, locHeight;
            Rectangle locationRect;

            locationRect = location.GetRectangle();
            locX = locationRect.X;

            locationRect = location.GetRectangle();
            locY = locationRect.Y;

            locationRect = location.GetRectangle();
            locWidth = locationRect.Width;
            locHeight = location.GetRectangle().Height;

            // Uses the same notch formula as AdjustLocationSize, so the layout agrees with the
            // size it produced.
            int notchWidth = (int)((locHeight / 2) * Math.Tan((Math.PI) / 6));
            notchWidth = Math.Min(notchWidth, locWidth);
            locWidth -= notchWidth;


            // The text area runs from 10 pixels in from the left edge to 10 pixels short of the
            // body's end, so the notch width is taken off the right side.
            Rectangle alignedPosition = Util.GetAlignedPosition(new Rectangle(locX + 10, locY, locWidth - 20, locHeight), this.GetTextSizeWithWidthAndValidation(text, locWidth - 20), Util.VerticalAlignment.Middle, Util.HorizontalAlignment.Centre);

            return alignedPosition;
        }
        public override void SetText(String text)
        {
            // Resizes first, while GetText still returns the old text, then stores the new text.
            this.AdjustLocationSize(GetText(), text);
            LocationSendSignalNode LocationSendSignalNode = (LocationSendSignalNode)location;
            LocationSendSignalNode.SetText(text);
        }
        public override String GetText()
        {
            LocationSendSignalNode LocationSendSignalNode = (LocationSendSignalNode)location;
            return LocationSendSignalNode.GetText();
        }
    }
}
