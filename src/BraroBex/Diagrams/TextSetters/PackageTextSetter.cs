/*
 * Edits the name text shown in a package shape. It stores the text on the LocationPackage and
 * grows the shape so that the text fits.
 */
using System;
using System.Linq;
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams.TextSetters
{
    class PackageTextSetter : LocationTextSetter
    {
        public PackageTextSetter(LocationPackage location) : base(location)
        {
        }

        public override void AdjustLocationSize(string originalText, string newText)
        {
            Rectangle location = this.location.GetRectangle();
            // The text is measured against the width minus 20, which matches the 10-pixel side
            // insets used in GetTextRectangle.
            Size textSize = Util.GetTextSizeWithWidth(newText, location.Width-20);
            // The shape only grows: for example, a 100x60 package whose text measures 90x40
            // becomes 110x70.
            int width = Math.Max(textSize.Width + 20, location.Width);
            int height = Math.Max(textSize.Height + 30, location.Height);

            this.location.ResizeTo(new Size(width, height));
        }

        public override Rectangle GetTextRectangle(string text)
        {
            // The text area starts 10 pixels in from the left and the top, and the text is centred
            // both ways inside it.
            int x = this.location.GetRectangle().X + 10;
            int y = this.location.GetRectangle().Y + 10;
            int width = this.location.GetRectangle().Width;
            int height = this.location.GetRectangle().Height - 10;


            Rectangle textRectangle = Util.GetAlignedPosition(new Rectangle(x, y, width - 20, height), GetTextSizeWithWidthAndValidation(text, width - 20),
                Util.VerticalAlignment.Middle, Util.HorizontalAlignment.Centre);

            return textRectangle;
        }

        public override void SetText(string text)
        {
            // The size is adjusted before the new text is stored, and the current text from
            // GetText is passed as the original.
            AdjustLocationSize(GetText(), text);
            ((LocationPackage)location).SetText(text);
        }

        public override string GetText()
        {
            return ((LocationPackage)location).GetText();
        }
    }
}
