using System;
using System.Windows.Forms;

using System.Drawing;
using System.Resources;

using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.ModelElements;

namespace BraroBex.BraroBex.Tools
{
    /// <summary>
    /// Tool for adding an artifact
    /// </summary>
    class ToolArtifact : ToolAddEditableLocation
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="editor"></param>
        public ToolArtifact(Editor editor)
            : base(editor)
        {
            type = Type.Artifact;
        }

        /// <summary>
        /// Adds an artifact location to the diagram
        /// </summary>
        /// <param name="point"></param>
        /// <returns>Location</returns>
        public override Location AddLocation(Point point)
        {
            // The cast throws InvalidCastException unless the editor shows a deployment diagram,
            // so this tool belongs only there.
            DeploymentDiagram deploymentDiagram = (DeploymentDiagram)editor.GetDiagram();
            
            Point p = new Point(point.X, point.Y);

            Location location = deploymentDiagram.AddArtifact(p);

            return location;
        }

        /// <summary>
        /// Get Cursor Method
        /// </summary>
        /// <returns></returns>
        public override Cursor GetCursor()
        {
            // Each call builds a new cursor from the artifact bitmap.
            Bitmap bmp = new Bitmap(Resource1.artifact);
            Graphics g = Graphics.FromImage(bmp);
            IntPtr iptr = bmp.GetHicon();
            Cursor cur = new Cursor(iptr);

            return cur;
        }
    }
}
