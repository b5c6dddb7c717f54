/*
 * Defines a serializable sequenced relationship for synchronous messages, tagged with its type at
 * construction, always editable, named "SynchronousMessage", and exposing the inherited text as
 * the message name in the Core property category.
 */
using System;
using System.ComponentModel;

namespace BraroBex
{
    namespace BraroBex
    {
        namespace Relationships
        {
            [Serializable]
            class SynchronousMessage : SequencedRelationship
            {
                public SynchronousMessage(uint id)
                    : base(id)
                {
                    // The type is set after the SequencedRelationship base constructor runs with
                    // just the id.
                    SetRelationshipType(Relationship.Type.SynchronousMessage);
                }


                override public bool IsEditable()
                {
                    return true;
                }

                override public String GetName()
                {
                    return "SynchronousMessage";
                }

                [Browsable(true)]
                [Description("Name of synchronous message")]
                [Category("Core")]
                public String Synchronous_Message
                {
                    get
                    {
                        // Reads and writes the inherited text field directly; no validation is
                        // applied, so null or empty names are stored as given.
                        return text;
                    }
                    set
                    {
                        text = value;
                    }
                }
            }
        }
    }
}
