/*
 * Text setter for lifelines. It reads and writes the lifeline's own text and places it at the top
 * centre of the lifeline's rectangle, measured by wrapping to that rectangle's width.
 */
using System;
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams.TextSetters
{
    class LifelineTextSetter : LocationTextSetter
    {
        public LifelineTextSetter(LocationLifeline locationLifeline)
            : base(locationLifeline)
        {

        }
        public override void SetText(String text)
        {
            LocationLifeline lifeLine = (LocationLifeline)location;
            lifeLine.SetText(text);
        }

        public override Rectangle GetTextRectangle(String text)
        { 

            Rectangle locationRec = location.GetRectangle();

            // Measures against the full width with no margin, unlike the state and send-signal
            // setters, which subtract 20.
            Rectangle alignedPosition = Util.GetAlignedPosition( locationRec, this.GetTextSizeWithWidthAndValidation(text, locationRec.Width), Util.VerticalAlignment.Top, Util.HorizontalAlignment.Centre); 
          
            return alignedPosition;

        }
        public override String GetText()
        {
            LocationLifeline lifeLine = (LocationLifeline)location;
            return lifeLine.GetText();
        }
     }
}
