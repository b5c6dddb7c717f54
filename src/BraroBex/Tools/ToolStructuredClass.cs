using System;
using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;

namespace BraroBex.BraroBex.Tools
{
    /// <summary>
    /// Tool that places a structured class. The editor's diagram must be a
    /// CompositeStructureDiagram, or the cast in AddLocation throws InvalidCastException.
    /// </summary>
    class ToolStructuredClass : ToolAddEditableLocation
    {
        public ToolStructuredClass(Editor editor) : base(editor)
        {
            type = Tool.Type.StructuredClass;
        }

        //Add a structured class in the current composite structure diagram at a point (x, y).
        public override Location AddLocation(Point point)
        {
            CompositeStructureDiagram diagram = (CompositeStructureDiagram)editor.GetDiagram();
            Location location = diagram.AddStructuredClass(new Point(point.X, point.Y));
            return location;
        }

        public override Cursor GetCursor()
        {
            Bitmap bitmap = new Bitmap(Resource1.structureClass);
            Graphics g = Graphics.FromImage(bitmap);

            // Each call creates a fresh Bitmap, icon handle and Cursor.
            IntPtr h = bitmap.GetHicon();
            Cursor cursor = new Cursor(h);

            return cursor;
        }
    }
}
