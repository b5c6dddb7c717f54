/*
 * Drawing tool for links between communication lifelines; both ends must be communication
 * lifelines before the base class's own checks run. Picking the start creates a LocationLink
 * relationship and a link with one text, and adds the link to the diagram at once. Picking the end
 * only sets the end of that link, so the start step must come first.
 */
using System;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Relationships;

namespace BraroBex.BraroBex.Tools
{
    class ToolLocationLink:ToolRelationship
    {
        public ToolLocationLink(Editor editor):base(editor)
        {
            this.type = Tool.Type.LocationLink;
        }
        protected  override bool IsValidStartLocation(Location location)
        {
            if (location is LocationCommunicationLifeline)
            {
                return base.IsValidStartLocation(location);
            }
            return false;
        }

        protected  override bool IsValidEndLocation(Location location)
        {
            if (location is LocationCommunicationLifeline)
            {
                return base.IsValidEndLocation(location);
            }
            return false;
        }

        protected  override void AddStartLocation(Location location)
        {
            // Add Links and LinkText
            this.relationship = RelationshipFactory.GetFactory().Factory(Relationship.Type.LocationLink);
            this.link = new Link(diagram,location, relationship);
            AddOneLinkText(link);
            diagram.AddNewLink(link);
        }

        protected  override void AddEndLocation(Location location)
        {
            link.SetEndLocation(location);
        }

    }
}
