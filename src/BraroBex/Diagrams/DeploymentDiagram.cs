/*
 * Deployment diagram that places four kinds of shapes: device nodes, execution environment nodes,
 * artifacts and components. Each Add method takes a new ID from PopLocationID, builds the location
 * bound to this diagram at the given point, appends it to the shared locations list and returns it
 * to the caller.
 */
using System;
using BraroBex.BraroBex.ModelElements;
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams {

    [Serializable]
    class DeploymentDiagram : Diagram {

        public DeploymentDiagram(uint id, string name, Package package) : base(id, package) {

            this.SetNameNoCheck(name);
            // The internal type name has no space, unlike the display name that GetTypeName
            // returns.
            this.SetDiagramTypeName("DeploymentDiagram");
        }
        
        public Location AddDeviceNode(Point point) {
            Location location = new LocationDeviceNode(point, this.PopLocationID(), this);
            locations.Add(location);
            return location;
        }

        public Location AddExecutionEnvironmentNode(Point point) {
            Location location = new LocationExecutionEnvironmentNode(point, this.PopLocationID(), this);
            locations.Add(location);
            return location;
        }

        public Location AddArtifact(Point point) {
            Location location = new LocationArtifact(point, this.PopLocationID(), this);
            locations.Add(location);
            return location;
        }

        public Location AddComponent(Point point) {
            Location location = new LocationComponent(point, this.PopLocationID(), this);
            locations.Add(location);
            return location;
        }

        public override string GetTypeName() {
            return "Deployment Diagram";
        }
    }
}
