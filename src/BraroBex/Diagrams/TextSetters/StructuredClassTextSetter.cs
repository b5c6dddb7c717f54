/*
 * Edits the name text of a structured class element. Setting text first adjusts the height of the
 * element's first line to the wrapped height of the new text, then stores the text on the element.
 * The text rectangle is top-aligned and centred within the element, inset 10 pixels on each side.
 */
using System.Drawing;
using BraroBex.BraroBex.ModelElements;

namespace BraroBex.BraroBex.Diagrams.TextSetters
{
    class StructuredClassTextSetter : LocationTextSetter 
    {
        public StructuredClassTextSetter(LocationStructuredClass location) : base (location) { }
        public override void AdjustLocationSize(string originalText, string newText)
        {
            int locationWidth = location.GetRectangle().Width;
            // Text wraps within the element width minus 20, matching the inset GetTextRectangle
            // uses.
            int textWidth = locationWidth - 20;
            int textHeight = GetTextSizeWithWidthAndValidation(newText, textWidth).Height;
            // The first line never shrinks below FIRST_LINE_HEIGHT, so short or empty names keep
            // the default height.
            textHeight = System.Math.Max(textHeight, LocationStructuredClass.FIRST_LINE_HEIGHT);
            LocationStructuredClass locationStructuredClass = (LocationStructuredClass) location;
            // Only the first-line height changes; the element's width is left as it is.
            locationStructuredClass.SetFirstLineHeight(textHeight);
        }
 
        public override Rectangle GetTextRectangle(string text)
        {
            Rectangle locationRect = location.GetRectangle();
            int locationX =locationRect.X;
            locationRect = location.GetRectangle();
            int locationY = locationRect.Y;
            locationRect = location.GetRectangle();
            int locationWidth = locationRect.Width;
            int locationHeight = location.GetRectangle().Height;
            Rectangle outsideRectangle = Util.GetAlignedPosition(
                    new Rectangle(locationX + 10, locationY, locationWidth - 20, locationHeight),
                    GetTextSizeWithWidthAndValidation(text, locationWidth - 20),
                    Util.VerticalAlignment.Top,
                    Util.HorizontalAlignment.Centre);
            return outsideRectangle;
        }

        public override void SetText(string text)
        {
            // Resizes before storing, so the first-line height matches the text being set.
            AdjustLocationSize(GetText(), text);
            LocationStructuredClass locationStructuredClass = (LocationStructuredClass)location;
            locationStructuredClass.SetText(text);
        }

        public override string GetText()
        {
            LocationStructuredClass locationStructuredClass = (LocationStructuredClass)location;
            return locationStructuredClass.GetText();
        }
    }
}
