/*
 * Package diagram editor that allows only selection, hand, zoom, package, dependency, note, note
 * anchor and text-editing tools, and starts with Select active.
 */
using BraroBex.BraroBex.Tools;

namespace BraroBex.BraroBex.Editors {

    public class PackageDiagramEditor : Editor {

        public PackageDiagramEditor(Diagrams.Diagram diagram, BraroBexApplication application) : base(diagram, application) {            
            validToolTypes.Add(Tool.Type.Select);
            validToolTypes.Add(Tool.Type.Hand);
            validToolTypes.Add(Tool.Type.ZoomIn);
            validToolTypes.Add(Tool.Type.ZoomOut);
            validToolTypes.Add(Tool.Type.Package);
            validToolTypes.Add(Tool.Type.LocationDependency);
            validToolTypes.Add(Tool.Type.NoteAnchor);
            validToolTypes.Add(Tool.Type.Note);
            validToolTypes.Add(Tool.Type.EditText);            
            this.SetTool(Tool.Type.Select);
        }
    }
}
