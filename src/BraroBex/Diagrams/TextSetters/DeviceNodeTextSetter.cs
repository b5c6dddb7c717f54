/*
 * Sizes and places the text of a device node below a line one font-height tall. Setting the text
 * first grows the node to fit the new text and only then stores it. The text rectangle is laid out
 * below that line plus 5 pixels, top-aligned and centred, with 10 pixels of margin on each side.
 */
namespace BraroBex.BraroBex.Diagrams.TextSetters
{
	using System;
	using System.Drawing;
	using global::BraroBex.BraroBex;
	using global::BraroBex.BraroBex.Diagrams;
	
	/// <summary>
	/// Description	: Setter and Getter for Device Node Text (below its <<device>> stereotype)
	/// </summary>
	internal class DeviceNodeTextSetter : LocationTextSetter
	{
		private static readonly int X_MARGIN = 20;
		private static readonly int Y_MARGIN = 5;
		
		public DeviceNodeTextSetter(LocationDeviceNode location) : base(location)
		{
		}
		
		public override void AdjustLocationSize(string originalText, string newText)
		{
			Rectangle rectangle = location.GetRectangle();
			// The text wraps to the current width minus the margin, and the node only ever grows.
			// Example: a 100x60 node whose wrapped text measures 80x50 with a 15-pixel font keeps
			// width max(100, 100) = 100 and takes height max(50 + 15 + 5, 60) = 70.
			Size textSize = Util.GetTextSizeWithWidth(newText, rectangle.Width - X_MARGIN);
			int width = Math.Max(textSize.Width + X_MARGIN, rectangle.Width);
			int textHeight = (int)BraroBexProperties.GetInstance().GetFont().Height;
			int height = Math.Max(textSize.Height + textHeight + Y_MARGIN, rectangle.Height);
			location.ResizeTo(new Size(width, height));
		}
		
		public override Rectangle GetTextRectangle(string text)
		{
			int x = location.GetRectangle().X;
			int y = location.GetRectangle().Y;
			int width = location.GetRectangle().Width;
			int height = location.GetRectangle().Height;
			int textHeight = (int)BraroBexProperties.GetInstance().GetFont().Height;
			
			Rectangle textRectangle =
				Util.GetAlignedPosition(
				new Rectangle(x + X_MARGIN/2, y + 5 + textHeight, width - X_MARGIN, height - 5 - textHeight),
				GetTextSizeWithWidthAndValidation(text, width - X_MARGIN),
				Util.VerticalAlignment.Top,
				Util.HorizontalAlignment.Centre);
			
			return textRectangle;
		}
		
		public override void SetText(string text)
		{
			// The size is computed from the new text before that text is stored. The old text from
			// GetText is passed in but is not read by AdjustLocationSize here.
			AdjustLocationSize(GetText(), text);
			LocationDeviceNode deviceNode = (LocationDeviceNode)location;
			deviceNode.SetText(text);
		}
		
		public override string GetText()
		{
			LocationDeviceNode deviceNode = (LocationDeviceNode)location;
			return deviceNode.GetText();
		}
	}
}
