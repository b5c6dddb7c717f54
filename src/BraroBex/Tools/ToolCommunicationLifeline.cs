/*
 * Supplies the lifeline-specific step for the inherited editable-location behaviour. It creates a
 * lifeline at the given point in the current diagram and returns the new location. The tool's
 * cursor is made from the lifeline bitmap.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;

namespace BraroBex.BraroBex.Tools
{
    class ToolCommunicationLifeline : ToolAddEditableLocation
    {
        public ToolCommunicationLifeline(Editor editor) : base(editor)
        {
            type = Tool.Type.CommunicationLifeline;
        }

        //Add a lifeline in the current communication diagram at a point (x, y).
        public override Location AddLocation(Point point)
        {
            // The cast throws InvalidCastException when the current diagram is not a communication
            // diagram, so this tool works only there.
            CommunicationDiagram diagram = (CommunicationDiagram)editor.GetDiagram();
            Location location = diagram.AddCommunicationLifeline(new Point(point.X, point.Y));
            return location;
        }

        public override Cursor GetCursor()
        {
            Bitmap bitmap = new Bitmap(Resource1.communicationLifeline);
            Graphics g = Graphics.FromImage(bitmap);

            // The cursor is created from the bitmap's native icon handle.
            IntPtr h = bitmap.GetHicon();
            Cursor cursor = new Cursor(h);

            return cursor;
        }
    }
}
