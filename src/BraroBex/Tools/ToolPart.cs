/*
 * Placement tool that adds a part to the editor's composite structure diagram at the given point,
 * with a cursor made from a bundled bitmap on every call. The cast in AddLocation throws
 * InvalidCastException when the editor holds any other diagram type.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;

namespace BraroBex.BraroBex.Tools {
    internal class ToolPart : ToolAddEditableLocation {
        public ToolPart(Editor editor) : base(editor) {
            this.type = Tool.Type.Part;
        }

        public override Location AddLocation(Point point) {
            CompositeStructureDiagram compositeStructureDiagram = (CompositeStructureDiagram)this.editor.GetDiagram();
            Location location = compositeStructureDiagram.AddPart(new Point(point.X, point.Y));
            return location;
        }

        public override Cursor GetCursor() {
            Bitmap cursorBitmap = new Bitmap(Resource1._object);
            Graphics g = Graphics.FromImage(cursorBitmap);
            IntPtr cursorPtr = cursorBitmap.GetHicon();
            Cursor cursor = new Cursor(cursorPtr);
            return cursor;
        }
    }
}
