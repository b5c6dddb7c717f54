/*
 * Handles a LocationObject's label: it stores the text on the location and draws it centred inside
 * a horizontal margin. Before new text is stored, the box is grown so the text fits.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BraroBex.BraroBex.Diagrams.TextSetters
{
    class ObjectTextSetter : LocationTextSetter
    {
        /// <summary>
        /// X_MARGIN is split in half for each side. Y_MARGIN is added whole to the measured text
        /// height.
        /// </summary>
        private static readonly int X_MARGIN = 10;
        private static readonly int Y_MARGIN = 10;

        //=============================================================
        public ObjectTextSetter(LocationObject location) : 
                base(location)
        {}
        //=============================================================
        public override void AdjustLocationSize(string originalText, string newText)
        {
            Rectangle rect = location.GetRectangle();
            // Example: a box 100 by 30 with text measuring 90 by 40 at wrap width 90 gives width
            // max(100, 100) = 100 and height max(50, 30) = 50. The box never shrinks.
            Size textSize = Util.GetTextSizeWithWidth(newText, rect.Width - X_MARGIN);
            int width = System.Math.Max(textSize.Width + X_MARGIN, rect.Width);
            int height = System.Math.Max(textSize.Height + Y_MARGIN, rect.Height);
            location.ResizeTo(new Size(width, height));
        }
        //===========================================================
        public override Rectangle GetTextRectangle(string text)
        {
            // The bounds are inset 5 on each side and keep the full box height, and the text is
            // centred in them both ways.
            Rectangle boundRect = new Rectangle(location.GetRectangle().X
                    + X_MARGIN / 2, 
                    location.GetRectangle().Y, location.GetRectangle().Width 
                    - X_MARGIN,
                    location.GetRectangle().Height);
            Rectangle textRectangle = Util.GetAlignedPosition(boundRect, 
                    GetTextSizeWithWidthAndValidation(text, 
                    location.GetRectangle().Width - X_MARGIN), 
                    Util.VerticalAlignment.Middle, Util.HorizontalAlignment.Centre);
            return textRectangle;
        }
        //===========================================================
        public override void SetText(string text)
        {
            // The box is resized for the new text before that text is stored on the location.
            AdjustLocationSize(GetText(), text);
            LocationObject location = (LocationObject) this.location;
            location.SetText(text);
        }
        //============================================================
        public override string GetText()
        {
            LocationObject location = (LocationObject) this.location;
            return location.GetText();
        }
    }
}
