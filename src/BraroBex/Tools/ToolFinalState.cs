/*
 * Tool for state machine diagrams that places a final state at a clicked point. It implements the
 * non-editable-location base class's hooks: AddLocation asks the diagram to create the state, and
 * GetCursor shows the final-state bitmap as the pointer.
 */
using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;

namespace BraroBex.BraroBex.Tools
{
    public class ToolFinalState : ToolAddNonEditableLocation
    {
        public ToolFinalState(Editor editor)
            : base(editor)
        {
            // Set after the base constructor has run, marking this tool as the final-state kind.
            type = Type.FinalState;
        }
        public override Location AddLocation(Point point)
        {
            // Assumes the active diagram is a StateMachineDiagram; otherwise the cast throws.
            StateMachineDiagram diagram = (StateMachineDiagram)editor.GetDiagram();
            Location location = diagram.AddFinalState(new Point(point.X, point.Y));
            return location;
        }


        public override Cursor GetCursor()
        {
            Bitmap bitmap = new Bitmap(Resource1.finalState);
            Graphics.FromImage(bitmap);
            // The Cursor is built from an icon handle made from the bitmap.
            System.IntPtr ptr = bitmap.GetHicon();
            Cursor cursor = new Cursor(ptr);
            return cursor;
        }
    }
}
