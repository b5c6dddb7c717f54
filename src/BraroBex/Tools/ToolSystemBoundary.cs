/*
 * Editor tool that adds a system boundary to a use case diagram at the clicked point, and uses the
 * boundary icon as the mouse cursor.
 */
using System;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;
using System.Drawing;
using System.Windows.Forms;

namespace BraroBex.BraroBex.Tools
{
    class ToolSystemBoundary :ToolAddEditableLocation
    {
        public ToolSystemBoundary(Editor editor) : base(editor)
        {
            type = Tool.Type.SystemBoundary;
        }

        public override Location AddLocation(Point point)
        {
            Diagram diagram = editor.GetDiagram();

            // The cast throws InvalidCastException when the current diagram is not a
            // UseCaseDiagram.
            UseCaseDiagram useCaseDiagram = (UseCaseDiagram)diagram;
            Location newSystemBoundary = useCaseDiagram.AddSystemBoundary(new Point(point.X, point.Y));
            return newSystemBoundary;
        }

        public override Cursor GetCursor()
        {
            Bitmap cursorImage = new Bitmap(Resource1.systemBoundary);
            Graphics system = Graphics.FromImage(cursorImage);

            // The cursor is built on a native icon handle taken from the bitmap.
            IntPtr ptr = cursorImage.GetHicon();
            Cursor cursor = new Cursor(ptr);
            return cursor;
        }
    }
}
