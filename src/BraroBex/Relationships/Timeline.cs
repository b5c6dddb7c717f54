/*
 * Relationship of type Timeline that carries no name or text of its own: IsEditable returns false
 * and GetName returns an empty string.
 */
using System;

namespace BraroBex.BraroBex.Relationships
{
    [Serializable]
    class Timeline : Relationship
    {
        public Timeline(uint id) : base (id)
        {
            SetRelationshipType(Relationship.Type.Timeline);
        }

        public override bool IsEditable()
        {
            return false;
        }

        public override string GetName()
        {
            return "";
        }
    }
}
