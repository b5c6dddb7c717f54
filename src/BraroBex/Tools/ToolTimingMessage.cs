/*
 * Draws a timing message as a LinkXOnly between two different timing lifelines. The start must be
 * a LocationTimingLifeline. Accepting it builds the relationship and link, gives the link an empty
 * label and adds it to the diagram; accepting the end only attaches the target.
 */
using System;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Relationships;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Commands;
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams.Links;

namespace BraroBex.BraroBex.Tools
{
    class ToolTimingMessage : ToolRelationship
    {
        public ToolTimingMessage(Editor editor) : base(editor)
        {
            type = Type.TimingMessage;
        }

        protected override bool IsValidStartLocation(Location location)
        {
            if (location is LocationTimingLifeline)
            {
                return true;
            }
            return false;
        }

        protected override bool IsValidEndLocation(Location location)
        {
            // Needs a link in progress with a start already set, and refuses the lifeline the link
            // began on, so a message cannot loop back to its own lifeline.
            if (link != null && link.GetStartLocation() != null
               && link.GetStartLocation() != location
               && location is LocationTimingLifeline)
            {
                return true;
            }
            return false;
        }

        protected override void AddStartLocation(Location location)
        {
            relationship = RelationshipFactory.GetFactory().Factory(Relationship.Type.TimingMessage);
            // LinkXOnly is used here, the horizontal-position counterpart of the LinkYOnly links
            // used for sequence messages.
            link = new LinkXOnly(diagram, location, relationship);

            link.SetLinkText(""); //by default,a timingmessage should have a LinkText.

            diagram.AddNewLink(link);
        }

        protected override void AddEndLocation(Location location)
        {
            link.SetEndLocation(location);
        }
    }
}
