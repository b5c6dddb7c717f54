/*
 * Supplies the note step for the inherited editable-location behaviour. It adds a note at the
 * given point in the current diagram and returns the new location. The cursor is made from the
 * note bitmap.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;

namespace BraroBex.BraroBex.Tools
{
    class ToolNote : ToolAddEditableLocation
    {
        public ToolNote(Editor editor) : base(editor)
        {
            type = Tool.Type.Note;
        }

        //Add a note in the current diagram at a point (x, y).
        public override Location AddLocation(Point point)
        {
            // This works through the base Diagram type, so notes are not tied to one diagram kind.
            Diagram diagram = editor.GetDiagram();
            Location location = diagram.AddNote(new Point(point.X, point.Y));
            return location;
        }

        public override Cursor GetCursor()
        {
            Bitmap bitmap = new Bitmap(Resource1.note);
            Graphics g = Graphics.FromImage(bitmap);

            // The Cursor is built from the bitmap's native icon handle.
            IntPtr h = bitmap.GetHicon();
            Cursor cursor = new Cursor(h);

            return cursor;
        }
    }
}
