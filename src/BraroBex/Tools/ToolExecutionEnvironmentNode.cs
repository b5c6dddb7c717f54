/*
 * Places an execution environment node on the current deployment diagram at the clicked point and
 * supplies a cursor built from an embedded bitmap. AddLocation hands the new Location back to its
 * caller.
 */
using System;

using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.ModelElements;
using Type = BraroBex.BraroBex.ModelElements.Type;

namespace BraroBex.BraroBex.Tools
{
    class ToolExecutionEnvironmentNode : ToolAddEditableLocation
    {
        public ToolExecutionEnvironmentNode(Editor editor) : base(editor)
        {
            type = Tool.Type.ExecutionEnvironmentNode;
        }

        //Add an execution environment node at a point (x, y) in the current deployment diagram.
        public override Location AddLocation(Point point)
        {
            // The cast throws InvalidCastException unless the editor's current diagram is a
            // DeploymentDiagram, so this tool only works on deployment diagrams.
            DeploymentDiagram diagram = (DeploymentDiagram)editor.GetDiagram();
            Location location = diagram.AddExecutionEnvironmentNode(new Point(point.X, point.Y));
            return location;
        }

        public override Cursor GetCursor()
        {
            Bitmap bitmap = new Bitmap(Resource1.executionEnvironment);
            Graphics g = Graphics.FromImage(bitmap);

            // GetHicon turns the bitmap into an icon handle, and Cursor wraps it so the image is
            // used as the pointer.
            IntPtr h = bitmap.GetHicon();
            Cursor cursor = new Cursor(h);

            return cursor;
        }
    }
}
