/*
 * Base class for the objects that measure, place and apply the text of diagram elements. Most
 * members are virtual defaults that do nothing or return placeholders, so a subclass overrides
 * only what its element supports. The protected measuring helpers clamp sizes so text never gets a
 * zero width or a height below one line of the configured font. AdjustTextPosition and
 * AdjustAllDependentTextSetterTextPosition pass resizing on from one setter to the setters that
 * depend on it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BraroBex.BraroBex.Diagrams.TextSetters
{
    public class TextSetter
    {
        /// <summary>
        /// Lower bound for measured widths, so an empty string still yields a non-zero width.
        /// </summary>
        private readonly int MIN_WIDTH = 1;

        public TextSetter()
        {
        }

        protected Size GetTextSizeWithWidthAndValidation(string text, int width)
        {
            Size size = Util.GetTextSizeWithWidth(text, width);
            int newWidth = Math.Max(size.Width, MIN_WIDTH);
            // The height floor is the configured font's line height: empty text measuring 0x0 with
            // a 13-pixel font becomes 1x13.
            int newHeight = Math.Max(size.Height, BraroBexProperties.GetInstance().GetFont().Height);

            return new Size(newWidth, newHeight);
        }

        protected Size GetTextSizeWithWidthAndValidation(string text, int width, FontStyle fontStyle)
        {
            // Same clamping as the overload above, but the text is measured in the given font
            // style.
            Size size = Util.GetTextSizeWithWidth(text, width, fontStyle, true);
            int newWidth = Math.Max(size.Width, MIN_WIDTH);
            int newHeight = Math.Max(size.Height, BraroBexProperties.GetInstance().GetFont().Height);

            return new Size(newWidth, newHeight);
        }

        protected Size GetTextSizeAndValidation(string text)
        {
            // Measures without a width limit, then applies the same minimums.
            Size size = Util.GetTextSize(text);
            int newWidth = Math.Max(size.Width, MIN_WIDTH);
            int newHeight = Math.Max(size.Height, BraroBexProperties.GetInstance().GetFont().Height);

            return new Size(newWidth, newHeight);
        }

        public virtual void SetText(string text, List<bool> hasUnderlines)
        {
        }

        public virtual void SetText(string text)
        {
        }

        public virtual Rectangle GetTextRectangle(string text)
        {
            // Placeholder bounds for setters that do not override placement.
            return new Rectangle(100, 100, 100, 200);
        }

        public virtual Rectangle GetTextRectangle()
        {
            return GetTextRectangle(GetText());
        }

        public virtual string GetText()
        {
            return "";
        }

        public virtual void SetEditingText(string text)
        {
        }

        public virtual string GetEditingText()
        {
            return "";
        }

        public virtual Rectangle GetEditingTextRectangle()
        {
            return new Rectangle(100, 100, 100, 200);
        }

        public virtual List<TextSegment> GetTextSegments()
        {
            return new List<TextSegment>();
        }

        public virtual List<TextSegment> GetEditingTextSegments()
        {
            return new List<TextSegment>();
        }

        public virtual void AdjustTextPosition()
        {
            // Re-runs sizing with the current text as both the old and new value, so a setter can
            // refit its location without a text change.
            AdjustLocationSize(GetText(), GetText());
        }

        public virtual bool GetAllowEnterKey()
        {
            return false;
        }

        public virtual void TakeSnapShot()
        {
        }

        public virtual Size GetMinLocationSizeWithText()
        {
            return new Size(0, 0);
        }

        public virtual void AdjustLocationSize(string originalText, string newText)
        {
        }

        public virtual List<TextSetter> GetDependentTextSetter()
        {
            return new List<TextSetter>();
        }

        /// <summary>
        /// Each setter returned by GetDependentTextSetter refits itself. The base returns an empty
        /// list, so this does nothing unless that method is overridden.
        /// </summary>
        public void AdjustAllDependentTextSetterTextPosition()
        {
            List<TextSetter> textSetters = GetDependentTextSetter();
            foreach (TextSetter textSetter in textSetters)
            {
                textSetter.AdjustTextPosition();
            }
        }

        public virtual FontStyle GetFontStyle()
        {
            return FontStyle.Regular;
        }
    }
}
