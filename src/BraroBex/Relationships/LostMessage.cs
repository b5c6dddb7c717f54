/*
 * A relationship for a lost message in a sequence. It is editable, reports "Lost Message" as its
 * name and exposes the inherited text as its property-grid field.
 */
using System;
using System.ComponentModel;

namespace BraroBex.BraroBex.Relationships
{
    [Serializable]
    class LostMessage : SequencedRelationship
    {
        public LostMessage(uint id)
            : base(id)
        {
            SetRelationshipType(Type.LostMessage);
        }

        public override bool IsEditable()
        {
            return true;
        }

        public override string GetName()
        {
            return "Lost Message";
        }

        [Description("Name of lost message")]
        [Browsable(true)]
        [Category("Core")]
        public string Lost_Message
        {
            get { return text; }
            set { text = value; }
        }
    }
}
