/*
 * Adds a lifeline to a timing diagram at the clicked point, then opens text editing on it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Commands;

namespace BraroBex.BraroBex.Tools
{
    class ToolTimingLifeline : ToolAddEditableLocation
    {
        public ToolTimingLifeline(Editor editor)
            : base(editor)
        {
            type = Tool.Type.TimingLifeline;
        }

        public override Location AddLocation(Point point)
        {
            // Requires the current diagram to be a TimingDiagram; any other diagram throws
            // InvalidCastException on this cast.
            TimingDiagram timingDiagram = (TimingDiagram)editor.GetDiagram();
            Location location = timingDiagram.AddTimingLifeline(new Point(point.X, point.Y));

            return location;
        }

        public override Cursor GetCursor()
        {
            Bitmap bmp = new Bitmap(Resource1.timingLifeline);
            Graphics g = Graphics.FromImage(bmp);
            IntPtr pt = bmp.GetHicon();

            Cursor cs = new Cursor(pt);

            return cs;
        }
    }
}
