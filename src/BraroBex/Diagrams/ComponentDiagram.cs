/*
 * Component diagram whose Add methods each create one kind of location at a given point. Each
 * method takes the next ID from PopLocationID, appends the location to the inherited locations
 * list and returns it to the caller.
 */
using System;
using System.Drawing;
using BraroBex.BraroBex.ModelElements;

namespace BraroBex.BraroBex.Diagrams
{
    [Serializable]
    class ComponentDiagram : Diagram
    {
        /// <summary>
        /// Sets the name through SetNameNoCheck and tags the diagram with the type string
        /// "ComponentDiagram". That string differs from the display name returned by GetTypeName.
        /// </summary>
        public  ComponentDiagram(UInt32 id, string name, Package package) : base(id, package)
        {
            this.SetNameNoCheck(name);
            this.SetDiagramTypeName("ComponentDiagram");
        }

        public Location AddComponent(Point point)
        {
            // Every location kind draws its ID from the same PopLocationID call.
            Location location = new LocationComponent(point, PopLocationID(), this);
            locations.Add(location);
            return location;
        }

        public Location AddSubsystem(Point point)
        {
            Location location = new LocationSubsystem(point, PopLocationID(), this);
            locations.Add(location);
            return location;
        }

        public Location AddNameOnlyClass(Point point)
        {
            Location location = new LocationNameOnlyClass(point, PopLocationID(), this);
            locations.Add(location);
            return location;
        }

        public Location AddLocationProvidedLollipop(Point point)
        {
            Location location = new LocationProvidedLollipop(point, PopLocationID(), this);
            locations.Add(location);
            return location;
        }

        public Location AddLocationRequiredLollipop(Point point)
        {
            Location location = new LocationRequiredLollipop(point, PopLocationID(), this);
            locations.Add(location);
            return location;
        }

        public Location AddLocationLollipop(Point point)
        {
            Location location = new LocationLollipop(point, PopLocationID(), this);
            locations.Add(location);
            return location;
        }

        public override String GetTypeName()
        {
            return "Component Diagram";
        }
    }
}
