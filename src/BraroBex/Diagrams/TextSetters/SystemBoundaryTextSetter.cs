/*
 * Connects a system boundary's name to the text-editing machinery. The text is read and written on
 * the LocationSystemBoundary itself, and laid out top-centred and no wider than the boundary.
 */
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams.TextSetters
{
    class SystemBoundaryTextSetter : LocationTextSetter
    {
        public SystemBoundaryTextSetter(LocationSystemBoundary locationSystemBoundary) : base(locationSystemBoundary)
        {
        }

        public override void SetText(string text)
        {
            // The constructor only accepts a LocationSystemBoundary, so this cast matches the
            // stored location.
            LocationSystemBoundary locationSystemBoundary = (LocationSystemBoundary)location;
            locationSystemBoundary.SetText(text);
        }

        public override Rectangle GetTextRectangle(string text)
        {
            Rectangle rectangle = location.GetRectangle();
            // The boundary's width is the measuring width, so long names are laid out within the
            // boundary's width instead of overflowing sideways.
            Rectangle textRectangle = Util.GetAlignedPosition(rectangle, GetTextSizeWithWidthAndValidation(text, rectangle.Width), Util.VerticalAlignment.Top, Util.HorizontalAlignment.Centre);
            return textRectangle;
        }

        public override string GetText()
        {
            LocationSystemBoundary locationSystemBoundary = (LocationSystemBoundary)location;
            return locationSystemBoundary.GetText();
        }
    }
}
