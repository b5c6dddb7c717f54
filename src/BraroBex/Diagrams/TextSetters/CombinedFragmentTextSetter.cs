/*
 * Edits the label in a combined fragment's heading. Setting text first resizes the heading to fit
 * the new text within the fragment, then stores the text on the fragment. The text rectangle is
 * placed inside the heading, inset 10 pixels on each side, vertically centred and left-aligned.
 */
using System.Drawing;
using BraroBex.BraroBex.ModelElements;

namespace BraroBex.BraroBex.Diagrams.TextSetters
{
    class CombinedFragmentTextSetter : LocationTextSetter 
    {
        /// <summary>
        /// Refers to the same object the base class keeps as location, already typed, so the
        /// heading methods need no cast.
        /// </summary>
        private LocationCombinedFragment locationCombinedFragment;
        public CombinedFragmentTextSetter(LocationCombinedFragment location ) :  base (location) 
        {
            this.locationCombinedFragment = location;
        }
        public override void AdjustLocationSize(string originalText, string newText)
        {
            Rectangle rect = this.locationCombinedFragment.GetHeadingRectangle();
            Size textSize = Util.GetTextSize(newText);
            // Width is the text width plus 20, but never below the minimum heading width. The
            // second step caps it at the fragment width minus 20, and that cap wins even over the
            // minimum. Example: in a 120-wide fragment the heading is always 100 wide, because
            // min(100, anything ≥ 170 or ≥ the minimum) is at most 100.
            int newWidth = System.Math.Max((int)textSize.Width + 20, LocationCombinedFragment.MIN_HEADING_WIDTH);
            newWidth = System.Math.Min(locationCombinedFragment.GetRectangle().Width - 20, newWidth);
            // Only the heading width changes; its height stays as it was.
            this.locationCombinedFragment.SetHeadingSize(new Size(newWidth, rect.Height));
        }

        public override Rectangle GetTextRectangle(string text)
        {
            Rectangle tempHeaderRect = locationCombinedFragment.GetHeadingRectangle();
            int headerX = tempHeaderRect.X;
            tempHeaderRect = locationCombinedFragment.GetHeadingRectangle();
            int headerY = tempHeaderRect.Y;
            tempHeaderRect = locationCombinedFragment.GetHeadingRectangle();
            int headerWidth = tempHeaderRect.Width;
            int headerHeight = locationCombinedFragment.GetHeadingRectangle().Height;
            // Text is measured at the full heading width, while the placement box below is 20
            // narrower.
            Size textSize = GetTextSizeWithWidthAndValidation(text, headerWidth);
            Rectangle rect = Util.GetAlignedPosition(new Rectangle(headerX + 10, headerY, headerWidth - 20, headerHeight), textSize, Util.VerticalAlignment.Middle, Util.HorizontalAlignment.Left);
            return rect;
        }

        public override void SetText(string text)
        {
            // The heading is resized before the new text is stored, so the size fits the text
            // being set.
            AdjustLocationSize(GetText(), text);
            LocationCombinedFragment locationCombinedFragment = (LocationCombinedFragment) this.location;
            locationCombinedFragment.SetText(text);
        }

        public override string GetText()
        {
            LocationCombinedFragment locationCombinedFragment = (LocationCombinedFragment)this.location;
            return locationCombinedFragment.GetText();
        }
    }
}
