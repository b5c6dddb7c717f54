/*
 * Draws a generalization link between use cases, actors or classes. Placing the start creates a
 * Generalization relationship and its link, and adds the link to the diagram at once. The end
 * location is checked against the start's kind and then attached to that same link. The shared
 * link field must be set by AddStartLocation before IsValidEndLocation or AddEndLocation run.
 */
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Relationships;

namespace BraroBex.BraroBex.Tools
{
    class ToolGeneralization : ToolRelationship
    {
        public ToolGeneralization(Editor editor) : base(editor)
        {
            type = Type.Generalization;
        }

        protected override bool IsValidStartLocation(Location location)
        {
            if (!(location is LocationUseCase ||
                location is LocationActor ||
                location is LocationClass))
                return false;

            return base.IsValidStartLocation(location);
        }

        protected override bool IsValidEndLocation(Location location)
        {
            if (!(location is LocationUseCase ||
                location is LocationActor ||
                location is LocationClass))
                return false;

            // Both ends must be the same concrete location class, so an actor can generalize only
            // an actor and never a use case or class.
            if (location.GetType()  != link.GetStartLocation().GetType()) return false;
            return base.IsValidEndLocation(location);

        }

        protected override void AddLinkTexts(Link link)
        {
            link.SetLinkText(Relationship.GetRelationshipText(Relationship.Type.Generalization));
        }

        /// <summary>
        /// The end is left unset here; AddEndLocation completes this link later.
        /// </summary>
        protected override void AddStartLocation(Location location)
        {
            relationship = RelationshipFactory.GetFactory().Factory(
                Relationship.Type.Generalization);

            link = new Link(diagram, location, relationship);
            AddOneLinkText(link);
            diagram.AddNewLink(link);
        }


        protected override void AddEndLocation(Location location)
        {
            link.SetEndLocation(location);
        }
    }
}
