/*
 * Placement tool that adds a call action node to the editor's activity diagram at the given point.
 * Its cursor is built from a bundled bitmap, with a new Cursor on each call. The cast in
 * AddLocation throws InvalidCastException unless the editor's diagram is an ActivityDiagram.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;

namespace BraroBex.BraroBex.Tools {
    public class ToolCallActionNode : ToolAddEditableLocation {
        public ToolCallActionNode(Editor editor) : base(editor) {
            this.type = Tool.Type.CallActionNode;
        }

        public override Location AddLocation(Point point) {
            ActivityDiagram activityDiagram = (ActivityDiagram)this.editor.GetDiagram();
            
            Location location = activityDiagram.AddCallActionNode(new Point(point.X, point.Y));

            return location;
        }

        public override Cursor GetCursor() {
            Bitmap cursorBitmap = new Bitmap(Resource1.state);
            Graphics g = Graphics.FromImage(cursorBitmap);
            IntPtr cursorPtr = cursorBitmap.GetHicon();
            Cursor cursor = new Cursor(cursorPtr);
            return cursor;
        }
    }
}
