/*
 * Drawing tool for behavioural transitions that accepts any location as start or end. The first
 * click creates the relationship and a link from the start location, giving the link one text, and
 * adds it to the diagram at once. The later end click attaches the end location to that same link.
 */
using System;
using System.Windows.Forms;
using BraroBex.UI.Forms;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Relationships;

namespace BraroBex.BraroBex.Tools
{
    class ToolBehavioralTransition : ToolRelationship
    {
        private Location note;
        private Location other;
        public ToolBehavioralTransition(Editor editor) : base(editor)
        {
            this.type = Type.BehavioralTransition;
        }
        /// <summary>
        /// Start and end checks return true without calling the base ToolRelationship checks that
        /// ToolConnector and ToolCommunicationMessage defer to.
        /// </summary>
        protected override bool IsValidStartLocation(Location location)
        {
            return true;
        }


        /// <summary>
        /// The checks run in order. With neither note nor other set, any location passes; with note
        /// set, any location passes; otherwise only a LocationNote passes.
        /// </summary>
        protected override bool IsValidRollOverLocation(Location location)
        {
            if (this.note == null
                && this.other == null)
            {
                return true;
            }

            if (this.note != null)
            {
                return true;
            }

            if (location is LocationNote)
            {
                return true;
            }

            return false;
        }

        protected override bool IsValidEndLocation(Location location)
        {
            return true;
        }

        protected override void AddStartLocation(Location location)
        {
            this.relationship = RelationshipFactory.GetFactory().Factory(Relationship.Type.BehavioralTransition);
            link = new Link(diagram, location, relationship);
            AddOneLinkText(link);
            diagram.AddNewLink(link);
        }

        protected override void AddEndLocation(Location location)
        {
            // This uses the link created in AddStartLocation, so the start must be added first.
            link.SetEndLocation(location);
        }
    }
}
