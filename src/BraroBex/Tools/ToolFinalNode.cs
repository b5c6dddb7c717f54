/*
 * Supplies the final-node step for the inherited non-editable location behaviour. It adds the node
 * at the given point in the current diagram and returns the new location. The cursor is made from
 * the final state bitmap.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;

namespace BraroBex.BraroBex.Tools
{
    class ToolFinalNode : ToolAddNonEditableLocation
    {
        public ToolFinalNode(Editor editor) : base(editor)
        {
            type = Tool.Type.FinalNode;
        }

        //Add a final node in the current activity or interaction overview diagram at a point (x, y).
        public override Location AddLocation(Point point)
        {
            // There is no cast here: AddFinalNode is called on the Diagram type, so whichever
            // diagram is current handles the call.
            Diagram diagram = editor.GetDiagram();
            Location location = diagram.AddFinalNode(new Point(point.X, point.Y));
            return location;
        }

        public override Cursor GetCursor()
        {
            Bitmap bitmap = new Bitmap(Resource1.finalState);
            Graphics g = Graphics.FromImage(bitmap);

            // The Cursor is created from the bitmap's native icon handle.
            IntPtr h = bitmap.GetHicon();
            Cursor cursor = new Cursor(h);

            return cursor;
        }
    }
}
