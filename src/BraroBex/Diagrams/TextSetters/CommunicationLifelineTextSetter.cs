/*
 * Text handling for a communication lifeline. The shape grows to fit new text, with 10-pixel
 * margins on each axis, and never shrinks. The text is centred in the shape, inset horizontally.
 * SetText resizes the shape first and then stores the text on the lifeline.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BraroBex.BraroBex.Diagrams.TextSetters {
    class CommunicationLifelineTextSetter : LocationTextSetter {
        private static readonly int X_MARGIN = 10;
        private static readonly int Y_MARGIN = 10;

        public CommunicationLifelineTextSetter(LocationCommunicationLifeline location) : base(location) {

        }

        /// <summary>
        /// Text is measured at the current width minus the margin. Each dimension keeps the larger
        /// of the text size plus the margin and the current size. Example: a 100 by 40 shape with
        /// text measuring 90 by 50 becomes 100 by 60.
        /// </summary>
        public override void AdjustLocationSize(String originalText, String newText) {
            Rectangle rect = this.location.GetRectangle();            
            Size textSize = Util.GetTextSizeWithWidth(newText, rect.Width - X_MARGIN);
            int width = Math.Max(textSize.Width + X_MARGIN, rect.Width);
            int height = Math.Max(textSize.Height + Y_MARGIN, rect.Height);
            this.location.ResizeTo(new Size(width, height));
        }

        public override Rectangle GetTextRectangle(String text) {
            int x = this.location.GetRectangle().X;
            int y = this.location.GetRectangle().Y;
            int width = this.location.GetRectangle().Width;
            int height = this.location.GetRectangle().Height;

            // The text area is inset by 5 pixels on each side and uses the full height. The text
            // is centred inside it both ways.
            Rectangle rect = Util.GetAlignedPosition(new Rectangle(x + X_MARGIN / 2, y, width - X_MARGIN, height), this.GetTextSizeWithWidthAndValidation(text, width - X_MARGIN), Util.VerticalAlignment.Middle, Util.HorizontalAlignment.Centre);
            return rect;            
        }

        public override void SetText(string text) {
            // Resizing happens before the text is stored, so the new text is measured against the
            // old rectangle.
            this.AdjustLocationSize(this.GetText(), text);
            LocationCommunicationLifeline lifeline = (LocationCommunicationLifeline)this.location;
            lifeline.SetText(text);
        }

        public override string GetText() {
            LocationCommunicationLifeline lifeline = (LocationCommunicationLifeline)this.location;
            return lifeline.GetText();
        }
    }
}
