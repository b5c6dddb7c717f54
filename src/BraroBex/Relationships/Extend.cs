/*
 * Extend relationship: the constructor tags the base Relationship with Type.Extend, it reports the
 * fixed name "Extend", and it cannot be edited.
 */
using System;


namespace BraroBex.BraroBex.Relationships
{
    [Serializable]
    class Extend : Relationship
    {
        public Extend(uint id) : base(id)
        {
            SetRelationshipType(Relationship.Type.Extend);
        }

        public override bool IsEditable()
        {
            return false;
        }

        public override string GetName()
        {
            return "Extend";
        }
    }
}
