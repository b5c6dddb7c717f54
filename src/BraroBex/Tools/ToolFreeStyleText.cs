/*
 * Supplies the step for the inherited editable-location behaviour that places free-style text. The
 * text is added at the given point in whichever diagram is current, and the new location is
 * returned. The cursor comes from the free-style text bitmap.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;

namespace BraroBex.BraroBex.Tools
{
    class ToolFreeStyleText : ToolAddEditableLocation
    {
        public ToolFreeStyleText(Editor editor) : base(editor)
        {
            type = Tool.Type.FreeStyleText;
        }

        //Add a free style text in the current diagram at a point (x, y).
        public override Location AddLocation(Point point)
        {
            // No cast is made, so this tool can be used on any diagram type the editor holds.
            Diagram diagram = editor.GetDiagram();
            Location location = diagram.AddFreeStyleText(new Point(point.X, point.Y));
            return location;
        }

        public override Cursor GetCursor()
        {
            Bitmap bitmap = new Bitmap(Resource1.freeStyleText);
            Graphics g = Graphics.FromImage(bitmap);

            // The bitmap's native icon handle becomes the cursor.
            IntPtr h = bitmap.GetHicon();
            Cursor cursor = new Cursor(h);

            return cursor;
        }
    }
}
