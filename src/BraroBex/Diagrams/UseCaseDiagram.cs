/*
 * Places use-case diagram elements by turning model elements and clicked points into Location
 * objects and storing them in the inherited locations list. Each location takes a fresh ID from
 * PopLocationID. Actors and classes get a fixed actor box at the given point, and use cases are
 * appended to the list. A system boundary is inserted at the index PopBackgroundLocationIndex
 * returns instead.
 */
using System;
using System.Drawing;
using BraroBex.BraroBex.ModelElements;
using System.Drawing.Design;
using System.Windows.Forms;

namespace BraroBex.BraroBex.Diagrams
{
    /// <summary>
    /// Marked serializable, so any field added here must hold a serializable type or be marked
    /// non-serialized.
    /// </summary>
    [Serializable]
    class UseCaseDiagram : Diagram
    {
        public UseCaseDiagram(uint id, String name, Package package)
            : base(id, package)
        {
            SetNameNoCheck(name);
            // This internal type name differs from the spaced display text that GetTypeName
            // returns.
            SetDiagramTypeName("UseCaseDiagram"); 
        }
        private Location AddActor(Package package,ModelElement modelElement, Point point)
        {
            // Fixed actor box: a point of (10, 20) gives the rectangle (10, 20, 32, 78).
            int width = 32;
            int height = 78;
            Rectangle rectangle = new Rectangle(point.X, point.Y, width, height);
           
            Location location = new LocationActor(rectangle, package, modelElement,
                base.PopLocationID(), this);
            return location;
        }
        private Location AddUseCase(Package package, ModelElement modelElement, Point point)
        {
            int width = 100;
            int height = 64;
            Rectangle rectangle = new Rectangle(point.X, point.Y, width, height);
            Location location = new LocationActor(rectangle, package, modelElement,
                base.PopLocationID(), this);
            return location;
        }
        public override Location AddModelElement(Package package, ModelElement modelElement, Point point)
        {
            Location result = null;

            // Only Actor and Class elements get a location. Any other kind leaves result null, so
            // nothing is added and null is returned.
            if (modelElement is Actor ||
                modelElement is global::BraroBex.BraroBex.ModelElements.Class )
            {
                result = AddActor(package, modelElement, point);
            }

            if (result != null)
            {
                locations.Add(result);
                return result;
            }
            return null;
        }
        public Location AddSystemBoundary(Point point)
        {
            Location location = new LocationSystemBoundary(point, PopLocationID(), this);
            // Placed at the index PopBackgroundLocationIndex returns rather than at the end, where
            // AddUseCase appends.
            locations.Insert(base.PopBackgroundLocationIndex(),location);
            return location;

        }
        public Location AddUseCase(Point point)
        {
            Location location = new LocationUseCase(point, PopLocationID(), this);
            locations.Add(location);
            return location;
        }
        public override String GetTypeName()
        {
            return "Use Case Diagram";
        }
    }
}
