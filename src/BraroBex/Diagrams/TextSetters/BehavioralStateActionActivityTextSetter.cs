/*
 * Connects the text editor to one action/activity line of a LocationBehavioralState, chosen by
 * index. SetText hands the text and index to ParseActionActivity, and GetText reads the line back.
 * GetTextRectangle places the edit box on the row for that index below the separator.
 * AdjustLocationSize grows the state's height to fit every row and widens it for long text.
 */
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams.TextSetters
{
    internal class BehavioralStateActionActivityTextSetter : LocationTextSetter
    {
        private LocationBehavioralState locationBehaviouralState;
        private int index;

        /// <summary>
        /// This constructor leaves index at 0, so it edits the first line.
        /// </summary>
        public BehavioralStateActionActivityTextSetter(Location location)
            : base(location)
        {
            // The cast throws InvalidCastException if the location is not a
            // LocationBehavioralState.
            locationBehaviouralState = (LocationBehavioralState)location;
        }

        public BehavioralStateActionActivityTextSetter(Location location, int index)
            : base(location)
        {
            locationBehaviouralState = (LocationBehavioralState)location;
            this.index = index;
        }

        public override void SetText(string text)
        {
            locationBehaviouralState.ParseActionActivity(text, index);
        }

        public override string GetText()
        {
            // An index at or past the number of lines returns an empty string instead of reading
            // past the end.
            if (locationBehaviouralState.GetNoOfActionsAndActivities() > index)
            {
                return locationBehaviouralState.GetActionActivityAt(index);
            }
            return "";
        }

        public override Rectangle GetTextRectangle(string text)
        {
            int x;
            int y;
            int width;
            int height;
            Rectangle r;
            x = location.GetRectangle().X;
            y = BraroBexProperties.GetInstance().GetFont().Height;
            // The row top is the location's top plus the separator height plus index rows of font
            // height. For example, top 100, separator 25, font height 15 and index 2 give y = 155.
            y = location.GetRectangle().Y + locationBehaviouralState.GetSeparatorHeight() + index * y;
            width = location.GetRectangle().Width;
            height = location.GetRectangle().Height;
            // The box is inset 10 pixels on each side and aligned top-left within the remaining
            // area.
            r = Util.GetAlignedPosition(new Rectangle(x + 10, y, width - 20, height), GetTextSizeWithWidthAndValidation(text, width), Util.VerticalAlignment.Top, Util.HorizontalAlignment.Left);
            return r;
        }

        public override void AdjustLocationSize(string originalText, string newText)
        {
            int separatorHeight = locationBehaviouralState.GetSeparatorHeight();
            int heightOfAction = BraroBexProperties.GetInstance().GetFont().Height;
            int actionCount = locationBehaviouralState.GetNoOfActionsAndActivities();
            // With no lines yet, one row is still reserved, so the state does not collapse below
            // the separator.
            actionCount = System.Math.Max(1, actionCount);
            int width;
            int height;
            int adjustHeight;
            Size size;
            width = location.GetRectangle().Width;
            // For example, 3 lines at font height 15 with separator 25 give 45 + 25 + 5 = 75. If
            // the current height is 100, Math.Max keeps 100, because the height only grows and
            // never shrinks.
            adjustHeight = actionCount * heightOfAction + separatorHeight + 5;
            height = location.GetRectangle().Height;
            adjustHeight = System.Math.Max(adjustHeight, height);
            locationBehaviouralState.SetRectangleHeight(adjustHeight);
            size = GetTextSizeAndValidation(newText);
            // The 20 pixels match the 10-pixel insets used in GetTextRectangle. The width only
            // grows when the new text does not fit and is never reduced here.
            if (size.Width + 20 > width)
            {
                location.SetRectangleWidth(size.Width + 20);
            }
        }
    }
}
