/*
 * Supplies the device-node step for the inherited editable-location behaviour. It creates the node
 * at the given point in the current diagram and returns the new location. The cursor comes from
 * the device node bitmap.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;

namespace BraroBex.BraroBex.Tools
{
    class ToolDeviceNode : ToolAddEditableLocation
    {
        public ToolDeviceNode(Editor editor) : base(editor)
        {
            type = Tool.Type.DeviceNode;
        }

        //Add a device node in the current deployment diagram at a point (x, y).
        public override Location AddLocation(Point point)
        {
            // The cast throws InvalidCastException unless the current diagram is a deployment
            // diagram.
            DeploymentDiagram diagram = (DeploymentDiagram)editor.GetDiagram();
            Location location = diagram.AddDeviceNode(new Point(point.X, point.Y));
            return location;
        }

        public override Cursor GetCursor()
        {
            Bitmap bitmap = new Bitmap(Resource1.deviceNode);
            Graphics g = Graphics.FromImage(bitmap);

            // The bitmap is turned into a native icon handle, and the Cursor is built from that
            // handle.
            IntPtr h = bitmap.GetHicon();
            Cursor cursor = new Cursor(h);

            return cursor;
        }
    }
}
