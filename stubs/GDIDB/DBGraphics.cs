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

        public bool CreateDoubleBuffer(Graphics g, int width, int height)
        {
            if (graphics != null)
            {
                graphics.Dispose();
                graphics = null;
            }
            if (memoryBitmap != null)
            {
                memoryBitmap.Dispose();
                memoryBitmap = null;
            }
            if (width <= 0 || height <= 0)
            {
                return false;
            }
            this.width = width;
            this.height = height;
            memoryBitmap = new Bitmap(width, height);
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
