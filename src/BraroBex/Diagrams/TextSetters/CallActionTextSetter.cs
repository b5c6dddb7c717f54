/*
 * Connects text editing to a LocationCallActionNode. Setting text first grows the node to fit the
 * new text, then stores it on the node. The text rectangle is centred in the node, minus a
 * horizontal margin. The casts in SetText and GetText rely on the constructor taking only that
 * node type.
 */
using System;
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams.TextSetters
{
    class CallActionTextSetter : LocationTextSetter
    {
        private static readonly int X_MARGIN = 10;
        private static readonly int Y_MARGIN = 10;

        public CallActionTextSetter(LocationCallActionNode location)
            : base(location)
        {
        }

        /// <summary>
        /// Wraps the text to the node width minus 10 and never shrinks the node. Example: a 120 by
        /// 30 node whose wrapped text measures 100 by 40 gives width max(110, 120) = 120 and height
        /// max(50, 30) = 50.
        /// </summary>
        public override void AdjustLocationSize(string originalText, string newText)
        {
            Rectangle rectangle = this.location.GetRectangle();
            Size textSize = Util.GetTextSizeWithWidth(newText, rectangle.Width - X_MARGIN);

            int width = Math.Max(textSize.Width + X_MARGIN, rectangle.Width);
            int height = Math.Max(textSize.Height + Y_MARGIN, rectangle.Height);

            this.location.ResizeTo(new Size(width, height));
        }

        public override Rectangle GetTextRectangle(string text)
        {
            Rectangle rectangle = new Rectangle(
                location.GetRectangle().X,
                location.GetRectangle().Y,
                location.GetRectangle().Width,
                location.GetRectangle().Height);
            // The text area is inset 5 pixels on each side (half the margin on the left, the whole
            // margin off the width), and the text is centred both ways inside it.
            return Util.GetAlignedPosition(new Rectangle(rectangle.X + X_MARGIN/2,
                                                         rectangle.Y,
                                                         rectangle.Width - X_MARGIN,
                                                         rectangle.Height),
                                           GetTextSizeWithWidthAndValidation(text, rectangle.Width - X_MARGIN),
                                           Util.VerticalAlignment.Middle,
                                           Util.HorizontalAlignment.Centre);
         }

        public override void SetText(string text)
        {
            // The resize runs before the node stores the new text.
            AdjustLocationSize(this.GetText(), text);
            LocationCallActionNode locationCallActionNode = (LocationCallActionNode)this.location;
            locationCallActionNode.SetText(text);
        }

        public override string GetText()
        {
            LocationCallActionNode locationCallActionNode = (LocationCallActionNode)this.location;
            return locationCallActionNode.GetText();
        }
    }
          
}
