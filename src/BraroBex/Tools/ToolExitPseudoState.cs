/*
 * Placement tool for state machine diagrams that adds an exit pseudo-state at the given point,
 * through the non-editable location tool base. A new cursor is built from a bundled bitmap on each
 * call. The cast in AddLocation throws InvalidCastException unless the editor's diagram is a
 * StateMachineDiagram.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;

namespace BraroBex.BraroBex.Tools {
    public class ToolExitPseudoState : ToolAddNonEditableLocation{
        public ToolExitPseudoState(Editor editor) : base(editor) {
            this.type = Tool.Type.ExitPseudoState;
        }

        public override Location AddLocation(Point point) {
            StateMachineDiagram stateMachineDiagram = (StateMachineDiagram)this.editor.GetDiagram();
            
            Location location = stateMachineDiagram.AddExitPseudoState(new Point(point.X, point.Y));

            return location;
        }

        public override Cursor GetCursor() {
            Bitmap cursorBitmap = new Bitmap(Resource1.exitPseudoState);
            Graphics g = Graphics.FromImage(cursorBitmap);
            IntPtr cursorPtr = cursorBitmap.GetHicon();
            Cursor cursor = new Cursor(cursorPtr);
            return cursor;
        }
    }
}
