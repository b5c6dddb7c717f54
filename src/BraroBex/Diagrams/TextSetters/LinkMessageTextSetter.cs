/*
 * A text setter for message links. It writes the text straight onto the link and takes the text
 * rectangle unchanged from the base LinkTextSetter.
 */
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams.TextSetters
{
    class LinkMessageTextSetter : LinkTextSetter
    {
        public LinkMessageTextSetter(Link link) : base(link) { }
        public override void SetText(string text)
        {
            // Only the link's text is changed; no size adjustment runs for links.
            link.SetLinkText(text);
        }

        public override Rectangle GetTextRectangle()
        {
            Rectangle rect = base.GetTextRectangle();
           
            return rect;
        }
    }
}
