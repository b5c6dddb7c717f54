/*
 * Supplies the placement step for the inherited non-editable location behaviour. It puts an entry
 * pseudo state at the given point in the current diagram and returns the location the diagram
 * created. The cursor comes from the entry pseudo state bitmap.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;

namespace BraroBex.BraroBex.Tools
{
    class ToolEntryPseudoState : ToolAddNonEditableLocation
    {
        public ToolEntryPseudoState(Editor editor) : base(editor)
        {
            type = Tool.Type.EntryPseudoState;
        }

        //Add an entry pseudo state in the current state machine diagram at a point (x, y).
        public override Location AddLocation(Point point)
        {
            // The cast throws InvalidCastException when the current diagram is not a state machine
            // diagram, so the tool is limited to those.
            StateMachineDiagram diagram = (StateMachineDiagram)editor.GetDiagram();
            Location location = diagram.AddEntryPseudoState(new Point(point.X, point.Y));
            return location;
        }

        public override Cursor GetCursor()
        {
            Bitmap bitmap = new Bitmap(Resource1.entryPseudoState);
            Graphics g = Graphics.FromImage(bitmap);

            // The cursor is built from the bitmap's native icon handle.
            IntPtr h = bitmap.GetHicon();
            Cursor cursor = new Cursor(h);

            return cursor;
        }
    }
}
