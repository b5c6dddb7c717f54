/*
 * Describes a run of characters sharing one font style, by start index and length, with an
 * optional bounding rectangle that stays empty when the three-argument constructor is used. The
 * static GetRectangle merges the rectangles of a list of segments into one bounding box.
 */
namespace BraroBex.BraroBex.Diagrams.TextSetters {
	
	
	using global::BraroBex.BraroBex;
	using global::BraroBex.BraroBex.Diagrams;
	using System.Windows.Forms;
	using System;
	using System.Drawing;
	using System.Collections.Generic;
	
	public class TextSegment {
		
		private int startIndex;
		
		private int length;
		
		private FontStyle fontStyle;
		
		private Rectangle rectangle;
		
		public TextSegment(int startIndex, int length, FontStyle fontStyle) {
			this.startIndex = startIndex;
			this.length = length;
			this.fontStyle = fontStyle;
		}
		
		public TextSegment(int startIndex, int length, FontStyle fontStyle, Rectangle rectangle) {
			this.startIndex = startIndex;
			this.length = length;
			this.fontStyle = fontStyle;
			this.rectangle = rectangle;
		}
		
		public Rectangle GetRectangle() {
			return rectangle;
		}
		
		public int GetStartIndex() {
			return this.startIndex;
		}
		
		public int GetLength() {
			return this.length;
		}
		
		public FontStyle GetFontStyle() {
			return this.fontStyle;
		}
		
		/// <summary>
		/// The first segment seeds all four edges and later ones widen them; segments (0,0,10,5)
		/// and (8,3,10,5) give (0,0,18,8). An empty list yields an empty rectangle at the origin,
		/// and a segment without a rectangle stretches the box to include the origin.
		/// </summary>
		public static Rectangle GetRectangle(List<TextSegment> textSegments) {
			int top = 0;
			int bottom = 0;
			int left = 0;
			int right = 0;
			// Despite its name, the flag becomes true once the first segment has been read.
			bool isFirst = false;
			foreach (TextSegment segment in textSegments) {
				if (!isFirst) {
					top = segment.GetRectangle().Top;
					bottom = segment.GetRectangle().Bottom;
					left = segment.GetRectangle().Left;
					right = segment.GetRectangle().Right;
					isFirst = true;
				} else {
					top = Math.Min(segment.GetRectangle().Top, top);
					bottom = Math.Max(segment.GetRectangle().Bottom, bottom);
					left = Math.Min(segment.GetRectangle().Left, left);
					right = Math.Max(segment.GetRectangle().Right, right);
				}
			}
			return new Rectangle(left, top, (right - left), (bottom - top));
		}
	}
}
