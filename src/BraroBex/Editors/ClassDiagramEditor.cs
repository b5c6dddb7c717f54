/*
 * Editor for class diagrams. The constructor fills in the tools this editor offers and then starts
 * on Select. Elements dropped from outside are accepted only if they are classes or actors; each
 * is placed in the editor's diagram package at the drop point, and then the diagram position is
 * adjusted.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Tools;
using BraroBex.BraroBex.Diagrams.Links;
using BraroBex.BraroBex.ModelElements;

namespace BraroBex.BraroBex.Editors
{
    public class ClassDiagramEditor : Editor
    {
        public ClassDiagramEditor(Diagram diagram, BraroBexApplication application) : base(diagram, application)
        {
            validToolTypes.Add(Tool.Type.Select);
            validToolTypes.Add(Tool.Type.Hand);
            validToolTypes.Add(Tool.Type.ZoomIn);
            validToolTypes.Add(Tool.Type.ZoomOut);
            validToolTypes.Add(Tool.Type.Class);
            validToolTypes.Add(Tool.Type.Note);
            validToolTypes.Add(Tool.Type.NoteAnchor);
            validToolTypes.Add(Tool.Type.Dependency);
            validToolTypes.Add(Tool.Type.Association);
            validToolTypes.Add(Tool.Type.Composition);
            validToolTypes.Add(Tool.Type.Generalization);
            validToolTypes.Add(Tool.Type.Aggregation);
            validToolTypes.Add(Tool.Type.Realization);
            validToolTypes.Add(Tool.Type.EditText);
            validToolTypes.Add(Tool.Type.EditPopup);

            // Runs after the list is filled, so Select is already registered when it becomes the
            // active tool.
            this.SetTool(Tool.Type.Select);
        }

        public override void AddModelElement(ModelElement modelElement, Point point)
        {
            // Any other element type, including null, goes to the else branch and throws.
            if (modelElement is Class || modelElement is Actor)
            {
                diagram.AddModelElement(diagramPackage, modelElement, point);
                ChangeDiagramPosition();
            }
            else
            {
                // The exception object comes from the shared table in Exceptions, so every
                // rejected drop throws the same instance.
                throw Exceptions.GetInstance().GetException(Exceptions.Type.InvalidClassModelElement);
            }
        }
    }
}
