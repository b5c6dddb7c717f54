/*
 * Supplies the partition step for the inherited editable-location behaviour. It adds a partition
 * at the given point in the current diagram and returns the new location. The cursor is made from
 * the partition bitmap.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;

namespace BraroBex.BraroBex.Tools
{
    class ToolPartition : ToolAddEditableLocation
    {
        public ToolPartition(Editor editor) : base(editor)
        {
            type = Tool.Type.Partition;
        }

        //Add a partition in the current activity diagram at a point (x, y).
        public override Location AddLocation(Point point)
        {
            // The cast throws InvalidCastException unless the current diagram is an activity
            // diagram.
            ActivityDiagram diagram = (ActivityDiagram)editor.GetDiagram();
            Location location = diagram.AddPartition(new Point(point.X, point.Y));
            return location;
        }

        public override Cursor GetCursor()
        {
            Bitmap bitmap = new Bitmap(Resource1.partition);
            Graphics g = Graphics.FromImage(bitmap);

            // The Cursor is created from the bitmap's native icon handle.
            IntPtr h = bitmap.GetHicon();
            Cursor cursor = new Cursor(h);

            return cursor;
        }
    }
}
