/*
 * Edits the content text of a behavioral state, the part drawn below its name separator. Text goes
 * through the state's own parser, so the stored and displayed content is the state's normalized
 * form. The edit area and size are worked out from the separator height, and a resize only ever
 * enlarges the location.
 */
using System;
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams.TextSetters
{
    class BehavioralStateContentTextSetter : LocationTextSetter
    {
        LocationBehavioralState locationBehavioralState;

        public BehavioralStateContentTextSetter(Location location)
            : base(location)
        {
            // The location must be a LocationBehavioralState; any other Location throws
            // InvalidCastException here.
            locationBehavioralState = (LocationBehavioralState)location;
        }

        public override void AdjustLocationSize(string originalText, string newText)
        {
            // Without a shown separator nothing is resized. Text is measured at the state width
            // minus a 20-pixel margin. For example, a 100x60 state with a 25-pixel separator and
            // text measuring 70x30 becomes max(90, 100) = 100 wide and max(25 + 30 + 20, 60) = 75
            // high.
            if (locationBehavioralState.GetSeparatorIsShowed())
            {
                Rectangle rect = locationBehavioralState.GetRectangle();
                Size size = Util.GetTextSizeWithWidth(newText, rect.Width - 20);
                int heightOfNameRect = locationBehavioralState.GetSeparatorHeight();

                int newWidth = Math.Max(size.Width + 20, rect.Width);
                int newHeight = Math.Max(heightOfNameRect + size.Height + 20, rect.Height);

                location.ResizeTo(new Size(newWidth, newHeight));
            }
        }

        public override Rectangle GetTextRectangle(string text)
        {
            int x = locationBehavioralState.GetRectangle().X;
            int y = locationBehavioralState.GetRectangle().Y;
            int width = locationBehavioralState.GetRectangle().Width;
            int height = locationBehavioralState.GetRectangle().Height;
            int separatorHeight = locationBehavioralState.GetSeparatorHeight();
            // The edit area starts just under the separator and is inset 3 pixels on the left and
            // right.
            Rectangle rect = new Rectangle(x + 3, y + separatorHeight, width - 6, height - separatorHeight);

            return rect;
        }

        public override void SetEditingText(string text)
        {
            try
            {
                // The invalid-actions-or-activities exception is swallowed so editing can go on;
                // any other exception is rethrown.
                locationBehavioralState.ParseContent(text);
            }
            catch (Exception ex)
            {
                if (ex != Exceptions.GetInstance().GetException(Exceptions.Type.InputTextIsNotValidActionsOrActivities))
                {
                    throw ex;
                }
            }

            // The text passed on is the state's content after the parse attempt, not the raw
            // input.
            text = locationBehavioralState.GetContent();
            base.SetEditingText(text);
        }

        public override void SetText(string text)
        {
            // Unlike SetEditingText, parse errors here are not caught and reach the caller.
            locationBehavioralState.ParseContent(text);
            text = locationBehavioralState.GetContent();
            AdjustLocationSize(GetText(), text);
        }

        public override string GetText()
        {
            return locationBehavioralState.GetContent();
        }
    }
}
