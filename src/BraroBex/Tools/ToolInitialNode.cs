/*
 * Adds initial nodes. AddLocation asks the editor's current diagram to create an initial node at
 * the clicked point and returns the new location. GetCursor turns the initial-state image into a
 * mouse cursor.
 */
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Relationships;

using System.Drawing;
using System.Windows.Forms;

namespace BraroBex.BraroBex.Tools
{
    public class ToolInitialNode : ToolAddNonEditableLocation
    {
        public ToolInitialNode(Editor editor) : base(editor)
        {
            type = Type.InitialNode;
        }

        public override Location AddLocation(Point point)
        {
            Diagram diagram = editor.GetDiagram();
            Location location = diagram.AddInitialNode(
                new Point(point.X, point.Y));
            return location;
        }

      public override Cursor GetCursor()
        {
            Bitmap bitmap = new Bitmap(Resource1.initialStartState);
            Graphics graphics = Graphics.FromImage(bitmap);
            // GetHicon converts the bitmap into an icon handle, which is the form the Cursor
            // constructor accepts.
            System.IntPtr intPointer = bitmap.GetHicon();

            Cursor newCursor = new Cursor(intPointer);
            return newCursor;
        }
    }
}
