/*
 * Dependency relationship that is editable, always reports its name as "Dependency", and exposes
 * the inherited text field as a Name property shown in the Core category of a property grid.
 */
using System;
using System.ComponentModel;

namespace BraroBex.BraroBex.Relationships
{
    [Serializable()]
    class Dependency:Relationship
    {
        public Dependency(uint id):base(id)
        {
            SetRelationshipType(Relationship.Type.Dependency);
        }

        public override bool IsEditable()
        {
            return true;
        }

        public override string GetName()
        {
            return "Dependency";
        }

        [Browsable(true), Description("Name of dependency"), Category("Core")]
        public string Name
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
            }
        }
    }
}
