/*
 * Edits a class shape's name by reading and writing the attached model element's name. It lays the
 * name out across the widest of the class's other texts and sets the first-line height from the
 * wrapped name. After the name changes, it hands back setters for those other texts so they can be
 * laid out again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams.TextSetters
{
	class ClassNameTextSetter:LocationTextSetter
	{
		private readonly LocationClass locationClass;

		public ClassNameTextSetter(Location location):base(location)
		{
			locationClass = (LocationClass)location;
		}

		/// <summary>
		/// Without a model element, the new text is discarded.
		/// </summary>
		public override void SetText(string text)
		{
			var temp = locationClass.GetModelElement();
			if (temp != null)
			{
				temp.SetName (text);
			}
		}

		public override string GetText()
		{
			var temp = locationClass.GetModelElement();
			if (temp != null)
			{
				return (temp.GetName ());
			}

			return "";
		}
        /// <summary>
        /// Works on a clone, so positioning each text (indexes 1 onward; the first text is skipped)
        /// does not move anything on the real location. Returns the larger of the box width and the
        /// widest of those texts.
        /// </summary>
        private int GetMaxWidth(Location location)
        {
            int width = location.GetRectangle().Width;
            if (location is MultipleTextsLocation)
            {
                MultipleTextsLocation temp = (MultipleTextsLocation)location.Clone();
                for (int i = 1; i < temp.GetNoOfTexts(); i++)
                {
                    TextSetter setter = TextSetterFactory.GetFactory().Factory((Location)temp, i);
                    setter.AdjustTextPosition();
                    width = Math.Max(width, setter.GetTextRectangle().Width);
                }
            }

            return width;
        }
        /// <summary>
        /// Leaves a 10-pixel margin on each side and places the name top-centred.
        /// </summary>
        public override Rectangle GetTextRectangle(string text)
		{
			int x = location.GetRectangle().X;
			int y = location.GetRectangle().Y;
            int width = GetMaxWidth(location);
			int height = location.GetRectangle().Height;
			var pos = Util.GetAlignedPosition(new Rectangle(x +10, y, width - 20, height),
				GetTextSizeWithWidthAndValidation(
					text, width - 20), Util.VerticalAlignment.Top, Util.HorizontalAlignment.Centre);
			return pos;
		}

		/// <summary>
		/// Changes only the first-line height: it is the height of the wrapped new name, but never
		/// less than FIRST_LINE_HEIGHT.
		/// </summary>
		public override void AdjustLocationSize(string originalText, string newText)
		{
            int width = GetMaxWidth(location);
            int necessaryWidth = width - 20;
            int height = GetTextSizeWithWidthAndValidation(newText, necessaryWidth).Height;

            height = Math.Max(height, LocationClass.FIRST_LINE_HEIGHT);
            LocationClass locationClass = (LocationClass)location;
            locationClass.SetFirstLineHeight(height);
        }

        /// <summary>
        /// Returns setters for texts 1 to n-1. The name's own index 0 is excluded.
        /// </summary>
        public override System.Collections.Generic.List<TextSetter> GetDependentTextSetter()
        {
            var result = new System.Collections.Generic.List<TextSetter>();
            var end = locationClass.GetNoOfTexts();
            for (var i = 1; i < end; i++)
            {
                var temp = locationClass.Factory(i);
                result.Add(temp);
            }

            return result;
        }
	}
}
