/*
 * Anchors a note to another location. Starting on a note records it in the note field. Starting
 * elsewhere leaves that field untouched, so the end check then demands a note. The start creates
 * the anchor relationship and its link and adds the link to the diagram, and the end step sets
 * that link's end.
 */
using System;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Relationships;

namespace BraroBex.BraroBex.Tools
{
    class ToolNoteAnchor : ToolRelationship
    {
        // The note the anchor starts from; when it starts elsewhere, it must end on a note.
        private Location note;

        public ToolNoteAnchor(Editor editor) : base(editor)
        {
            this.type = Type.NoteAnchor;
        }

        protected override bool IsValidEndLocation(Location location)
        {
            // Example: with note null, releasing on a class returns false, while releasing on a
            // note goes on to the base check.
            if (this.note == null && !(location is LocationNote))
            {
                return false;
            }

            return base.IsValidEndLocation(location);
        }

        protected override void AddStartLocation(Location location)
        {
            if (location is LocationNote)
            {
                this.note = location;
            }

            this.relationship = RelationshipFactory.GetFactory().Factory(Relationship.Type.NoteAnchor);
            link = new Link(diagram, location, relationship);
            // AddLinkTexts is not called here, so the anchor link gets no link texts.
            diagram.AddNewLink(link);
        }

        protected override void AddEndLocation(Location location)
        {
            link.SetEndLocation(location);
        }
    }
}
