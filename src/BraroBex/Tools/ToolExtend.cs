/*
 * Draws an extend relationship between two use cases. Both end checks reject anything that is not
 * a use-case location before the base checks are asked. Starting creates an extend relationship
 * from the factory, wraps it in a link from the start location, labels the link and adds it to the
 * diagram. Ending sets the end of that same link.
 */
using System;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Relationships;

namespace BraroBex.BraroBex.Tools
{
    class ToolExtend : ToolRelationship
    {
        public ToolExtend(Editor editor) : base(editor)
        {
            type = Type.Extend;
        }

        //An extend relationship goes from a use case to a use case.
        protected override bool IsValidStartLocation(Location location)
        {
            // A location that is not a use case is refused here without consulting the base, so
            // the base test can only narrow the choice further.
            if (!(location is LocationUseCase))
                return false;

            return base.IsValidStartLocation(location);
        }

        protected override bool IsValidEndLocation(Location location)
        {
            if (!(location is LocationUseCase))
                return false;

            return base.IsValidEndLocation(location);
        }

        protected override void AddLinkTexts(Link link)
        {
            link.SetLinkText(Relationship.GetRelationshipText(Relationship.Type.Extend));
        }

        protected override void AddStartLocation(Location location)
        {
            relationship = RelationshipFactory.GetFactory().Factory(
                Relationship.Type.Extend);

            link = new Link(diagram, location, relationship);
            // The label is set before the link is added, so the link enters the diagram already
            // carrying its extend text.
            AddLinkTexts(link);
            diagram.AddNewLink(link);
        }

        protected override void AddEndLocation(Location location)
        {
            // This uses the link field that AddStartLocation filled, so that method has to run
            // first.
            link.SetEndLocation(location);
        }
    }
}
