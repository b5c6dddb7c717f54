/*
 * Sizes and places the text of a note location, whose text is stored on the LocationNote itself.
 */
using System;
using System.Linq;
using BraroBex.BraroBex;
using BraroBex.BraroBex.Diagrams;

using System.Drawing;
namespace BraroBex.BraroBex.Diagrams.TextSetters
{
    class NoteTextSetter : LocationTextSetter
    {
        public NoteTextSetter(LocationNote locationNote)
            : base(locationNote)
        {
        }

        /// <summary>
        /// Grows the note to fit the text measured at the inner width, with a 10 pixel margin on
        /// each side, and never shrinks it. For example, on a 150x62 note, text measuring 120x60
        /// gives max(140,150)=150 by max(80,62)=80.
        /// </summary>
        public override  void AdjustLocationSize(string originalText, string newText)
        {
            Rectangle locationRectangle = location.GetRectangle();
            Size textSize = Util.GetTextSizeWithWidth(newText, locationRectangle.Width - 20);
            int  width = Math.Max(textSize.Width + 20, locationRectangle.Width);
            int height = Math.Max(textSize.Height + 20, locationRectangle.Height);
            location.ResizeTo(new Size(width, height));
        }

        public override Rectangle GetTextRectangle(string text)
        {
            int locationRectangleX, locationRectangleY, locationRectangleWidth, locationRectangleHeight;
            Rectangle textRectangle;
            locationRectangleX = location.GetRectangle().X;
            locationRectangleY = location.GetRectangle().Y;
            locationRectangleWidth = location.GetRectangle().Width;
            locationRectangleHeight = location.GetRectangle().Height;
            // The measured size is passed without clamping to the inner area, and the result is
            // centred in both directions.
            textRectangle = Util.GetAlignedPosition(new Rectangle(locationRectangleX + 10, locationRectangleY, locationRectangleWidth - 20, locationRectangleHeight), GetTextSizeWithWidthAndValidation(text, locationRectangleWidth - 20), Util.VerticalAlignment.Middle, Util.HorizontalAlignment.Centre);
            return textRectangle;
        }

        public override void SetText(string text)
        {
            LocationNote locationNote = (LocationNote)location;
            // Stores the text directly; resizing is left to AdjustLocationSize, which this method
            // does not call.
            locationNote.SetText(text);
        }

        public override string GetText()
        {
            LocationNote locationNote = (LocationNote)location;
            return locationNote.GetText();
        }
    }
}
