/*
 * Placement tool that adds a timing state to the editor's timing diagram at the given point,
 * through the editable location tool base. A new cursor is built from a bundled bitmap on each
 * call. The cast in AddLocation throws InvalidCastException unless the editor's diagram is a
 * TimingDiagram.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex;
using BraroBex.UI;

namespace BraroBex.BraroBex.Tools {
    internal class ToolTimingState : ToolAddEditableLocation {
        public ToolTimingState(Editor editor) : base(editor) {
            this.type = Tool.Type.TimingState;
        }

        public override Location AddLocation(Point point) {
            TimingDiagram timingDiagram = (TimingDiagram)this.editor.GetDiagram();
            
            Location location = timingDiagram.AddTimingState(new Point(point.X, point.Y));

            return location;
        }

        public override Cursor GetCursor() {
            Bitmap cursorBitmap = new Bitmap(Resource1.timingState);
            Graphics g = Graphics.FromImage(cursorBitmap);
            IntPtr cursorPtr = cursorBitmap.GetHicon();
            Cursor cursor = new Cursor(cursorPtr);
            return cursor;
        }
    }
}
