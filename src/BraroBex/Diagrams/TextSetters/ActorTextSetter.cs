/*
 * Computes where an actor's name is drawn. The name is placed at the bottom centre of the actor's
 * rectangle, and its measuring width is the larger of the text's own width and the actor's width.
 */
using System;
using System.Drawing;
using BraroBex.BraroBex.ModelElements;

namespace BraroBex.BraroBex.Diagrams.TextSetters
{
    class ActorTextSetter : LocationModelElementTextSetter
    {
        private readonly int MAX_ACTOR_TEXT_WIDTH = 200;

        /// <summary>
        /// The cast means that passing any location other than a LocationActor throws
        /// InvalidCastException at construction.
        /// </summary>
        public ActorTextSetter(Location location) : base((LocationActor)location)
        {
        }

        public override Rectangle GetTextRectangle(string text)
        {
            int x = this.location.GetRectangle().X;
            int y = this.location.GetRectangle().Y;
            int width = this.location.GetRectangle().Width;
            int height = this.location.GetRectangle().Height;
            int fontH = BraroBexProperties.GetInstance().GetFont().Height;
            int textWidth = GetTextSizeAndValidation(text).Width;

            // Example: with an actor 40 wide and text measuring 120, the text is laid out 120 wide
            // and extends beyond both sides of the figure.
            int tempWidth = Math.Max(textWidth, width);

            Rectangle tempRetangle = Util.GetAlignedPosition(new Rectangle(x, y, width, height), GetTextSizeWithWidthAndValidation(text, tempWidth), Util.VerticalAlignment.Bottom, Util.HorizontalAlignment.Centre);

            return tempRetangle;
        }
    }
}
