/*
 * Sequence diagram that places lifelines, found/lost endpoints, combined fragments, actors and
 * use-case shapes, and object-creation message links. Locations are usually appended, but combined
 * fragments are inserted at a background index. Object-creation links are inserted after the
 * existing creation links instead of at the end.
 */
using System;
using BraroBex.BraroBex.ModelElements;
using BraroBex.BraroBex.Diagrams.Links;
using BraroBex.BraroBex.Relationships;
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams {

    [Serializable]
    class SequenceDiagram : Diagram {
           
        public SequenceDiagram(uint id, string name, Package package) : base(id, package) {
            
            this.SetNameNoCheck(name);
            this.SetDiagramTypeName("SequenceDiagram");
        }
        
        /// <summary>
        /// The actor rectangle is fixed at 32 by 78, whatever its contents.
        /// </summary>
        private Location AddActor(Package package, ModelElement modelElement, Point point) {
            int width = 16 * 2;
            int height = 39 * 2;

            Rectangle rect = new Rectangle(point.X, point.Y, width, height);
            Location location = new LocationActor(rect, package, modelElement, this.PopLocationID(), this);
            locations.Add(location);
            return location;
        }

        /// <summary>
        /// Works like AddActor but uses a 100 by 64 rectangle.
        /// </summary>
        private Location AddUseCase(Package package, ModelElement modelElement, Point point) {
            int width = 100;
            int height = 64;

            Rectangle rect = new Rectangle(point.X, point.Y, width, height);
            Location location = new LocationActor(rect, package, modelElement, this.PopLocationID(), this);
            locations.Add(location);
            return location;
        }
        
        /// <summary>
        /// Returns null for any model element that is neither an Actor nor a UseCase.
        /// </summary>
        public override Location AddModelElement(Package package, ModelElement modelElement, Point point) {
            Location location = null;

            // Add an actor
            if (modelElement is Actor) {
                location = this.AddActor(package, modelElement, point);
            }
            else if (modelElement is UseCase) {
                location = this.AddUseCase(package, modelElement, point);
            }

            if (location != null)
                return location;                                        
            return null;
        }

        public Location AddLifeline(Point point) {
            Location location = new LocationLifeline(new Point(point.X, point.Y), this.PopLocationID(), this);
            locations.Add(location);
            return location;
        }

        public Location AddFound(Point point) {
            Location location = new LocationFoundLost(point, this.PopLocationID(), this);
            locations.Add(location);
            return location;
        }

        /// <summary>
        /// Inserted at the index that PopBackgroundLocationIndex returns rather than appended,
        /// which places it ahead of later locations in the list.
        /// </summary>
        public Location AddCombinedFragment(Point point) {
            Location location = new LocationCombinedFragment(point, this.PopLocationID(), this);
            locations.Insert(PopBackgroundLocationIndex(), location);
            return location;
        }

        /// <summary>
        /// The relationship comes from the factory, and the link starts at the given location. For
        /// example, with two creation links already present the new one goes in at index 2, which
        /// keeps them grouped as long as they lead the list.
        /// </summary>
        public Link AddObjectCreationLink(Location location) {
            Relationship relationship = RelationshipFactory.GetFactory().Factory(Relationship.Type.ObjectCreationMessage);
            Link link = new LinkYOnlyObjectCreation(this, location, relationship);
            this.InsertLink(this.PopObjectCreationLinkIndex(), link);
            return link;
        }

        /// <summary>
        /// Counts links whose relationship is an ObjectCreationMessage. The result is used as an
        /// insertion index.
        /// </summary>
        private int PopObjectCreationLinkIndex() {
            int index = 0;

            foreach (Link link in this.links) {
                if (link.GetRelationship() is ObjectCreationMessage)
                    index++;
            }
            return index;
        }

        public override string GetTypeName() {
            return "Sequence Diagram";
        }
    }
}
