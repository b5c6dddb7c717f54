/*
 * Draws location dependency links. On the start location it creates a LocationDependency
 * relationship, builds a link from that location, adds one link text and registers the link with
 * the diagram. On the end location it only attaches the end to that same link, so AddStartLocation
 * must run first.
 */
using System;


using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Diagrams.TextSetters;
using BraroBex.BraroBex.Relationships;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Diagrams.Links;
using Type = BraroBex.BraroBex.ModelElements.Type;

namespace BraroBex.BraroBex.Tools
{
    class ToolLocationDependency : ToolRelationship
    {
        public ToolLocationDependency(Editor editor) : base(editor)
        {
            this.type = Tool.Type.LocationDependency;
        }

        protected override void AddStartLocation(Location location)
        {
            relationship = RelationshipFactory.GetFactory().Factory(Relationship.Type.LocationDependency);
            
            link = new Link(diagram, location, relationship);     
			AddOneLinkText(link);
			diagram.AddNewLink(link);
		}

        protected override void AddEndLocation(Location location)
        {
            this.link.SetEndLocation(location);
        }
    }
}
