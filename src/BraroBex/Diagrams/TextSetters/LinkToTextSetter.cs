/*
 * Edits a link's "to"-end text. The stored text goes through the link's "to" text, and the editing
 * text through slot 2. The editing rectangle is kept at least one font line tall.
 */
using System.Drawing;
using BraroBex.BraroBex.ModelElements;
using BraroBex.BraroBex.Diagrams.TextSetters;

namespace BraroBex.BraroBex.Diagrams.TextSetters
{
	class LinkToTextSetter:LinkTextSetter
	{
		/// <summary>
		/// Slot number passed to the link to select the "to" editing text.
		/// </summary>
		private const int TO_LINK_TEXT = 2;

		public LinkToTextSetter(Link link):base(link)
		{
			this.link = link;
		}

		public override void SetText(string text)
		{
			link.SetLinkToText(text);
		}

		public override void SetEditingText(string text)
		{
			link.SetEditingText(text, TO_LINK_TEXT);
		}

		public override string GetText()
		{
			// Yields an empty string when the link has no "to" text.
			if (link.GetLinkToText() != null)
				return link.GetLinkToText().GetText();
			else
				return "";
		}

		public override Rectangle GetTextRectangle()
		{
			Rectangle realRect = link.GetToTextRectangle();
			int w = realRect.Width;
			int h = realRect.Height;

			return new Rectangle(realRect.X, realRect.Y, w, h);
		}

		/// <summary>
		/// A rectangle shorter than the font is grown upward, keeping its bottom edge. Example:
		/// height 10 with a font height of 16 moves Y up by 6 and sets the height to 16.
		/// </summary>
		public override Rectangle GetEditingTextRectangle()
		{
			var realRect = link.GetToEditingTextRectangle();
			int width = realRect.Width;
			int height = realRect.Height;
			int y = realRect.Y;
			int fontH = BraroBexProperties.GetInstance().GetFont().Height;
			if (height < fontH)
			{
				y -= (fontH - height);
				height = fontH;
			}

			return new Rectangle(realRect.X, y, width, height);
		}

		public override string GetEditingText()
		{
			if (link.GetEditingText(TO_LINK_TEXT) != null)
				return link.GetEditingText(TO_LINK_TEXT).GetText();
			else
				return "";
		}

		public override LinkText GetLinkText()
		{
			return link.GetLinkToText();
		}
	}

}
