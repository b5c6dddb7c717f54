/*
 * Drawing tool for connectors. It accepts only parts or structured classes at either end, and they
 * must also pass the base tool's checks. The first click creates the connector link and adds it to
 * the diagram, and the second attaches the end to the same link.
 */
using System;
using System.Windows.Forms;
using BraroBex.UI.Forms;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Relationships;
namespace BraroBex.BraroBex.Tools
{
    class ToolConnector : ToolRelationship
    {
        public ToolConnector(Editor editor) : base(editor)
        {
            this.type = Type.Connector;
        }

        protected override bool IsValidStartLocation(Location location)
        {
            // Either type is allowed at either end, so part-to-class, class-to-part and same-type
            // connectors all pass this test.
            if (!(location is LocationPart
                || location is LocationStructuredClass ))
            {
                return false;
            }
            return base.IsValidStartLocation(location);
        }

        protected override bool IsValidEndLocation(Location location)
        {
            if (!(location is LocationPart
                || location is LocationStructuredClass))
            {
                return false;
            }
            return base.IsValidEndLocation(location);
        }

        protected override void AddStartLocation(Location location)
        {
            relationship = RelationshipFactory.GetFactory().Factory(Relationship.Type.Connector);
            link = new Link(diagram, location, relationship);
            // Link texts come from the base ToolRelationship.AddLinkTexts, since this tool does
            // not override it.
            AddLinkTexts(link);
            diagram.AddNewLink(link);
        }

        protected override void AddEndLocation(Location location)
        {
            // This needs the link field set by AddStartLocation.
            link.SetEndLocation(location);
        }
    }
}
