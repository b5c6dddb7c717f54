/*
 * Sizes and places the name of a behavioral state location, which may be split by a separator into
 * a name area above and an event area below. AdjustLocationSize grows the box to fit a new name,
 * and GetTextRectangle centres the name in the area above the separator. SetText resizes the box
 * before storing the name on the state.
 */
using System;
using System.Linq;
using System.Drawing;
using BraroBex.BraroBex;

namespace BraroBex.BraroBex.Diagrams.TextSetters
{
    class BehavioralStateNameTextSetter : LocationTextSetter
    {
        private LocationBehavioralState locationBehavioralState;

        public BehavioralStateNameTextSetter(Location location) : base(location)
        {
            // The cast means this setter only accepts behavioral state locations; any other
            // location type throws InvalidCastException here.
            locationBehavioralState = (LocationBehavioralState)location;
        }

        /// <summary>
        /// Both branches only grow the box and never shrink it. With a separator, the event area
        /// below it keeps its height and the separator moves to the new text height. For example, a
        /// 100x80 box with separator 30 has an event height of 50; text measuring 70x40 gives width
        /// max(90,100)=100, height max(80,50+40)=90 and a new separator of 40.
        /// </summary>
        public override void AdjustLocationSize(string originalText, string newText)
        {
            if (locationBehavioralState.GetSeparatorIsShowed())
            {
                Rectangle locationRectangle = locationBehavioralState.GetRectangle();
                int  separatorHeight = locationBehavioralState.GetSeparatorHeight();
                int  eventHeight = locationRectangle.Height - separatorHeight;
                Size textSize = GetTextSizeWithWidthAndValidation(newText, locationRectangle.Width-20);
                int height = Math.Max(locationRectangle.Height, eventHeight + textSize.Height);
                int width = Math.Max(textSize.Width + 20, locationRectangle.Width);
                locationBehavioralState.SetSeparatorHeight(textSize.Height);
                location.ResizeTo(new Size(width, height));
            }
            else
            {
                Rectangle locationRectangle = locationBehavioralState.GetRectangle();
                Size textSize = GetTextSizeWithWidthAndValidation(newText, locationRectangle.Width - 20);
                int width = Math.Max(textSize.Width + 20, locationRectangle.Width);
                int height = Math.Max(textSize.Height + 20, locationRectangle.Height);
                location.ResizeTo(new Size(width, height));
            }
        }

        /// <summary>
        /// Returns the widest of the location itself and each of its texts from index 1 upward, so
        /// index 0 is not visited. Each visited setter also has AdjustTextPosition run on it.
        /// </summary>
        private int GetMaxWidth(Location location)
        {
            int maxWidth = location.GetRectangle().Width;
            if (location is MultipleTextsLocation)
            {
                MultipleTextsLocation multipleTextsLocation = (MultipleTextsLocation)location;
                for (int i = 1; i < multipleTextsLocation.GetNoOfTexts(); i++ )
                {
                    TextSetter textPaintInterface = TextSetterFactory.GetFactory().Factory(location, i);
                    textPaintInterface.AdjustTextPosition();
                    maxWidth = Math.Max(maxWidth, textPaintInterface.GetTextRectangle().Width);
                }
            }
            return maxWidth;
        }
        
        public override Rectangle GetTextRectangle(string text)
        {
            int locationRectangleX, locationRectangleY, locationRectangleWidth, locationRectangleHeight;
            locationRectangleX = location.GetRectangle().X;
            locationRectangleY = location.GetRectangle().Y;
            locationRectangleWidth = GetMaxWidth(location);
            locationRectangleHeight = location.GetRectangle().Height;
            // With a separator shown, the name is confined to the part above it.
            if (locationBehavioralState.GetSeparatorIsShowed())
            {
                locationRectangleHeight = locationBehavioralState.GetSeparatorHeight();
            }
            Size textSize = GetTextSizeWithWidthAndValidation(text, locationRectangleWidth - 20);
            // Text larger than the area is clamped so the rectangle stays inside the name area.
            // The 10 pixel margin on each side is why the width is reduced by 20.
            int textActualHeight = Math.Min(textSize.Height, locationRectangleHeight);
            int textActualWidth = Math.Min(textSize.Width, locationRectangleWidth - 20);
            Rectangle textRectangle = Util.GetAlignedPosition(new Rectangle(locationRectangleX + 10, locationRectangleY, locationRectangleWidth - 20, locationRectangleHeight), new Size(textActualWidth, textActualHeight), Util.VerticalAlignment.Middle, Util.HorizontalAlignment.Centre);
            return textRectangle;
        }

        public override void SetText(string text)
        {
            // The current name is passed as the original before it is replaced.
            AdjustLocationSize(GetText(), text);
            locationBehavioralState.SetName(text);
        }

        public override string GetText()
        {
            return locationBehavioralState.GetName();
        }
    }
}
