/*
 * Edits an interaction occurrence's text. The text sits below the heading, inset 10 pixels on each
 * side. When new text needs more room, the shape grows to fit but never shrinks.
 */
using System;
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams.TextSetters
{
	class InteractionOccurrenceTextSetter:LocationTextSetter
	{
		/// <summary>
		/// X_MARGIN is the total horizontal inset, 10 per side. Y_MARGIN is the extra space added
		/// below the text.
		/// </summary>
		private static readonly int X_MARGIN = 20;
		private static readonly int Y_MARGIN = 5;

		public InteractionOccurrenceTextSetter(LocationInteractionOccurrence location)
			:base(location)
		{
		}

		/// <summary>
		/// Measures the text at the box width minus 20. Example: in a 150 by 40 box with a 20-high
		/// heading, text measuring 200 by 30 gives width max(220, 150) = 220 and height max(55, 40)
		/// = 55.
		/// </summary>
		public override void AdjustLocationSize(string originalText, string newText)
		{
			var rectangle = location.GetRectangle();
			var size = Util.GetTextSizeWithWidth (newText, rectangle.Width - X_MARGIN);
			var width = Math.Max (size.Width + X_MARGIN, rectangle.Width);
			var headerHeight = ((LocationInteractionOccurrence)location).GetHeadingRectangle().Height;
			var  height = Math.Max (size.Height + headerHeight + Y_MARGIN, rectangle.Height);
			location.ResizeTo(new Size(width, height));
		}

		public override Rectangle GetTextRectangle(string text)
		{
            var x = location.GetRectangle().X;
            var y = location.GetRectangle().Y;
            var width = location.GetRectangle().Width;
            var height = location.GetRectangle().Height;
            var headerHeight = ((LocationInteractionOccurrence)location).GetHeadingRectangle().Height;
            var pos = Util.GetAlignedPosition(new Rectangle(x + X_MARGIN /2 , y + headerHeight, width -X_MARGIN, height - headerHeight),
                GetTextSizeWithWidthAndValidation(
                    text, width- X_MARGIN), Util.VerticalAlignment.Top, Util.HorizontalAlignment.Centre);
			return pos;
		}

		public override void SetText(string text)
		{
		    // Resize first, while GetText still returns the old text.
		    this.AdjustLocationSize(GetText(), text);
			var interactionOccurrenceLocation = (LocationInteractionOccurrence)location;
			interactionOccurrenceLocation.SetText(text);
		}

		public override string GetText()
		{
			var interactionOccurrenceLocation = (LocationInteractionOccurrence)location;
			return interactionOccurrenceLocation.GetText();
		}

	}

}
