/*
 * Zooms the editor out on each mouse press, centred on the press point, and shows a cursor made
 * from a zoom-out image.
 */
using BraroBex.BraroBex.Editors;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BraroBex.BraroBex.Tools
{
    public class ToolZoomOut : Tool
    {
        private Boolean hasDown;
        private Point startPoint;

        public ToolZoomOut(Editor editor)
            : base(editor)
        {
            this.type = Type.ZoomOut;
            this.hasDown = false;
        }

        public override void OnMouseDown(Editor editor, MouseEventArgs e)
        {
            this.hasDown = true;
            // The zoom receives an empty rectangle at the press point.
            this.startPoint = new Point(e.X, e.Y);

            editor.TriggerZoomOut(new Rectangle(e.X, e.Y, 0, 0));
        }

        public override Cursor GetCursor()
        {
            // A new Cursor is built from the resource image on every call.
            Bitmap cursorImage = new Bitmap(Resource1.zoomOut);
            // cursor問題が起きるので、1ラインを加える
            Graphics graphics = Graphics.FromImage(cursorImage);
            IntPtr iconHandle = cursorImage.GetHicon();
            Cursor cursor = new Cursor(iconHandle);
            return cursor;
        }
    }
}
