/*
 * Editor for use case diagrams. Its constructor adds select, hand and zoom navigation, actor and
 * use case creation, association, include, extend and generalization links, system boundary, notes
 * with anchors and text editing to the base tool list, then starts with the select tool. Dropping
 * an existing element on the diagram is accepted only for actors and classes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.ModelElements;
using BraroBex.BraroBex.Relationships;
using BraroBex.BraroBex.Tools;
using BraroBex.UI;
using BraroBex.BraroBex.Tools.ToolSelectStates;

namespace BraroBex.BraroBex.Editors {
    public class UseCaseDiagramEditor : Editor {

        public UseCaseDiagramEditor(Diagram diagram, BraroBexApplication application)
            : base(diagram, application) {
            this.validToolTypes.Add(Tool.Type.Select);
            this.validToolTypes.Add(Tool.Type.Hand);
            this.validToolTypes.Add(Tool.Type.ZoomIn);
            this.validToolTypes.Add(Tool.Type.ZoomOut);
            this.validToolTypes.Add(Tool.Type.Actor);
            this.validToolTypes.Add(Tool.Type.UseCase);
            this.validToolTypes.Add(Tool.Type.Association);
            this.validToolTypes.Add(Tool.Type.Include);
            this.validToolTypes.Add(Tool.Type.Extend);
            this.validToolTypes.Add(Tool.Type.Generalization);
            this.validToolTypes.Add(Tool.Type.SystemBoundary);
            this.validToolTypes.Add(Tool.Type.Note);
            this.validToolTypes.Add(Tool.Type.NoteAnchor);
            this.validToolTypes.Add(Tool.Type.EditText);
            // SetTool must come after the list is filled, since it rejects types not in
            // validToolTypes.
            this.SetTool(Tool.Type.Select);
        }

        /// <summary>
        /// The snapshot is taken first. For any other element type the exception leaves before
        /// AddSnapShotCommand, so a refused drop adds no history entry.
        /// </summary>
        public override void AddModelElement(ModelElement modelElement, Point point) {
            this.TakeSnapShot();
            if (modelElement.GetModelElementType() == ModelElements.Type.Actor || 
                modelElement.GetModelElementType() == ModelElements.Type.Class) {                    
                this.diagram.AddModelElement(this.diagramPackage, modelElement, point);                
                this.ChangeDiagramPosition();
            } else {
                throw Exceptions.GetInstance().GetException(Exceptions.Type.InvalidClassModelElement);
            }
            this.AddSnapShotCommand();
        }

    }
}
