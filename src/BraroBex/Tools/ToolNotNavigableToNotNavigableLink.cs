/*
 * Draws a link between two object locations. The start and end must both be LocationObject and
 * must also pass the base class checks. Accepting the start creates a relationship of the matching
 * type and a plain Link, gives it its texts and adds it to the diagram; accepting the end only
 * attaches the chosen location.
 */
using System;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Relationships;
using BraroBex.BraroBex.Editors;

namespace BraroBex.BraroBex.Tools
{
    class ToolNotNavigableToNotNavigableLink : ToolRelationship
    {
        public ToolNotNavigableToNotNavigableLink(Editor editor)
            : base(editor)
        {
            type = Tool.Type.NotNavigableToNotNavigableLink;
        }

        protected override bool IsValidStartLocation(Location location)
        {
            // Non-object locations are rejected before the base checks run.
            if (!(location is LocationObject))
            {
                return false;
            }
            return base.IsValidStartLocation(location);
        }

        protected override bool IsValidEndLocation(Location location)
        {
            if (!(location is LocationObject))
            {
                return false;
            }
            return base.IsValidEndLocation(location);
        }

        protected override void AddStartLocation(Location location)
        {
            // The relationship and link are stored in inherited fields so the end step and the
            // base tool can reach the link being drawn.
            relationship = RelationshipFactory.GetFactory().Factory(Relationship.Type.NotNavigableToNotNavigableLink);
            link = new Link(diagram, location, relationship);
            AddLinkTexts(link);
            diagram.AddNewLink(link);
        }

        protected override void AddEndLocation(Location location)
        {
            link.SetEndLocation(location);
        }

    }
}
