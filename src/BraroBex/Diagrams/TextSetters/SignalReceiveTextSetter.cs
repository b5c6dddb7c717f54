/*
 * Sizes and places the text of a signal-receive node, whose left part gives up a notch of half the
 * height times tan(π/6) that holds no text. Setting the text grows the node to fit the wrapped
 * text and then stores it. The text rectangle is centred in the area right of the notch, with 10
 * pixels on each side.
 */
using System;
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams.TextSetters
{
    class SignalReceiveTextSetter : LocationTextSetter
    {
        public SignalReceiveTextSetter(LocationSignalReceive locationSignalReceive) : base(locationSignalReceive) { }

        public override void AdjustLocationSize(string originalText, string newText)
        {
            Rectangle drawingRectangle = location.GetRectangle();
            int width = drawingRectangle.Width;
            int height = drawingRectangle.Height;
            int notchWidth = (int)(height / 2 * Math.Tan(Math.PI / 6));
            // Capping the notch at the width keeps the remaining text width from going negative on
            // very narrow nodes.
            notchWidth = Math.Min(notchWidth, width);
            width -= notchWidth;

            int defaultMinWidth = ((LocationSignalReceive)location).GetDefaultTextMinWidth();
            // The text width never drops below the default minimum that the location reports.
            width = Math.Max(width, defaultMinWidth);

            drawingRectangle
                = new Rectangle(drawingRectangle.X, drawingRectangle.Y, width, height);

            // Example, assuming the default minimum is no greater than 119: a 130x40 node has a
            // notch of (int)(20 × tan 30°) = 11 and a text width of 119. Text measuring 90x30
            // gives a height of max(50, 40) = 50 and a width of max(110, 119) = 119.
            Size textSize = Util.GetTextSizeWithWidth(newText, drawingRectangle.Width - 20);

            int newHeight = Math.Max(textSize.Height + 20, drawingRectangle.Height);

            int newWidth = Math.Max(textSize.Width + 20, drawingRectangle.Width);
            // The notch is recomputed from the new height, so a taller node also gets wider: in
            // the example a notch of (int)(25 × tan 30°) = 14 makes the width 133, up from 130.
            int newNotchWidth = (int)(newHeight / 2 * Math.Tan(Math.PI / 6));
            newWidth += newNotchWidth;

            location.ResizeTo(new Size(newWidth, newHeight));
        }

        public override Rectangle GetTextRectangle(string text)
        {
            Rectangle drawingRectangle = location.GetRectangle();
            int x = drawingRectangle.X;
            int y = drawingRectangle.Y;
            int width = drawingRectangle.Width;
            int height = location.GetRectangle().Height;
            int notchWidth = (int)(height / 2 * Math.Tan(Math.PI / 6));
            notchWidth = Math.Min(notchWidth, width);
            width -= notchWidth;

            Rectangle textArea = Util.GetAlignedPosition(new Rectangle(x + notchWidth + 10, y, width - 20, height),
                GetTextSizeWithWidthAndValidation(text, width - 20), Util.VerticalAlignment.Middle, Util.HorizontalAlignment.Centre);
            return textArea;
        }

        public override void SetText(string text)
        {
            AdjustLocationSize(GetText(), text);
            LocationSignalReceive locationSignalReceive = (LocationSignalReceive)location;
            locationSignalReceive.SetText(text);
        }

        public override string GetText()
        {
            LocationSignalReceive locationSignalReceive = (LocationSignalReceive)location;
            return locationSignalReceive.GetText();
        }
    }
}
