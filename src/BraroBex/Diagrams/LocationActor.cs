/*
 * Diagram shape for an actor. It stores only the IDs of its package and model element, and
 * resolves the element through the ModelElementDatabase singleton each time it is asked. Its
 * editing text starts as the element's name.
 */
using System;
using System.Drawing;
using BraroBex.BraroBex.ModelElements;

namespace BraroBex.BraroBex.Diagrams
{
	[Serializable()]
    public class LocationActor : Location
    {
        protected uint modelElementID;
        protected uint packageID;

        public LocationActor(Rectangle rectangle, Package package, ModelElement modelElement, uint id, Diagram diagram)
            :base(rectangle,id,diagram)
        {
            this.packageID = package.GetID();
            this.modelElementID = modelElement.GetID();
            SetEditingText(modelElement.GetName());
        }

        public override ModelElement GetModelElement()
        {
            // Returns null when the stored ID is not in the database, so callers must handle a
            // missing element.
            if (ModelElementDatabase.GetInstance().ContainModelElement(this.modelElementID))
            {
                return ModelElementDatabase.GetInstance().GetModelElementByID(this.modelElementID);
            }
            return null;
        }

        public override bool IsValid()
        {
            return true;
        }

        public override bool IsEditable()
        {
            return true;
        }

        /// <summary>
        /// Only the stored ID changes; the editing text set in the constructor is not updated to
        /// the new element's name.
        /// </summary>
        public void SetModelElement(ModelElement newModelElement)
        {
            this.modelElementID = newModelElement.GetID();
        }

        public override string GetTypeName()
        {
            return "Actor";
        }
    }
}
