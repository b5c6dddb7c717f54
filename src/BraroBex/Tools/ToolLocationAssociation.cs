/*
 * Draws a location association link. No start or end checks are overridden, so the base rules
 * decide which locations may be used. The start step creates the relationship, the link and its
 * texts, and the end step attaches the end location to that link.
 */
using System;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Relationships;
using BraroBex.BraroBex.Editors;

namespace BraroBex.BraroBex.Tools
{
    class ToolLocationAssociation : ToolRelationship
    {
        public ToolLocationAssociation(Editor editor) : base(editor)
        {
            this.type = Tool.Type.LocationAssociation;
        }

        protected override void AddStartLocation(Location location)
        {
            relationship = RelationshipFactory.GetFactory().Factory(Relationship.Type.LocationAssociation);

            link = new Link(diagram, location, relationship);
            // AddLinkTexts is not overridden here, so the base version supplies the texts.
            AddLinkTexts(link);
            diagram.AddNewLink(link);
        }

        protected override void AddEndLocation(Location location)
        {
            // The link field is the one AddStartLocation created.
            this.link.SetEndLocation(location);
        }
    }
}
