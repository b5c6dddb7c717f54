/*
 * Edits the text of one attribute row, chosen by index, in a class shape. Reading and writing go
 * through the shape's model element, using GetClassAttributeTextAt and ParseClassAttribute.
 * GetTextRectangle places the row below the class's first line, one font height per index.
 * AdjustLocationSize sets the height of the class's second section from the attribute count and
 * widens the shape when the text is long. GetDependentTextSetter returns the class's other text
 * setters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.ModelElements;

namespace BraroBex.BraroBex.Diagrams.TextSetters
{
    class ClassAttributeTextSetter : LocationTextSetter
    {
        private LocationClass locationClass;
        private int snapShotSecondLineHeight;
        /// <summary>
        /// Zero-based attribute row; the one-argument constructor leaves it at 0, which is the
        /// first attribute.
        /// </summary>
        private int index;

        public ClassAttributeTextSetter(Location location) : base(location)
        {
            // The cast throws InvalidCastException if the location is not a LocationClass.
            this.locationClass = (LocationClass)location;
        }

        public ClassAttributeTextSetter(Location location, int index) : base(location)
        {
            this.locationClass = (LocationClass)location;
            this.index = index;
        }

        public override void SetText(string text)
        {
            ModelElement modelElement = locationClass.GetModelElement();

            // If there is no model element, the text is discarded.
            if(modelElement != null)
            {
                modelElement.ParseClassAttribute(text, index);
            }
        }

        public override string GetText()
        {
            ModelElement modelElt = locationClass.GetModelElement();

            if(modelElt != null)
            {
                // An index past the last attribute, such as a new empty row, reads as an empty
                // string.
                if(modelElt.GetClassAttributes().Count > index)
                {
                    return modelElt.GetClassAttributeTextAt(index);
                }
            }

            return "";
        }

        public override Rectangle GetTextRectangle(string text)
        {

            int x = location.GetRectangle().X;
            int ySpacing = BraroBexProperties.GetInstance().GetFont().Height;
            // Example: with the shape at Y=50, a first line height of 30 and a 15-pixel font,
            // index 2 gives y = 50 + 30 + 2*15 = 110.
            int y = location.GetRectangle().Y + locationClass.GetFirstLineHeight() + index * ySpacing;
            int width = location.GetRectangle().Width;
            int height = location.GetRectangle().Height;


            // The text area is inset 10 pixels on each side and aligned top-left, but the text
            // size is measured against the full width, not the inset width.
            Rectangle textRectangle = Util.GetAlignedPosition(new Rectangle(x + 10, y, (width - 20), height), GetTextSizeWithWidthAndValidation(text, width),
                Util.VerticalAlignment.Top, Util.HorizontalAlignment.Left);

            return textRectangle;
        }

        public override void AdjustLocationSize(string originalText, string newText)
        {
            LocationClass locationClass = (LocationClass)location;
            int firstLineHeight = locationClass.GetFirstLineHeight();
            int ySpacing = BraroBexProperties.GetInstance().GetFont().Height;
            int size = 0;

            if(locationClass.GetModelElement() != null)
            {
                size = locationClass.GetModelElement().GetClassAttributes().Count;
            }

            // At least one row is reserved, even for a class with no attributes.
            size = Math.Max(1, size);

            int width = location.GetRectangle().Width;
            // Example: 3 attributes, a 15-pixel font and a first line of 30 give 45 + 30 + 5 = 80,
            // which is raised to SECOND_LINE_HEIGHT if that is larger.
            int height = size * ySpacing + firstLineHeight + 5;

            height = Math.Max(height, LocationClass.SECOND_LINE_HEIGHT);
            locationClass.SetSecondLineHeight(height);

            Size textSize = GetTextSizeAndValidation(newText);

            // The shape is only ever widened, never narrowed; the extra 20 covers the 10-pixel
            // inset on each side.
            if(textSize.Width + 20 > width)
            {
                location.SetRectangleWidth(textSize.Width + 20);
            }
        }

        /// <summary>
        /// Static attributes are drawn underlined; other attributes and out-of-range indexes use
        /// the regular style.
        /// </summary>
        public override FontStyle GetFontStyle()
        {
            FontStyle fontStyle = FontStyle.Regular;
            ModelElement me = location.GetModelElement();

            if(me != null && me.GetClassAttributes().Count > index)
            {
                ClassAttribute attribute = me.GetClassAttributes()[index];

                if(attribute.GetIsStatic())
                {
                    fontStyle = FontStyle.Underline;
                }
            }

            return fontStyle;
        }

        public override List<TextSetter> GetDependentTextSetter()
        {
            List<TextSetter> list = new List<TextSetter>();
            int size = locationClass.GetNoOfTexts();

            int noOfClassAttributes = locationClass.GetModelElement().GetClassAttributes().Count;
            noOfClassAttributes = Math.Max(1, noOfClassAttributes);

            for(int i=0; i < size; i++)
            {
                // Factory index 1 is left out and every other index from 0 to GetNoOfTexts()-1 is
                // included, so with 4 texts the list holds setters 0, 2 and 3.
                if(i == 1) continue;

                TextSetter textSetter = locationClass.Factory(i);
                list.Add(textSetter);
            }

            return list;
        }
    }
}
