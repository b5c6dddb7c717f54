/*
 * Editor tool that adds an accept-time-event action node to an activity diagram at the clicked
 * point. It shows the node's icon as the mouse cursor.
 */
using System;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;
using System.Drawing;
using System.Windows.Forms;

namespace BraroBex.BraroBex.Tools
{
    public class ToolAcceptTimeEventActionNode : ToolAddEditableLocation
    {
        public ToolAcceptTimeEventActionNode(Editor editor) : base(editor)
        {
            type = Tool.Type.AcceptTimeEventActionNode;
        }

        public override Location AddLocation(Point point)
        {
            // The cast throws InvalidCastException if the editor's current diagram is not an
            // ActivityDiagram.
            ActivityDiagram activityDiagram = (ActivityDiagram)editor.GetDiagram();
            Location newNode = activityDiagram.AddAcceptTimeEventActionNode(new Point(point.X, point.Y));
            return newNode;
        }

        public override Cursor GetCursor()
        {
            Bitmap cursorImage = new Bitmap(Resource1.acceptTimeEvent);
            Graphics graphics = Graphics.FromImage(cursorImage);

            // The cursor is built on a native icon handle taken from the bitmap.
            IntPtr ptr = cursorImage.GetHicon();
            Cursor cursor = new Cursor(ptr);
            return cursor;
        }
    }
}
