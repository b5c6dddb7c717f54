/*
 * Edits and lays out one operation line of a class box, chosen by index. The text is not kept
 * here: setting it hands it to the model element's parser, and reading it asks the element for its
 * formatted text. Layout stacks operation lines one font height apart below the class's second
 * line. Resizing grows the box to hold every operation and the widest formatted line.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using BraroBex.BraroBex.ModelElements;

namespace BraroBex.BraroBex.Diagrams.TextSetters
{
    class ClassOperationTextSetter : LocationTextSetter
    {
        LocationClass locationClass;
        /// <summary>
        /// Left at 0 when the one-argument constructor is used, so that setter targets the first
        /// operation.
        /// </summary>
        int index;

        public ClassOperationTextSetter(Location location) :
                base(location)
        {
            // The cast throws InvalidCastException if the location is not a LocationClass.
            locationClass = (LocationClass) location;
        }

        public ClassOperationTextSetter(Location location,
                int index) : base(location)
        {
            locationClass = (LocationClass) location;
            this.index = index;
        }

        public override void SetText(string text)
        {
            ModelElement element = locationClass.GetModelElement();
            // Without a model element the text is discarded.
            if(element != null)
            element.ParseClassOperation(text, index);
        }

        public override string GetText()
        {
            ModelElement element = locationClass.GetModelElement();
            // An index at or past the operation count yields an empty string, so a slot after the
            // last operation shows blank.
            if(element != null && element.GetClassOperations().Count > index)
                return element.GetClassOperationTextAt(index);
            else
                return "";
        }

        public override Rectangle GetTextRectangle(string text)
        {
            int x = location.GetRectangle().X;
            int height = BraroBexProperties.GetInstance().GetFont().Height;

            // Example: rectangle Y 200, second line height 40, font height 15 and index 2 give y =
            // 200 + 40 + 30 = 270.
            int y = location.GetRectangle().Y + locationClass.GetSecondLineHeight() 
                     + index * height;
            int width = location.GetRectangle().Width;
            int heighte = location.GetRectangle().Height;

            // The text is inset 10 on each side, which gives width - 20, and is aligned top-left
            // from the operation's own y.
            Rectangle textRectangle = 
                    Util.GetAlignedPosition(new Rectangle(x + 10, y, width - 20, heighte),
                    GetTextSizeWithWidthAndValidation(text, width), 
                    Util.VerticalAlignment.Top, Util.HorizontalAlignment.Left);
            return textRectangle;
        }

        public override void AdjustLocationSize(string originalText, string newText)
        {
            // Sizes the box from the parsed and re-formatted text rather than from the raw input.
            newText = ClassOperation.Parse(newText).ToString();
            LocationClass locationClass = (LocationClass) location;
            int secondLineHeight = locationClass.GetSecondLineHeight();
            int height = BraroBexProperties.GetInstance().GetFont().Height;

            int noOfOperations = 0;
            if(locationClass.GetModelElement() != null)
                noOfOperations = locationClass.GetModelElement().GetClassOperations().Count;
            // At least one row is reserved, so a class with no operations still keeps room for
            // one.
            noOfOperations = System.Math.Max(1, noOfOperations);

            // Example: 3 operations, font height 15 and second line height 40 give 45 + 40 + 5 =
            // 90. The height only ever grows here.
            int minHeight = noOfOperations * height + secondLineHeight + 5;

            if(minHeight > location.GetRectangle().Height)
                location.SetRectangleHeight(minHeight);


            int width = location.GetRectangle().Width;
            Size textSize = GetTextSizeAndValidation(newText);

            // The extra 20 matches the 10-unit margin on each side used in GetTextRectangle.
            if(textSize.Width + 20 > width)
                location.SetRectangleWidth(textSize.Width + 20);
        }

        public override List<TextSetter> GetDependentTextSetter()
        {
            List<TextSetter> textSetters = new List<TextSetter>();
            int noOfTexts = locationClass.GetNoOfTexts();
            // Asks the class's Factory for setters 0 to GetNoOfTexts() - 2, one fewer than the
            // text count.
            for(int i = 0; i < noOfTexts - 1; i++)
            {
                TextSetter textSetter = locationClass.Factory(i);
                textSetters.Add(textSetter);
            }
            return textSetters;
        }

        public override FontStyle GetFontStyle()
        {
            FontStyle fontSTyle = FontStyle.Regular;
            ModelElement element = location.GetModelElement();
            // Static operations are drawn underlined. The count check comes first, so an index
            // past the end stays regular instead of throwing.
            if(element != null && element.GetClassOperations().Count > index
                    && element.GetClassOperations()[index].GetIsStatic())
            {
                fontSTyle = FontStyle.Underline;
            }

            return fontSTyle;
        }

    }
}
