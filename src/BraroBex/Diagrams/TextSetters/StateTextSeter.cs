/*
 * Text setter for LocationTimingState. SetText grows the shape to fit the new text and then stores
 * it. GetTextRectangle centres the text in the rectangle less a 10-pixel margin at each side.
 */
using System;
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams.TextSetters
{
    class StateTextSeter : LocationTextSetter
    {
        public StateTextSeter(LocationTimingState locationTimingState)
            : base(locationTimingState)
        {
        }
        public override void AdjustLocationSize(String originalText, String newText)
        {
            Rectangle locationRec = location.GetRectangle();
            // Wraps the text to the width less 20, then adds 20 back for margins. A 60 by 20 state
            // with text measuring 38 by 15 stays 60 wide and becomes 35 tall.
            Size locationSize = Util.GetTextSizeWithWidth(newText, locationRec.Width - 20);
            int width = Math.Max(locationSize.Width + 20, locationRec.Width);
            int height = Math.Max(locationSize.Height + 20, locationRec.Height);

            // The size is never reduced, because both dimensions start from the current rectangle.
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

            // The margin is horizontal only; vertically the text is centred in the full height.
            Rectangle alignedPosition = Util.GetAlignedPosition(new Rectangle(locX + 10, locY, locWidth - 20, locHeight), this.GetTextSizeWithWidthAndValidation(text, locWidth - 20), Util.VerticalAlignment.Middle, Util.HorizontalAlignment.Centre);

            return alignedPosition;
        }
        public override void SetText(String text)
        {
            // Resizes from the new text before storing it on the state.
            this.AdjustLocationSize(GetText(), text);
            LocationTimingState note = (LocationTimingState)location;
            note.SetText(text);
        }
        public override String GetText()
        {
            LocationTimingState note = (LocationTimingState)location;
            return note.GetText();
        }
        
    }
}
