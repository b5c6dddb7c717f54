/*
 * Defines a serializable relationship typed as RequiredInterface whose text is edited through a
 * Name property in the Core category. It reports itself as editable, picks index 2 as its default
 * edit-text index and returns "Role" as its display name.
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
            class RequiredInterface : Relationship
            {
                public RequiredInterface(uint id)
                    : base(id)
                {
                    // Sets the type tag after the base constructor, which receives only the id.
                    SetRelationshipType(Relationship.Type.RequiredInterface);
                }

                override public bool IsEditable()
                {
                    return true;
                }

                override public int GetDefaultEditTextIndex()
                {
                    // Callers that ask for the default edit-text index get 2 here, where
                    // Realization and SynchronousMessage leave this method to the base class.
                    return 2;
                }

                override public String GetName()
                {
                    // The reported name is "Role", not the class name.
                    return "Role";
                }


                [Browsable(true)]
                [Category("Core")]
                [Description("Name of required interface")]
                public String Name
                {
                    get
                    {
                        // Name is a second view onto the inherited text field, so setting it
                        // changes the same value the other relationship classes expose under their
                        // own property names.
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
