/*
 * Represents an editable relationship tagged as TimingMessage and named "Message". The Message
 * property reads and writes the inherited text field, and its component-model attributes show it
 * under "Core".
 */
using System;
using System.ComponentModel;

namespace BraroBex.BraroBex.Relationships
{
    [Serializable]
    class TimingMessage: Relationship
    {
        public TimingMessage(uint id) :
            base(id)
        {
            SetRelationshipType(Relationship.Type.TimingMessage);
        }

        public override bool IsEditable()
        {
            return true;
        }
        public override string GetName()
        {
            return "Message";
        }

        [Browsable(true),
        Description("Name of message"),
        Category("Core")]
        public string Message
        {
            // Shares storage with the inherited text field.
            get { return text; }
            set { text = value; }
        }
    }
}
