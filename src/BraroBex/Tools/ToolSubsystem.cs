/*
 * Adds a subsystem element at the clicked point, then opens text editing on it. Subsystems are
 * added only on a component diagram. On any other diagram, AddLocation returns null, and the base
 * passes that null to the editor as the editing location.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Commands;

namespace BraroBex.BraroBex.Tools
{
    class ToolSubsystem : ToolAddEditableLocation
    {
        public ToolSubsystem(Editor editor)
            : base(editor)
        {
            type = Tool.Type.Subsystem;
        }

        public override Location AddLocation(Point point)
        {
            Location location = null;

            Diagram diagram = editor.GetDiagram();
            // Checked with is rather than cast, so other diagram types give null instead of an
            // exception.
            if (diagram is ComponentDiagram)
            {
                ComponentDiagram crossFunctionalFlowCharDiagram = (ComponentDiagram)editor.GetDiagram();
                location = crossFunctionalFlowCharDiagram.AddSubsystem(new Point(point.X, point.Y));
            }

            return location;
        }

        public override Cursor GetCursor()
        {
            Bitmap bmp = new Bitmap(Resource1.component);
            Graphics g = Graphics.FromImage(bmp);
            IntPtr pt = bmp.GetHicon();

            Cursor cs = new Cursor(pt);

            return cs;
        }
    }
}
