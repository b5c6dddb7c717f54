/*
 * Places a component shape on whichever diagram the editor currently shows, supporting component
 * and deployment diagrams. It also supplies a mouse cursor drawn from the component image
 * resource, and AddLocation returns the location that the chosen diagram creates.
 */
using System;
using System.Windows.Forms;

using System.Drawing;
using System.Resources;

using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.ModelElements;
using BraroBex.BraroBex.Commands;


namespace BraroBex.BraroBex.Tools
{
    /// <summary>
    /// Tool for adding an component
    /// </summary>
    class ToolComponent : ToolAddEditableLocation
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="editor"></param>
        public ToolComponent(Editor editor)
            : base(editor)
        {
            // Marks this tool as the component tool for the tool base class.
            type = Type.Component;
        }

        /// <summary>
        /// Adds an component node location to the diagram
        /// </summary>
        /// <param name="point"></param>
        /// <returns>Location</returns>
        public override Location AddLocation(Point point)
        {
            Location l = null;
            Diagram diagram = editor.GetDiagram();
            // Both diagram kinds expose their own AddComponent, so the concrete diagram type
            // decides which one is called.
            if (diagram is ComponentDiagram)
            {
                ComponentDiagram componentDiagram = (ComponentDiagram)editor.GetDiagram();

                
                l = componentDiagram.AddComponent(new Point(point.X, point.Y));
            }
            else if (diagram is DeploymentDiagram)
            {
                DeploymentDiagram deploymentDiagram = (DeploymentDiagram)editor.GetDiagram();


                l = deploymentDiagram.AddComponent(new Point(point.X, point.Y));
            }

            // On any other diagram type no shape is added and null is returned, so callers must
            // handle a null location.
            return l;
        }

        /// <summary>
        /// Get Cursor Method
        /// </summary>
        /// <returns></returns>
        public override Cursor GetCursor()
        {
            // The cursor is built from the component bitmap through a native icon handle obtained
            // with GetHicon.
            Bitmap bmp = new Bitmap(Resource1.component);
            Graphics g = Graphics.FromImage(bmp);
            IntPtr iptr = bmp.GetHicon();
            Cursor cur = new Cursor(iptr);

            return cur;
        }
    }
}
