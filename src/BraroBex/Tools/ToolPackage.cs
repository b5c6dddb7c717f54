/*
 * An editor tool that adds an editable package to the clicked point of the current diagram. It
 * supplies a cursor made from a resource bitmap.
 */
using System;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Diagrams;
using System.Drawing;
using System.Windows.Forms;

namespace BraroBex.BraroBex.Tools
{
    class ToolPackage : ToolAddEditableLocation
    {
        public ToolPackage(Editor editor) : base(editor) { type = Type.Package; }
        public override Location AddLocation(System.Drawing.Point point)
        {
            // Works only while the editor shows a PackageDiagram; otherwise the cast throws
            // InvalidCastException.
            PackageDiagram diagram = (PackageDiagram)editor.GetDiagram();
            Location location = diagram.AddPackage(new Point(point.X, point.Y));
            return location;
        }

        public override Cursor GetCursor()
        {
            Bitmap cursorBitmap = new Bitmap(Resource1.note);
            Graphics gfx = Graphics.FromImage(cursorBitmap);
            // The bitmap's icon handle becomes the cursor image, and a new one is created on every
            // call.
            IntPtr iconHandle = cursorBitmap.GetHicon();
            Cursor cursor = new Cursor(iconHandle);
            return cursor;
        }
    }
}
