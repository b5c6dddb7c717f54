/*
 * Draws a timing lifeline as a filled, outlined rectangle and renders its name as vertical text.
 * The name is drawn into an offscreen bitmap the size of the first text's rectangle.
 * RotateImageByAngle turns that bitmap 180 degrees, and the result is copied onto the target
 * graphics at that rectangle's corner. If there are no texts, no name is drawn.
 */
using BraroBex.BraroBex;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BraroBex.UI.Visibles {
    class TimingLifeline : TwoDimensions {
	   public TimingLifeline(Rectangle rectangle, Mode mode) : base(rectangle) {
		  this.mode = mode;
	   }

	   private void DrawRectangle(Graphics g) {
		  g.FillRectangle(backgroundBrush, new Rectangle(x, y, width, height));
		  g.DrawRectangle(pen, new Rectangle(x, y, width, height));
	   }

	   public override void DrawLocationImage(Graphics g) {
		  DrawRectangle(g);
	   }

	   private static Bitmap RotateImageByAngle(Image oldBitmap, float angle) {
		  Bitmap newBitmap = new Bitmap(oldBitmap.Width, oldBitmap.Height);
		  Graphics graphics = Graphics.FromImage(newBitmap);
		  BraroBexProperties.GetInstance().GetDisplayQuality();
		  Util.ConfigDrawStyle(graphics);
		  // Translating to the centre, rotating, then translating back turns the image about its
		  // centre, so a 180-degree turn stays inside the same-sized bitmap. The caller must
		  // dispose the returned bitmap.
		  graphics.TranslateTransform((float)oldBitmap.Width / 2f, (float)oldBitmap.Height / 2f);
		  graphics.RotateTransform(angle);
		  graphics.TranslateTransform(-(float)oldBitmap.Width / 2f, -(float)oldBitmap.Height / 2f);
		  graphics.DrawImage(oldBitmap, new Point(0, 0));
		  graphics.Dispose();
		  return newBitmap;
	   }

	   public override void DrawName(Graphics g, UserControl userControl) {
		  if (visibleTexts.Count > 0) {
			 Rectangle rectangle = visibleTexts[0].GetRectangle();
			 Bitmap newBitmap = new Bitmap(rectangle.Width, rectangle.Height);
			 Graphics graphics = Graphics.FromImage(newBitmap);
			 BraroBexProperties.GetInstance().GetDisplayQuality();
			 Util.ConfigDrawStyle(graphics);
			 StringFormat stringFormat = new StringFormat(StringFormat.GenericTypographic);
			 // The vertical direction runs the text top to bottom, and the 180-degree rotation
			 // then makes it read bottom to top.
			 stringFormat.FormatFlags |= StringFormatFlags.DirectionVertical;
			 string text = visibleTexts[0].GetText();
			 graphics.DrawString(text, font, textBrush, new RectangleF(0, 0, rectangle.Width, rectangle.Height), stringFormat);
			 Bitmap bitmap = RotateImageByAngle(newBitmap, 180f);
			 g.DrawImage(bitmap, rectangle.X, rectangle.Y);
			 bitmap.Dispose();
			 graphics.Dispose();
			 stringFormat.Dispose();
			 newBitmap.Dispose();
		  }
	   }
    }
}
