/*
 * Defines a serializable relationship that tags itself with the Realization type when built and
 * exposes the inherited text field as an optional, editable Text property in the Core category of
 * a property grid.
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
            class Realization : Relationship
            {
                public Realization(uint id)
                    : base(id)
                {
                    // The base constructor gets only the id, so the type tag is set afterwards;
                    // without this call the relationship would not report itself as a Realization.
                    SetRelationshipType(Relationship.Type.Realization);
                }

                override public bool IsEditable()
                {
                    return true;
                }

                override public String GetName()
                {
                    return "Realization";
                }


                [Description("Optional text for realization")]
                [Browsable(true)]
                [Category("Core")]
                public String Text
                {
                    get
                    {
                        // Text has no field of its own: it reads and writes the inherited text
                        // value.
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
