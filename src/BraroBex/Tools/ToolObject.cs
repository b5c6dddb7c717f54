/*
 * Supplies the object step for the inherited editable-location behaviour. It adds an object at the
 * given point in the current diagram and returns the new location. The cursor comes from the
 * object bitmap.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;

namespace BraroBex.BraroBex.Tools
{
    class ToolObject : ToolAddEditableLocation
    {
        public ToolObject(Editor editor) : base(editor)
        {
            type = Tool.Type.Object;
        }

        //Add an object in the current object or activity diagram at a point (x, y).
        public override Location AddLocation(Point point)
        {
            // There is no cast, so AddObject is called on whatever diagram is current.
            Diagram diagram = editor.GetDiagram();
            Location location = diagram.AddObject(new Point(point.X, point.Y));
            return location;
        }

        public override Cursor GetCursor()
        {
            Bitmap bitmap = new Bitmap(Resource1._object);
            Graphics g = Graphics.FromImage(bitmap);

            // The bitmap's native icon handle becomes the cursor.
            IntPtr h = bitmap.GetHicon();
            Cursor cursor = new Cursor(h);

            return cursor;
        }
    }
}
