/*
 * Sizes and places the text of an inline interaction location as a plain rectangle with 10 units
 * of padding on each side. AdjustLocationSize measures the text at the inner width and only ever
 * enlarges the location. GetTextRectangle centers the text in the padded box, and SetText resizes
 * for the new text before storing it on the location.
 */
using System;
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams.TextSetters
{
    class InlineInteractionTextSetter : LocationTextSetter
    {
        public InlineInteractionTextSetter(LocationInlineInteraction location) : base(location) { }

        public override void AdjustLocationSize(string originalText, string newText)
        {
            Rectangle drawingRectangle = location.GetRectangle();

            Size textSize = Util.GetTextSizeWithWidth(newText, drawingRectangle.Width - 20);

            // Math.Max keeps the current size when the text already fits, so removing text never
            // shrinks the location.
            int width = Math.Max(textSize.Width + 20, drawingRectangle.Width);
            int height = Math.Max(textSize.Height + 20, drawingRectangle.Height);

            location.ResizeTo(new Size(width, height));
        }

        public override Rectangle GetTextRectangle(string text)
        {
            Rectangle drawingRectangle = location.GetRectangle();
            int x = drawingRectangle.X;
            int y = drawingRectangle.Y;
            int width = drawingRectangle.Width;
            int height = location.GetRectangle().Height;

            Rectangle textArea = Util.GetAlignedPosition(new Rectangle(x + 10, y, width - 20, height),
                GetTextSizeWithWidthAndValidation(text, width - 20), Util.VerticalAlignment.Middle, Util.HorizontalAlignment.Centre);
            return textArea;
        }

        public override void SetText(string text)
        {
            // Resizing runs before the text is stored, so the location already fits the new text.
            AdjustLocationSize(GetText(), text);
            LocationInlineInteraction locationInlineInteraction = (LocationInlineInteraction)location;
            locationInlineInteraction.SetText(text);
        }

        public override string GetText()
        {
            LocationInlineInteraction locationInlineInteraction = (LocationInlineInteraction)location;
            return locationInlineInteraction.GetText();
        }
    }
}
