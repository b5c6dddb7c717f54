/*
 * Shows and edits a duration constraint's text and places it top-centred in the constraint's
 * rectangle. SetText resizes the shape before storing the new text.
 */
using System;
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams.TextSetters
{
	class DurationConstraintTextSetter:LocationTextSetter
	{

		public DurationConstraintTextSetter(LocationDurationConstraint location)
			:base(location)
		{
		}

		/// <summary>
		/// The wrap width is the larger of the unwrapped text width and the box width, so the text
		/// is never wrapped narrower than the box.
		/// </summary>
		public override Rectangle GetTextRectangle(string text)
		{
			var x = location.GetRectangle().X;
			var y = location.GetRectangle().Y;
			var width = location.GetRectangle().Width;
			var height = location.GetRectangle().Height;
			var fontSize = BraroBexProperties.GetInstance().GetFont().Height;
			var textWidth = GetTextSizeAndValidation(text).Width;
			var maxWidth = Math.Max(textWidth, width);

			var pos = Util.GetAlignedPosition(new Rectangle(x, y, width, height),
				GetTextSizeWithWidthAndValidation(
					text, maxWidth), Util.VerticalAlignment.Top, Util.HorizontalAlignment.Centre);

			return pos;
		}

		public override void SetText(string text)
		{
			// Must run before SetText on the location, because GetText still returns the old text
			// here.
			AdjustLocationSize(GetText(), text);
			var durationConstraintLocation = (LocationDurationConstraint)location;
			durationConstraintLocation.SetText(text);
		}

		public override string GetText()
		{
			var durationConstraintLocation = (LocationDurationConstraint)location;
			return durationConstraintLocation.GetText();
		}

	}
}
