/*
 * Package diagram that can place objects and packages. Each Add method takes a new ID from
 * PopLocationID, appends the new location to the locations list and returns it.
 */
using BraroBex.BraroBex.ModelElements;
using System;
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams {
    
    [Serializable]
    class PackageDiagram : Diagram {
        
        public PackageDiagram(uint id, string name, Package package) : base(id, package) {

            this.SetNameNoCheck(name);
            // The internal type name has no space, unlike the display name "Package Diagram".
            this.SetDiagramTypeName("PackageDiagram");
        }        

        public Location AddObject(Point point) {
            Location location = new LocationObject(point, this.PopLocationID(), this);
            locations.Add(location);
            return location;
        }

        public Location AddPackage(Point point) {
            Location location = new LocationPackage(point, this.PopLocationID(), this);
            locations.Add(location);
            return location;
        }

        public override string GetTypeName() {
            return "Package Diagram";
        }
    }
}
