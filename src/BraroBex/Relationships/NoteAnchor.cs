using System;

namespace BraroBex.BraroBex.Relationships
{
    /// <summary>
    /// NoteAnchor is the dashed line that ties a note to an element; it carries no text.
    /// </summary>
    [Serializable]
    class NoteAnchor : Relationship
    {
        public NoteAnchor(uint id) : base(id)
        {
            SetRelationshipType(Relationship.Type.NoteAnchor);
        }

        /// <summary>
        /// Returns false, in line with the summary: the anchor line has no text to edit.
        /// </summary>
        public override bool IsEditable()
        {
            return false;
        }

        public override string GetName()
        {
            return "Note Anchor";
        }
    }
}
