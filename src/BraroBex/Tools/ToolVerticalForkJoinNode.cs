/*
 * An editor tool that places a non-editable vertical fork/join node at the clicked point. It uses
 * a cursor built from the verticalForkJoinNode bitmap resource.
 */
using BraroBex.BraroBex;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BraroBex.BraroBex.Tools
{
    public class ToolVerticalForkJoinNode : ToolAddNonEditableLocation
    {
        public ToolVerticalForkJoinNode(Editor editor) : base(editor) { type = Type.VerticalForkJoinNode; }
        public override Location AddLocation(System.Drawing.Point point)
        {
            // Unlike tools bound to one diagram kind, this calls AddVerticalForkJoinNode on the
            // base Diagram type with no cast.
            Diagram diagram = editor.GetDiagram(); 
            Location location = diagram.AddVerticalForkJoinNode(new Point(point.X, point.Y));
            return location;
        }


       

        public override Cursor GetCursor()
        {
            // A fresh bitmap, icon handle and Cursor are created on every call.
            Bitmap cursorBitmap = new Bitmap(Resource1.verticalForkJoinNode);
            Graphics gfx = Graphics.FromImage(cursorBitmap);
            IntPtr iconHandle = cursorBitmap.GetHicon();
            Cursor cursor = new Cursor(iconHandle);
            return cursor;
        }


    }
}
