/*
 * Relationship for a return message. Its label is editable and is shown in property grids as
 * Message_Return under the Core category.
 */
using System.ComponentModel;

namespace BraroBex.BraroBex.Relationships
{
    [System.Serializable]
    class MessageReturn : Relationship
    {
        public MessageReturn(uint id)
            : base(id)
        {
            // Records the kind in the base class, so code that checks GetRelationshipType treats
            // this as a return message.
            this.SetRelationshipType(Relationship.Type.MessageReturn);
        }

        public override bool IsEditable()
        {
            return true;
        }

        public override string GetName()
        {
            return "Message Return";
        }

        [Browsable(true)]
        [Description("Name of message return")]
        [Category("Core")]
        public string Message_Return
        {
            get
            {
                return this.text;
            }
            set
            {
                this.text = value;
            }
        }
    }
}
