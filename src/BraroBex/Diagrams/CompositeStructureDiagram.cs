/*
 * Defines a diagram that holds structured classes and parts. Each Add method builds a location at
 * the given point with the next id from PopLocationID, appends it to the inherited locations list
 * and returns it so the caller can keep working with it.
 */
namespace BraroBex.BraroBex.Diagrams {
	using global::BraroBex.BraroBex;
	using global::BraroBex.BraroBex.ModelElements;
	using System;
	using System.Drawing;

	[Serializable]
	class CompositeStructureDiagram : Diagram {
		public CompositeStructureDiagram(uint id, string name, Package package) 
							: base(id, package) {
			this.SetNameNoCheck(name);
			// The stored type name string differs from the display name that GetTypeName returns.
			this.SetDiagramTypeName("CompositeStructureDiagram");
		}
		
		public Location AddStructuredClass(Point point) {
			Location location = new LocationStructuredClass(point, PopLocationID(), this);
			locations.Add(location);
			return location;
		}
		
		public Location AddPart(Point point) {
			Location location = new LocationPart(point, PopLocationID(), this);
			locations.Add(location);
			return location;
		}

		public override string GetTypeName() {
			return ("Composition Structure Diagram");
		}

	}
}
