/*
 * Sizes and places use-case text inside its location with 10 pixels of padding on each side.
 * AdjustLocationSize keeps the location's position and width and recalculates only its height from
 * the text wrapped to width minus 20. GetTextRectangle centres the text both ways within the same
 * inner band. SetText and GetText go straight to the LocationUseCase.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using BraroBex.BraroBex.Commands;

namespace BraroBex.BraroBex.Diagrams.TextSetters
{
    class UseCaseTextSetter : LocationTextSetter
    {
        public UseCaseTextSetter(Location location)
            : base(location)
        {
        }
        public override void AdjustLocationSize(string originalText,string newText)
        {
            int width;
            int height;
            int longAxis;
            int shortAxis;
            int x;
            int y;

            width = location.GetRectangle().Width;
            height = location.GetRectangle().Height;

            x = location.GetRectangle().X;
            y = location.GetRectangle().Y;

            Size textSize;
            // Text wraps to the inner width, which leaves 10 pixels of padding on each side.
            textSize = Util.GetTextSizeWithWidth(newText, width - 20);
            height = textSize.Height;

            // Both halves use integer division, and the square root is truncated. For example,
            // width 120 and text height 140 give 50² + 70² = 7400, sqrt 86, shortAxis 172, and
            // extraHeight 344 − 120 = 224.
            longAxis = ((int)Math.Pow((width - 20) / 2, 2) + (int)Math.Pow(height / 2, 2));
            longAxis = (int)Math.Sqrt(longAxis);
            shortAxis = longAxis * 2;

            int extraHeight;

            extraHeight = shortAxis * 2 - width;

            // The first test compares the padded text height to the width, not the current height.
            // Text taller than the shape is wide takes the computed extraHeight.
            if (textSize.Height + 20 > width)
            {
                location.SetRectangle(new Rectangle(x, y, width, extraHeight));
            }
            else if (textSize.Height + 20 > location.GetRectangle().Height)
            {
                location.SetRectangle(new Rectangle(x, y, width, textSize.Height + 20));
            }
            else
            {
                location.SetRectangle(new Rectangle(x, y, width, location.GetRectangle().Height));
            }
            
        }

        public override Rectangle GetTextRectangle(string text)
        {
            int x;
            int y;
            int width;
            int height;

            Rectangle newTextRectangle;

            Rectangle locationRectangle = location.GetRectangle();
            x = locationRectangle.X;
            y = locationRectangle.Y;

            Rectangle locationTextRectangle = location.GetRectangle();
            width = locationTextRectangle.Width;
            height = location.GetRectangle().Height;

            // The inner band starts at x + 10, is 20 narrower than the location and uses its full
            // height. The text is centred in it.
            newTextRectangle = Util.GetAlignedPosition(new Rectangle(x + 10, y , width - 20, height),
                GetTextSizeWithWidthAndValidation(text, width - 20),
                Util.VerticalAlignment.Middle,
                Util.HorizontalAlignment.Centre);

            return newTextRectangle;
        }

        public override void SetText(string text)
        {
            LocationUseCase location = (LocationUseCase)this.location;
            location.SetText(text);
        }
        public override string GetText()
        {
            LocationUseCase location = (LocationUseCase)this.location;
            return location.GetText();
        }
    }
}
