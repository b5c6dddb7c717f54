/*
 * Places an accept event action node on the current activity diagram at the clicked point and
 * supplies a cursor built from an embedded bitmap. AddLocation hands the new Location back to its
 * caller.
 */
using System;

using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.ModelElements;
using Type = BraroBex.BraroBex.ModelElements.Type;

namespace BraroBex.BraroBex.Tools
{
    public class ToolAcceptEventActionNode : ToolAddEditableLocation
    {
        public ToolAcceptEventActionNode(Editor editor) : base(editor)
        {
            type = Tool.Type.AcceptEventActionNode;
        }

        //Add an accept event action node at a point (x, y) in the current activity diagram.
        public override Location AddLocation(Point point)
        {
            // The cast throws InvalidCastException unless the editor's current diagram is an
            // ActivityDiagram, so this tool only works on activity diagrams.
            ActivityDiagram diagram = (ActivityDiagram)editor.GetDiagram();
            Location location = diagram.AddAcceptEventActionNode(new Point(point.X, point.Y));
            return location;
        }

        public override Cursor GetCursor()
        {
            Bitmap bitmap = new Bitmap(Resource1.signalReceive);
            Graphics g = Graphics.FromImage(bitmap);

            // GetHicon turns the bitmap into a Windows icon handle, and Cursor wraps that handle
            // so the image becomes the mouse pointer.
            IntPtr h = bitmap.GetHicon();
            Cursor cursor = new Cursor(h);

            return cursor;
        }
    }
}
