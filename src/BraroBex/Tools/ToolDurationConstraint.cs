/*
 * Tool for timing diagrams that places a duration constraint at a clicked point and shows the
 * constraint's bitmap as the mouse cursor. It supplies the two hooks its editable-location base
 * class asks for: AddLocation, which creates the item in the diagram, and GetCursor.
 */
using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;

namespace BraroBex.BraroBex.Tools
{
    class ToolDurationConstraint : ToolAddEditableLocation
    {
        public ToolDurationConstraint(Editor editor) : 
            base(editor)
        {
            // Assigned after the base constructor has run, tagging this tool as the
            // duration-constraint kind.
            type = Type.DurationConstraint;
        }

        public override Location AddLocation(Point point)
        {
            // The cast assumes the editor currently holds a TimingDiagram; any other diagram type
            // throws InvalidCastException.
            TimingDiagram diagram = (TimingDiagram)editor.GetDiagram();
            Location location = diagram.AddDurationConstraint(new Point(point.X, point.Y));
            return location;
        }

        public override Cursor GetCursor()
        {
            Bitmap bitmap = new Bitmap(Resource1.durationConstraint);
            Graphics.FromImage(bitmap);
            // The bitmap is turned into a Windows icon handle, and the cursor is built on that
            // handle.
            System.IntPtr ptr = bitmap.GetHicon();
            Cursor cursor = new Cursor(ptr);
            return cursor;
        }
    }
}
