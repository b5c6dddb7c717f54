/*
 * Supplies the send-signal step for the inherited editable-location behaviour. It adds a send
 * signal node at the given point in the current diagram and returns the new location. The cursor
 * is made from the signal send bitmap.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;

namespace BraroBex.BraroBex.Tools
{
    class ToolSendSignalNode : ToolAddEditableLocation
    {
        public ToolSendSignalNode(Editor editor) : base(editor)
        {
            type = Tool.Type.SendSignalNode;
        }

        //Add a send signal node in the current activity diagram at a point (x, y).
        public override Location AddLocation(Point point)
        {
            // The cast throws InvalidCastException when the current diagram is not an activity
            // diagram, so this tool is used only there.
            ActivityDiagram diagram = (ActivityDiagram)editor.GetDiagram();
            Location location = diagram.AddSendSignalNode(new Point(point.X, point.Y));
            return location;
        }

        public override Cursor GetCursor()
        {
            Bitmap bitmap = new Bitmap(Resource1.signalSend);
            Graphics g = Graphics.FromImage(bitmap);

            // The Cursor is built from the bitmap's native icon handle.
            IntPtr h = bitmap.GetHicon();
            Cursor cursor = new Cursor(h);

            return cursor;
        }
    }
}
