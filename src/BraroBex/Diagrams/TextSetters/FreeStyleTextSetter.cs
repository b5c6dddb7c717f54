/*
 * Keeps the text of a free-style text location and sizes the location around it. Setting text
 * first grows the location to fit the new text wrapped at its current width, then stores the text
 * on the location. The text rectangle is the measured text centred both ways inside the location's
 * bounds.
 */
namespace BraroBex.BraroBex.Diagrams.TextSetters {
    using global::BraroBex.BraroBex;
    using global::BraroBex.BraroBex.Diagrams;
    using global::BraroBex.BraroBex.Diagrams.TextSetters;
    using System;
    
    class FreeStyleTextSetter : LocationTextSetter {
        
        /// <summary>
        /// The constructor only accepts a LocationFreeStyleText, which the casts in SetText and
        /// GetText depend on.
        /// </summary>
        public FreeStyleTextSetter(LocationFreeStyleText location) : 
                base(location) {
        }
        
        public override void AdjustLocationSize(string originalText, string newText) {
			System.Drawing.Rectangle rect = this.location.GetRectangle();
			System.Drawing.Size textSize = global::BraroBex.BraroBex.Util.GetTextSizeWithWidth(newText, rect.Width);
			// Taking the maximum means the box only ever grows: a 100x40 box whose new text
			// measures 100x60 becomes 100x60, while shorter text leaves it at 100x40.
			int width = System.Math.Max(textSize.Width, rect.Width);
			int height = System.Math.Max(textSize.Height, rect.Height);
            this.location.ResizeTo(new System.Drawing.Size(width, height));
        }
        
        public override System.Drawing.Rectangle GetTextRectangle(string text) {
			int x = this.location.GetRectangle().X;
			int y = this.location.GetRectangle().Y;
			int width = this.location.GetRectangle().Width;
			int height = this.location.GetRectangle().Height;
			return global::BraroBex.BraroBex.Util.GetAlignedPosition(new System.Drawing.Rectangle(x, y, width, height), GetTextSizeWithWidthAndValidation(text, width), global::BraroBex.BraroBex.Util.VerticalAlignment.Middle, global::BraroBex.BraroBex.Util.HorizontalAlignment.Centre);
        }
        
        public override void SetText(string text) {
			// Resizing runs before the new text is stored, so GetText here still returns the old
			// text.
			this.AdjustLocationSize(GetText(), text);
			LocationFreeStyleText freeStyleLocation = ((LocationFreeStyleText)(this.location));
			freeStyleLocation.SetText(text);
        }
        
        public override string GetText() {
			LocationFreeStyleText freeStyleLocation = ((LocationFreeStyleText)(this.location));
			return freeStyleLocation.GetText();
        }
    }
}
