/*
 * Drawing tool for communication messages between lifelines. Both ends must be
 * LocationCommunicationLifeline objects that also pass the base tool's checks. The first click
 * creates the link labelled "Message" and adds it to the diagram, and the end click attaches the
 * end location to that link.
 */
using System;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Relationships;

namespace BraroBex.BraroBex.Tools
{
    class ToolCommunicationMessage : ToolRelationship
    {
        public ToolCommunicationMessage(Editor editor) : base(editor)
        {
            this.type = Type.CommunicationMessage;
        }

        protected override bool IsValidStartLocation(Location location)
        {
            // The type test comes first, so the base check only ever sees lifelines.
            if (!(location is LocationCommunicationLifeline))
            {
                return false;
            }
            return base.IsValidStartLocation(location);
        }

        protected override bool IsValidEndLocation(Location location)
        {
            if (!(location is LocationCommunicationLifeline))
            {
                return false;
            }
            return base.IsValidEndLocation(location);
        }

        /// <summary>
        /// Each new message link gets the single label "Message".
        /// </summary>
        protected override void AddLinkTexts(Link link)
        {
            link.SetLinkText("Message");
        }

        protected override void AddStartLocation(Location location)
        {
            // The link is added to the diagram before its end is known; AddEndLocation later
            // completes the same link.
            relationship = RelationshipFactory.GetFactory().Factory(Relationship.Type.CommunicationMessage);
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
