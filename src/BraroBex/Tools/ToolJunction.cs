/*
 * Adds a junction to a state machine diagram at the clicked point, then returns to selection
 * because junctions carry no text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;

namespace BraroBex.BraroBex.Tools
{
    public class ToolJunction : ToolAddNonEditableLocation
    {
        public ToolJunction(Editor editor)
            : base(editor)
        {
            type = Tool.Type.Junction;
        }

        public override Location AddLocation(Point point)
        {
            // The cast requires the editor's current diagram to be a StateMachineDiagram; any
            // other diagram throws InvalidCastException.
            StateMachineDiagram stateMachineDiagram = (StateMachineDiagram)editor.GetDiagram();
            Location location = stateMachineDiagram.AddJunction(new Point(point.X, point.Y));

            return location;
        }

        public override Cursor GetCursor()
        {
            Bitmap bmp = new Bitmap(Resource1.junction);
            Graphics g = Graphics.FromImage(bmp);
            IntPtr pt = bmp.GetHicon();

            Cursor cs = new Cursor(pt);

            return cs;
        }
    }
}
