/*
 * Sets up an editor for component diagrams by listing the tools it accepts: selection, hand, zoom,
 * name-only class, component, subsystem, dependency, provided and required interface, note, note
 * anchor and text editing. It then activates Select.
 */
using System;
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Tools;
using BraroBex.BraroBex.Diagrams.Links;
using BraroBex.BraroBex.ModelElements;

namespace BraroBex.BraroBex.Editors
{
    public class ComponentDiagramEditor : Editor
    {
        public ComponentDiagramEditor(Diagram diagram, BraroBexApplication application) : base(diagram, application)
        {
            validToolTypes.Add(Tool.Type.Select);
            validToolTypes.Add(Tool.Type.Hand);
            validToolTypes.Add(Tool.Type.ZoomIn);
            validToolTypes.Add(Tool.Type.ZoomOut);
            validToolTypes.Add(Tool.Type.NameOnlyClass);
            validToolTypes.Add(Tool.Type.Component);
            validToolTypes.Add(Tool.Type.Subsystem);
            validToolTypes.Add(Tool.Type.LocationDependency);
            validToolTypes.Add(Tool.Type.ProvidedInterface);
            validToolTypes.Add(Tool.Type.RequiredInterface);
            validToolTypes.Add(Tool.Type.NoteAnchor);
            validToolTypes.Add(Tool.Type.Note);
            validToolTypes.Add(Tool.Type.EditText);

            // Select is chosen only after the list is filled, so it is already one of the valid
            // tools when it is set.
            this.SetTool(Tool.Type.Select);
        }
    }
}
