/*
 * Base for relationships that carry an order number; sequenceNo stays 0 until SetSequenceNo is
 * called, since the constructor leaves it unset.
 */
using System;

namespace BraroBex.BraroBex.Relationships
{
    [Serializable]
    abstract class SequencedRelationship : Relationship
    {
        private uint sequenceNo;

        public SequencedRelationship(uint id)
            : base(id)
        {
        }

        public void SetSequenceNo(uint sequenceNo)
        {
            this.sequenceNo = sequenceNo;
        }

        public uint GetSequenceNo()
        {
            return sequenceNo;
        }
    }
}
