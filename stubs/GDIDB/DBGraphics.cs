// Stand-in for the outside library GDIDB (DBGraphics, an off-screen double buffer), which is not in the tree:
// a small working replacement written from its callers (DiagramPanel): CreateDoubleBuffer, g, CanDoubleBuffer, Render.
using System.Drawing;

namespace GDIDB
{
    public class DBGraphics
    {
        private Graphics graphics;
        private Bitmap memoryBitmap;
        private int width;
        private int height;

        public Graphics g
        {
            get { return graphics; }
        }

        // Keeps the buffer while the size is unchanged. A buffer that is replaced is left to the garbage collector,
        // not disposed: a resize or invalidation can come while a paint is still drawing on the old one.
        public bool CreateDoubleBuffer(Graphics g, int width, int height)
        {
            if (width <= 0 || height <= 0)
            {
                return false;
            }
            if (graphics != null && width == this.width && height == this.height)
            {
                return true;
            }
            this.width = width;
            this.height = height;
            memoryBitmap = new Bitmap(width, height, g);
            graphics = Graphics.FromImage(memoryBitmap);
            return true;
        }

        public bool CanDoubleBuffer()
        {
            return graphics != null;
        }

        public void Render(Graphics g)
        {
            if (memoryBitmap != null)
            {
                g.DrawImage(memoryBitmap, new Rectangle(0, 0, width, height), 0, 0, width, height, GraphicsUnit.Pixel);
            }
        }
    }
}
