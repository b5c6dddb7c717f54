/*
 * Editor tool that adds a terminate pseudo state to a state machine diagram at the clicked point.
 * It builds on the non-editable location tool base and shows the pseudo state icon as the mouse
 * cursor.
 */
using System;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.ModelElements;
using System.Drawing;
using System.Windows.Forms;

namespace BraroBex.BraroBex.Tools
{
    public class ToolTerminatePseudoState : ToolAddNonEditableLocation
    {
        public ToolTerminatePseudoState(Editor editor) : base(editor)
        {
            type = Tool.Type.TerminatePseudoState;
        }

        public override Location AddLocation(Point point)
        {
            // The cast throws InvalidCastException when the current diagram is not a
            // StateMachineDiagram.
            StateMachineDiagram stateMachineDiagram = (StateMachineDiagram)editor.GetDiagram();
            Location newState = stateMachineDiagram.AddTerminatePseudoState(new Point(point.X, point.Y));
            return newState;
        }

        public override Cursor GetCursor()
        {
            Bitmap cursorImage = new Bitmap(Resource1.terminatePseudoState);
            Graphics graphics = Graphics.FromImage(cursorImage);

            // The cursor is built on a native icon handle taken from the bitmap.
            IntPtr ptr = cursorImage.GetHicon();
            Cursor cursor = new Cursor(ptr);
            return cursor;
        }
    }
}
