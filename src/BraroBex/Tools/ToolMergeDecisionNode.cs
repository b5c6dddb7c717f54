/*
 * Tool that places merge/decision nodes on whatever diagram the editor holds. Unlike
 * ToolCompositeState, it needs no diagram cast, and its cursor is drawn from the choicePseudoState
 * image.
 */
using System;
using System.Drawing;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;
using System.Windows.Forms;

namespace BraroBex.BraroBex.Tools
{
    public class ToolMergeDecisionNode : ToolAddNonEditableLocation
    {
        public ToolMergeDecisionNode(Editor editor) : base(editor)
        {
            this.type = Tool.Type.MergeDecisionNode;
        }

        public override Location AddLocation(Point point)
        {
            Diagram diagram = editor.GetDiagram();
            
            // The point is copied into a new Point, and the diagram returns the location it
            // created.
            Location location = diagram.AddMergeDecisionNode(new System.Drawing.Point(point.X, point.Y));

            return location;
        }
        public override Cursor GetCursor()
        {
            // The cursor image is shared with choice pseudo-states, and a new Cursor is built from
            // its icon handle on each call.
            Bitmap cursorImage = new Bitmap(Resource1.choicePseudoState);
            Graphics newGraphics = Graphics.FromImage(cursorImage);
            IntPtr c = cursorImage.GetHicon();
            Cursor newCursor = new Cursor(c);
            return newCursor;
        }
    }
}
