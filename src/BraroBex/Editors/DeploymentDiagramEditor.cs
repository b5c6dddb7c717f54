/*
 * Editor for deployment diagrams. It only declares the allowed tools and starts on Select: nodes,
 * artifacts, components, the location-level association and dependency links, notes and text
 * editing. It does not override AddModelElement, so drops take the base Editor's behaviour.
 */
using System;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Tools;
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams.Links;
using BraroBex.BraroBex.ModelElements;

namespace BraroBex.BraroBex.Editors
{
    public class DeploymentDiagramEditor : Editor
    {
        public DeploymentDiagramEditor(Diagram diagram, BraroBexApplication application) : base(diagram, application)
        {
            validToolTypes.Add(Tool.Type.Select);
            validToolTypes.Add(Tool.Type.Hand);
            validToolTypes.Add(Tool.Type.ZoomIn);
            validToolTypes.Add(Tool.Type.ZoomOut);
            validToolTypes.Add(Tool.Type.DeviceNode);
            validToolTypes.Add(Tool.Type.ExecutionEnvironmentNode);
            validToolTypes.Add(Tool.Type.Artifact);
            validToolTypes.Add(Tool.Type.Component);
            validToolTypes.Add(Tool.Type.LocationAssociation);
            validToolTypes.Add(Tool.Type.LocationDependency);
            validToolTypes.Add(Tool.Type.NoteAnchor);
            validToolTypes.Add(Tool.Type.Note);
            validToolTypes.Add(Tool.Type.EditText);

            // Chosen after the list is built, so the starting tool is one this editor offers.
            this.SetTool(Tool.Type.Select);
        }
    }
}
