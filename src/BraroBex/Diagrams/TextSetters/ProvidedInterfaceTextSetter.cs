/*
 * Lets the text editor work on the "to" end of a link. The displayed text is the link's to-text.
 * The editing text is editing slot 2 on the link. Both getters return an empty string when the
 * text object is missing. The editing rectangle is made at least one font line tall, growing
 * upward so its bottom edge stays put.
 */
using System.Drawing;

using BraroBex.BraroBex.Diagrams.Links;

namespace BraroBex.BraroBex.Diagrams.TextSetters
{
    class ProvidedInterfaceTextSetter: LinkTextSetter
    {
        public ProvidedInterfaceTextSetter(Link link)
            : base(link)
        {
            this.link = link;
        }
 
        /// <summary>
        /// Writes only the to-text; the editing text in slot 2 is set separately through
        /// SetEditingText.
        /// </summary>
        public override void SetText(string text)
        {
            link.SetLinkToText(text);
        }

        public override void SetEditingText(string text)
        {
            // Slot 2 must match the index read back in GetEditingText.
            link.SetEditingText(text,2);
        }

        public override string GetText()
        {
            if (link.GetLinkToText() != null)
            {
                return link.GetLinkToText().GetText();
            }
            else return "";
        }

        /// <summary>
        /// Returns a new rectangle with the same position and size as the link's to-text rectangle.
        /// </summary>
        public override Rectangle GetTextRectangle()
        {
            Rectangle linkToTextRectangle = link.GetToTextRectangle();
            int width = linkToTextRectangle.Width;
            int height = linkToTextRectangle.Height;


            return new Rectangle(linkToTextRectangle.X, linkToTextRectangle.Y, width, height);
        }

        public override Rectangle GetEditingTextRectangle()
        {
            Rectangle linkEditingTextRectangle = link.GetToEditingTextRectangle();
            int width = linkEditingTextRectangle.Width;
            int height = linkEditingTextRectangle.Height;
            int y = linkEditingTextRectangle.Y;
            int textHeight = BraroBexProperties.GetInstance().GetFont().Height;

            // Short rectangles are grown upward. For example, y 100 with height 10 and a font
            // height of 16 becomes y 94 with height 16, and the bottom stays at 110.
            if (height < textHeight)
            {
                y -= textHeight - height;
                height = textHeight;
            }
            return new Rectangle(linkEditingTextRectangle.X, y, width, height);

        }

        public override string GetEditingText()
        {
            if (link.GetEditingText(2) != null)
            {
                return link.GetEditingText(2).GetText();
            }
            else return "";
        }

        /// <summary>
        /// Returns the to-text object itself, not a copy of its string.
        /// </summary>
        public override LinkText GetLinkText()
        {
            return link.GetLinkToText();
        }
    }
}
