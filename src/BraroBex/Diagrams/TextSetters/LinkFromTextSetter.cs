/*
 * Adapts the "from" end text of a link to the LinkTextSetter interface, so a text editor can read,
 * write and place that label without knowing which end it belongs to. Each method forwards to the
 * link's from-specific accessors or to the editing text stored under LinkText.POSITION.FROM. A
 * missing text reads as an empty string.
 */
using BraroBex.BraroBex.Diagrams;
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams.TextSetters
{
    class LinkFromTextSetter : LinkTextSetter
    {
        public LinkFromTextSetter(Link link) : base(link)
        {
            this.link = link;
        }

        public override void SetText(string text)
        {
            link.SetLinkFromText(text);
        }

        public override void SetEditingText(string text)
        {
            link.SetEditingText(text,LinkText.POSITION.FROM);
        }

        public override string GetText()
        {
            if (link.GetLinkFromText() != null)
            {
                return link.GetLinkFromText().GetText();
            }
            return "";
        }

        public override Rectangle GetTextRectangle()
        {
            Rectangle rectangle = link.GetFromTextRectangle();
            int width = rectangle.Width;
            int height = rectangle.Height;

            return new Rectangle(rectangle.X, rectangle.Y, width, height);
        }

        /// <summary>
        /// The editing box is made at least one font line tall. A shorter box grows upward so its
        /// bottom edge stays put: height 8 at y 100 with a 15-pixel font becomes y 93 and height
        /// 15.
        /// </summary>
        public override Rectangle GetEditingTextRectangle()
        {
            Rectangle rectangle = link.GetFromEditingTextRectangle();
            int width = rectangle.Width;
            int height = rectangle.Height;
            int y = rectangle.Y;

            int fontHeight = BraroBexProperties.GetInstance().GetFont().Height;
            if (height < fontHeight)
            {
                y -= (fontHeight - height);
                height = fontHeight;
            }

            return new Rectangle(rectangle.X, y, width, height);

        }

        public override string GetEditingText()
        {
            // The editing text for the FROM position may be absent, so it is checked before its
            // text is read.
            if (link.GetEditingText(LinkText.POSITION.FROM) != null)
            {
                return link.GetEditingText(LinkText.POSITION.FROM).GetText();
            }
            return "";
        }

        public override LinkText GetLinkText()
        {
            return link.GetLinkFromText();
        }
    }
}
