/*
 * Link tool for undefined-to-undefined links between object elements. It narrows the base start
 * and end rules to LocationObject. It builds the relationship and link as soon as a valid start is
 * pressed, and attaches the end element on a valid drop.
 */
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Relationships;

namespace BraroBex.BraroBex.Tools
{
    class ToolUndefinedToUndefinedLink : ToolRelationship
    {
        public ToolUndefinedToUndefinedLink(Editor editor)
            : base(editor)
        {
            type = Tool.Type.UndefinedToUndefinedLink;
        }

        protected override bool IsValidStartLocation(Location location)
        {
            // Both ends must be objects. The base then still rejects frames and, for the end, the
            // start element itself.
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
            relationship = RelationshipFactory.GetFactory().Factory(Relationship.Type.UndefinedToUndefinedLink);
            link = new Link(diagram, location, relationship);
            AddLinkTexts(link);
            // The link is on the diagram from the start of the drag, so it is drawn while the
            // mouse moves; the base removes it again if the drop is invalid.
            diagram.AddNewLink(link);
        }

        protected override void AddEndLocation(Location location)
        {
            // Completes the link at the drop target; by now the base has checked that the end is a
            // different object.
            link.SetEndLocation(location);
        }
    }
}
