/*
 * Holds a font style for a run of characters, given by a start index and a length, together with a
 * rectangle. All fields are set in the constructor and exposed through getters only.
 */
using System.Drawing;

namespace BraroBex.UI.Visibles
{
    public class TextStyle
    {
        private int startIndex;
        private int length;
        private FontStyle fontStyle;
        private Rectangle rectangle;

        public TextStyle(int startIndex,int length,FontStyle fontStyle,Rectangle rectangle)
        {
            this.startIndex = startIndex;
            this.length = length;
            this.fontStyle = fontStyle;
            // Rectangle is a value type, so later changes to the caller's variable do not reach
            // this field.
            this.rectangle = new Rectangle(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
        }

        public int GetStartIndex()
        {
            return startIndex;
        }

        public int GetLength()
        {
            return length;
        }

        public FontStyle GetFontStyle()
        {
            return fontStyle;
        }

        public Rectangle GetRectangle()
        {
            return rectangle;
        }

    }
}
