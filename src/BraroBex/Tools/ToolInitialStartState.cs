/*
 * Tool for state machine diagrams that drops an initial start state where the user clicks.
 * AddLocation hands the point to the diagram, which builds and returns the new location. GetCursor
 * turns the initial-start-state bitmap into the pointer shown while this tool is active.
 */
using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;

namespace BraroBex.BraroBex.Tools
{
    public class ToolInitialStartState : ToolAddNonEditableLocation
    {
        public ToolInitialStartState(Editor editor)
            : base(editor)
        {
            // Assigned after the base constructor, tagging this tool as the initial-start-state
            // kind.
            type = Type.InitialStartState;
        }

        public override Location AddLocation(Point point)
        {
            // The cast requires a StateMachineDiagram; any other diagram type throws
            // InvalidCastException.
            StateMachineDiagram diagram = (StateMachineDiagram)editor.GetDiagram();
            Location location = diagram.AddInitialStartState(new Point(point.X, point.Y));
            return location;
        }

        public override Cursor GetCursor()
        {
            Bitmap bitmap = new Bitmap(Resource1.initialStartState);
            Graphics.FromImage(bitmap);
            // The bitmap becomes an icon handle, and the cursor wraps that handle.
            System.IntPtr ptr = bitmap.GetHicon();
            Cursor cursor = new Cursor(ptr);
            return cursor;
        }
    }
}
