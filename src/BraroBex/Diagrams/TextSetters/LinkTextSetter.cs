/*
 * Routes a link's text editing to the link itself. Editing text always uses slot 1 of the link,
 * and a missing text reads as an empty string. LinkBehaviorTextSetter also copies displayed text
 * onto the link's relationship.
 */
namespace BraroBex.BraroBex.Diagrams.TextSetters
{
	using System.Drawing;
	using global::BraroBex.BraroBex.Relationships;
	using global::BraroBex.BraroBex;
	
	/// <summary>
	/// Description: Override Link Text Setters For Link Only Ability
	/// </summary>
	
	internal class LinkTextSetter : TextSetter
	{
		protected Link link;
		
		public LinkTextSetter(Link link)
		{
			this.link = link;
		}
		
		public override void SetText(string text)
		{
			link.SetLinkText(text);
		}
		
		public override void SetEditingText(string text)
		{
			link.SetEditingText(text, 1);
		}
		
		public override string GetText()
		{
			if (link.GetLinkText() != null)
			{
				return link.GetLinkText().GetText();
			}
			else
			{
				return "";
			}
		}
		
		public override Rectangle GetTextRectangle()
		{
			// Default position next to the line.
			Rectangle textRect = link.GetTextRectangle();
			int width = textRect.Width;
			int height = textRect.Height;
			return new Rectangle(
				textRect.X, 
				textRect.Y, 
				width, 
				height);
		}
		
		/// <summary>
		/// A rectangle shorter than one font line is grown upward to the font height with its
		/// bottom edge kept; for example, height 8 with font height 13 moves y up by 5 and sets
		/// height 13.
		/// </summary>
		public override Rectangle GetEditingTextRectangle()
		{
			Rectangle textRect = link.GetEditingTextRectangle();
			int width = textRect.Width;
			int height = textRect.Height;
			int y = textRect.Y;
			Font textFont = BraroBexProperties.GetInstance().GetFont();
			
			// Adjust for one line text.
			if (height < textFont.Height)
			{
				y -= (textFont.Height - height);
				height = (int)textFont.Height;
			}
			
			return new Rectangle(
				textRect.X, 
				y, 
				width, 
				height);
		}
		
		public override string GetEditingText()
		{
			if (link.GetEditingText(1) != null)
			{
				return link.GetEditingText(1).GetText();
			}
			else
			{
				return "";
			}
		}
		
		public virtual LinkText GetLinkText()
		{
			return link.GetLinkText();
		}
	}
	
	internal class LinkBehaviorTextSetter : LinkTextSetter
	{
		public LinkBehaviorTextSetter(Link link) : base(link)
		{
		}
		
		/// <summary>
		/// The link's text is set first and the relationship's second, so both hold the same
		/// string.
		/// </summary>
		public override void SetText(string text)
		{
			link.SetLinkText(text);
			
			// Set text to the relationship
			Relationship relationship = link.GetRelationship();
			relationship.SetText(text);
		}
	}
}
