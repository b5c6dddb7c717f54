/*
 * Represents an editable sequenced relationship tagged as AsynchronousMessage, with a fixed
 * display name. The Asynchronous_Message property reads and writes the inherited text field, and
 * its component-model attributes show it under the "Core" category.
 */
using System;
using System.ComponentModel;


namespace BraroBex.BraroBex.Relationships
{
    [Serializable]
    class AsynchronousMessage: SequencedRelationship
    {
        public AsynchronousMessage(uint id)
            : base(id)
        {
            SetRelationshipType(Relationship.Type.AsynchronousMessage);
        }
        
        public override bool IsEditable()
        {
            return true;
        }

        public override string GetName()
        {
            return "Asynchronous Message";
        }

        [Description("Name of asynchronous message"),
        Browsable(true),
        Category("Core")]
        public string Asynchronous_Message
        {
            // Shares storage with the inherited text field, so edits through this property change
            // the relationship's text.
            get { return text; }
            set { text = value; }
        }

    }
}
