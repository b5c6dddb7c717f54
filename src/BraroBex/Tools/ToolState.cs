using System;
using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;

namespace BraroBex.BraroBex.Tools
{
    /// <summary>
    /// Tool that places a state. AddLocation casts the editor's diagram to StateMachineDiagram and
    /// throws InvalidCastException for any other diagram type.
    /// </summary>
    class ToolState : ToolAddEditableLocation
    {
        public ToolState(Editor editor) : base(editor)
        {
            type = Tool.Type.State;
        }

        //Add a state in the current state machine diagram at a point (x, y).
        public override Location AddLocation(Point point)
        {
            StateMachineDiagram diagram = (StateMachineDiagram)editor.GetDiagram();
            Location location = diagram.AddState(new Point(point.X, point.Y));
            return location;
        }

        public override Cursor GetCursor()
        {
            Bitmap bitmap = new Bitmap(Resource1.state);
            Graphics g = Graphics.FromImage(bitmap);

            // Each call makes a new Bitmap, icon handle and Cursor.
            IntPtr h = bitmap.GetHicon();
            Cursor cursor = new Cursor(h);

            return cursor;
        }
    }
}
