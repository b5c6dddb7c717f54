/*
 * Sizes and places the label of a timing lifeline, whose text runs along the lifeline's height.
 * Measurement wraps the text to the rectangle height minus 20 and then swaps width and height, so
 * the shape and the drawn text box follow the rotated text. The editing box uses the measured size
 * without the swap. Setting text resizes the lifeline first and then stores the text.
 */
using System;
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams.TextSetters
{
    class TimingLifelineTextSetter : LocationTextSetter
    {
        public TimingLifelineTextSetter(LocationTimingLifeline location)
            : base(location)
        {
        }

        public override void AdjustLocationSize(string originalText, string newText)
        {
            Rectangle rectangle = this.location.GetRectangle();

            // Wrapping uses the height because the text runs vertically.
            Size textSize = Util.GetTextSizeWithWidth(newText, rectangle.Height - 20);
            // Width comes from the text height and height from the text width, each plus 20, and
            // neither shrinks. Example: a 40 by 200 lifeline with text measuring 150 by 15 gives
            // width max(35, 40) = 40 and height max(170, 200) = 200.
            int width = Math.Max(textSize.Height + 20, rectangle.Width);
            int height = Math.Max(textSize.Width + 20, rectangle.Height);

            this.location.ResizeTo(new Size(width, height));
        }

        public override Rectangle GetTextRectangle(string text)
        {
            Rectangle rectangle = new Rectangle(
                location.GetRectangle().X,
                location.GetRectangle().Y,
                location.GetRectangle().Width,
                location.GetRectangle().Height);
            Size textSize = GetTextSizeWithWidthAndValidation(text, rectangle.Height - 20);
            // The swap gives the footprint of the rotated text, which is then left-aligned and
            // vertically centred inside a 10-pixel side inset.
            textSize = new Size(textSize.Height, textSize.Width);
            Rectangle txRectangle = Util.GetAlignedPosition(new Rectangle(rectangle.X + 10,
                                                        rectangle.Y,
                                                        rectangle.Width - 20,
                                                        rectangle.Height),
                                           textSize,
                                           Util.VerticalAlignment.Middle,
                                           Util.HorizontalAlignment.Left);
            return txRectangle;
        }

        public override void SetText(string text)
        {
            AdjustLocationSize(this.GetText(), text);
            LocationTimingLifeline locationTimingLifeline = (LocationTimingLifeline)this.location;
            locationTimingLifeline.SetText(text);
        }

        public override string GetText()
        {
            LocationTimingLifeline locationTimingLifeline = (LocationTimingLifeline)this.location;
            return locationTimingLifeline.GetText();
        }

        public override Rectangle GetEditingTextRectangle()
        {
            Rectangle rectangle = new Rectangle(
                location.GetRectangle().X,
                location.GetRectangle().Y,
                location.GetRectangle().Width,
                location.GetRectangle().Height);
            // Measures the editing text with the same wrap width but keeps it unswapped, so the
            // edit box is laid out horizontally within the same inset area.
            Size textSize = GetTextSizeWithWidthAndValidation(location.GetEditingText(), rectangle.Height - 20);
            Rectangle txRectangle =
                Util.GetAlignedPosition(new Rectangle(rectangle.X + 10,
                    rectangle.Y,
                    rectangle.Width - 20,
                    rectangle.Height),
                textSize,
                Util.VerticalAlignment.Middle,
                Util.HorizontalAlignment.Left);
            return txRectangle;
        }
    }
}
