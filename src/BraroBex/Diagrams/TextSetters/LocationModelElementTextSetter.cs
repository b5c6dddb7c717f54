/*
 * Edits the name shown on an actor location by working on the model element behind it, not on the
 * location. SetText either renames that element in its package or, when the package already holds
 * an element with the new name, points the location at that existing element.
 */
using System;
using System.Linq;
using BraroBex.BraroBex.ModelElements;

namespace BraroBex.BraroBex.Diagrams.TextSetters
{
    class LocationModelElementTextSetter : LocationTextSetter
    {
        public LocationModelElementTextSetter(LocationActor locationModelElement) : base(locationModelElement)
        {
        }

        protected string GetOriginalText()
        {
            LocationActor locationModelElement = (LocationActor) location;
            locationModelElement.GetModelElement();
            return locationModelElement.GetModelElement().GetName();
        }

        public override void SetText(string text)
        {
            LocationActor locationModelElement = (LocationActor) location;
            ModelElement modelElement = locationModelElement.GetModelElement();
            AdjustLocationSize(GetOriginalText(), text);
            Package package = modelElement.GetPackage();
            // With no package, only the resize takes effect.
            if (package != null)
            {
                // Reusing the existing element keeps names unique in the package, and the old
                // element is left unchanged.
                if (package.Contains(text))
                {
                    ModelElement newModelElement = package.GetModelElement(text);
                    locationModelElement.SetModelElement(newModelElement);
                }
                else
                {
                    package.RenameObject(modelElement.GetName(), text);
                }
            }
        }

        public override string GetText()
        {
            LocationActor locationModelElement = (LocationActor) location;
            ModelElement modelElement = locationModelElement.GetModelElement();
            if (modelElement != null)
            {
                return modelElement.GetName();
            }
            // Empty text stands for a location that has no model element.
            return "";
        }
  
    }
}
