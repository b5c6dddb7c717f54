/*
 * Places only Class and Actor model elements on the diagram, wrapping each in a LocationClass at
 * the dropped point and adding it to the diagram's location list; any other element kind gets no
 * location and the call returns null.
 */
using System;
using System.Drawing;
using BraroBex.BraroBex.ModelElements;

namespace BraroBex.BraroBex.Diagrams
{
    [Serializable]
    class ClassDiagram : Diagram
    {
        public ClassDiagram(uint id, string name, Package package) : base(id, package)
        {
            this.SetNameNoCheck(name);
            this.SetDiagramTypeName("ClassDiagram");
        }

        public override Location AddModelElement(Package package, ModelElement modelElement, Point point)
        {
            Location newLocation = null;

            // Actors share the class location shape here; every other element type leaves
            // newLocation null.
            if (modelElement is Class || modelElement is Actor)
            {
                newLocation = AddClass(package, modelElement, point);
            }

            // Only a created location is stored, so callers must be ready for null when they drop
            // an unsupported element.
            if (newLocation != null)
            {
                this.locations.Add(newLocation);
                return newLocation;
            }

            return null;
        }

        private Location AddClass(Package package, ModelElement modelElement, Point point)
        {
            Location newLocation = new LocationClass(point, package, modelElement, this.PopLocationID(), this);
            return newLocation;
        }

        public override string GetTypeName()
        {
            return "Class Diagram";
        }
    }
}
