/*
 * Holds text to draw with its bounding rectangle, mode and font style, which starts Regular. It
 * also keeps a list of styled ranges, each a TextStyle with a start and end index, its own font
 * style and a rectangle.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace BraroBex.UI.Visibles
{
    class VisibleText
    {
        private String text;
        private Rectangle rectangle;
        private Visible.Mode mode;
        /// <summary>
        /// Ranges are appended in call order. Nothing here checks that they are ordered, within the
        /// text, or non-overlapping.
        /// </summary>
        private List<TextStyle> textStyles;
        private FontStyle fontStyle;

        public VisibleText(String text, Rectangle rectangle, Visible.Mode mode)
        {
            this.text = text;
            // Rectangle is a struct, so the field holds its own copy, independent of the caller's
            // variable.
            this.rectangle = new Rectangle(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
            this.mode = mode;
            textStyles = new List<TextStyle>();
            fontStyle = FontStyle.Regular;
        }
        public void SetFontStyle(FontStyle fontStyle)
        {
            this.fontStyle = fontStyle;
        }
        public FontStyle GetFontStyle()
        {
            return fontStyle;
        }
        public String GetText()
        {
            return text;
        }
        public Rectangle GetRectangle()
        {
            return rectangle;
        }
        public Visible.Mode GetMode()
        {
            return mode;
        }
        public void AddTextStyle( int startIndex, int endIndex, FontStyle fontStyle, Rectangle rectangle)
        {
            TextStyle textStyle = new TextStyle(startIndex, endIndex, fontStyle, rectangle);
            textStyles.Add(textStyle);
        }
        /// <summary>
        /// Returns the live list, so a caller adding or removing entries changes this object's
        /// styles.
        /// </summary>
        public List<TextStyle> GetTextStyles()
        {
            return textStyles;
        }
        public void SetRectangle(Rectangle rectangle)
        {
            this.rectangle = new Rectangle(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);

        }
    }
}
