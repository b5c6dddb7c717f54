/*
 * An editor tool that places a non-editable inline interaction at the clicked point. It shows a
 * cursor built from the inlineInteraction bitmap resource.
 */
using BraroBex.BraroBex;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BraroBex.BraroBex.Tools
{
    class ToolInlineInteraction : ToolAddNonEditableLocation
    {
        public ToolInlineInteraction(Editor editor) : base(editor) { type = Type.InlineInteraction; }
        public override Location AddLocation(Point point)
        {
            // The cast requires the editor to hold an InteractionOverviewDiagram; any other
            // diagram type throws InvalidCastException.
            InteractionOverviewDiagram diagram = (InteractionOverviewDiagram) editor.GetDiagram(); 
            Location location =  diagram.AddInlineInteraction(new Point(point.X, point.Y));
            return location;
        }



        public override Cursor GetCursor()
        {
            // Each call builds a new bitmap, icon handle and Cursor from the resource image.
            Bitmap cursorBitmap = new Bitmap(Resource1.inlineInteraction);
            Graphics gfx = Graphics.FromImage(cursorBitmap);
            IntPtr iconHandle = cursorBitmap.GetHicon();
            Cursor cursor = new Cursor(iconHandle);
            return cursor;
        }
    }
}
