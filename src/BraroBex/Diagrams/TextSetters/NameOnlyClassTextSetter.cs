/*
 * Keeps the text of a name-only class box fitted and centred. Setting new text first grows the box
 * to fit that text, wrapped to the inner width, and only then stores it on the
 * LocationNameOnlyClass. GetTextRectangle centres the text inside the box minus a horizontal
 * margin.
 */
using System;
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams.TextSetters
{
    class NameOnlyClassTextSetter : LocationTextSetter
    {
        public NameOnlyClassTextSetter(LocationNameOnlyClass location) : base(location)
        {

        }

        /// <summary>
        /// The box only grows: each side is the larger of its current size and the measured text
        /// plus margin. Example: a 100 by 40 box whose text wraps at width 90 to 90 by 55 becomes
        /// 100 by 65.
        /// </summary>
        public override void AdjustLocationSize(String originalText, string newText)
        {
            Rectangle oldSize = location.GetRectangle();
            Size textSize = Util.GetTextSizeWithWidth(newText, oldSize.Width - X_MARGIN);
            int width = Math.Max(textSize.Width + X_MARGIN, oldSize.Width);
            int height = Math.Max(textSize.Height + Y_MARGIN, oldSize.Height);
            location.ResizeTo(new Size(width, height)); ;
        }

        public override Rectangle GetTextRectangle(String text)
        {
            int x = location.GetRectangle().X;
            int y = location.GetRectangle().Y;
            int width = location.GetRectangle().Width;
            int height = location.GetRectangle().Height;

            // The inner area starts X_MARGIN / 2 in from the left and is X_MARGIN narrower,
            // leaving 5 pixels on each side. The text is centred both ways inside it.
            Rectangle textPosition = Util.GetAlignedPosition(new Rectangle(x + X_MARGIN / 2, y, width - X_MARGIN, height),
                                                               GetTextSizeWithWidthAndValidation(text, width - X_MARGIN),
                                                               Util.VerticalAlignment.Middle,
                                                               Util.HorizontalAlignment.Centre);
            return textPosition;
        }

        public override void SetText(string text)
        {
            // Resizing runs before the text is stored, so GetText here still returns the old text.
            AdjustLocationSize(this.GetText(), text);
            // The constructor only accepts a LocationNameOnlyClass, which is what lets this cast
            // hold.
            LocationNameOnlyClass nameClass = (LocationNameOnlyClass)location;
            nameClass.SetText(text);
        }
        public override string GetText()
        {
            LocationNameOnlyClass nameClass = (LocationNameOnlyClass)location;
            return nameClass.GetText();
        }
        /// <summary>
        /// Static readonly fields are set before the type is first used, so declaring them last
        /// does not affect the methods above.
        /// </summary>
        private static readonly int X_MARGIN = 10;
        private static readonly int Y_MARGIN = 10;
    }
}
