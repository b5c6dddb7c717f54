/*
 * Tool for placing a choice pseudo-state on a state machine diagram. AddLocation asks the editor's
 * diagram to create the pseudo-state at the clicked point and returns the Location it makes, and
 * GetCursor turns a bitmap resource into the mouse cursor shown while the tool is active.
 */
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.ModelElements;
using BraroBex.BraroBex.Relationships;
using System.Drawing;
using System;
using System.Windows.Forms;

namespace BraroBex
{
    namespace BraroBex
    {
        namespace Tools
        {
            public class ToolChoicePseudoState : ToolAddNonEditableLocation
            {
                public ToolChoicePseudoState(Editor editor)
                    : base(editor)
                {
                    this.type = Tool.Type.ChoicePseudoState;
                }


                public override Location AddLocation(Point point)
                {
                    // Assumes the editor holds a StateMachineDiagram; with any other diagram the
                    // cast throws InvalidCastException.
                    StateMachineDiagram stateMachineDiagram = (StateMachineDiagram)editor.GetDiagram();
                    Location newLocation = stateMachineDiagram.AddChoicePseudoState(new Point(point.X, point.Y));
                    return newLocation;
                }

                public override Cursor GetCursor()
                {
                    // A new bitmap is loaded from the resource on every call, converted to a
                    // Windows icon handle, and wrapped in a new Cursor.
                    Bitmap bitmap = new Bitmap(Resource1.choicePseudoState);
                    Graphics graphics = Graphics.FromImage(bitmap);
                    IntPtr icp = bitmap.GetHicon();
                    Cursor cursor = new Cursor(icp);

                    return cursor;
                }
            }
        }
    }
}
