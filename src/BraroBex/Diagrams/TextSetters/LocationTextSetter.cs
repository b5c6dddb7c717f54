/*
 * Places text centered inside a Location's rectangle and reads and writes that text through the
 * Location itself. It supplies the margin rules that subclasses build on. It also reports the
 * smallest size the location can take while still fitting its text.
 */
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams.TextSetters
{
    class LocationTextSetter : TextSetter
    {
        private readonly int WIDTH_MARGIN = 20;
        private readonly int HEIGHT_MARGIN;

        protected Location location;

        /// <summary>
        /// Bounds of the location as captured by the last TakeSnapShot call.
        /// </summary>
        Rectangle snapShotRectangle;

        public LocationTextSetter(Location location)
        {
            this.location = location;
        }

        public override Rectangle GetTextRectangle(string text)
        {
            int x = location.GetRectangle().X;
            int y = location.GetRectangle().Y;
            int width = location.GetRectangle().Width;
            int height = location.GetRectangle().Height;
            // The text is measured at the width minus 20 and centered both ways in a box inset 10
            // pixels on each side. So a 120-wide location wraps its text at 100 pixels.
            Rectangle rect = Util.GetAlignedPosition(new Rectangle(x + 10, y, width - 20, height), GetTextSizeWithWidthAndValidation(text, width - 20), Util.VerticalAlignment.Middle, Util.HorizontalAlignment.Centre);

            return rect;
        }

        public override Rectangle GetTextRectangle()
        {
            return GetTextRectangle(GetText());
        }

        public override Rectangle GetEditingTextRectangle()
        {
            // Uses the in-progress editing text, so the edit box fits what is being typed.
            return GetTextRectangle(location.GetEditingText());
        }

        public override void SetEditingText(string text)
        {
            location.SetEditingText(text);
        }

        public override void TakeSnapShot()
        {
            snapShotRectangle = new Rectangle(location.GetRectangle().X, location.GetRectangle().Y, location.GetRectangle().Width, location.GetRectangle().Height);
        }

        public override string GetEditingText()
        {
            return location.GetEditingText();
        }

        public override Size GetMinLocationSizeWithText()
        {
            string text = GetText();
            Rectangle rect = location.GetMinRectangle();
            Size size = GetTextSizeWithWidthAndValidation(text, rect.Width - 20);
            // Text is measured at the minimum width less 20. If the text is taller than the
            // minimum rectangle, the measured text size is returned as is: an 80x40 minimum with
            // text measuring 60x55 yields 60x55. Otherwise the minimum size is returned.
            if (size.Height > rect.Height)
            {
                return size;
            }
            else
            {
                return rect.Size;
            }
        }
    }
}
