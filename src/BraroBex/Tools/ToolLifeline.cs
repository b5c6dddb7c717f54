/*
 * Adds a lifeline to a sequence diagram at the clicked point. As an editable-location tool, it
 * then opens text editing on the new lifeline.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex.Commands;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;

namespace BraroBex.BraroBex.Tools
{
    public class ToolLifeline : ToolAddEditableLocation
    {
        public ToolLifeline(Editor editor)
            : base(editor)
        {
            type = Tool.Type.Lifeline;
        }

        public override Location AddLocation(Point point)
        {
            // Works only while a SequenceDiagram is open; for any other diagram the cast throws
            // InvalidCastException.
            SequenceDiagram seqDiagram = (SequenceDiagram)editor.GetDiagram();
            Location location = seqDiagram.AddLifeline(new Point(point.X, point.Y));

            return location;
        }

        public override Cursor GetCursor()
        {
            Bitmap bmp = new Bitmap(Resource1.lifeline);
            Graphics g = Graphics.FromImage(bmp);
            IntPtr pt = bmp.GetHicon();

            Cursor cs = new Cursor(pt);

            return cs;
        }
    }
}
