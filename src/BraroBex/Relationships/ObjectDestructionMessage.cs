/*
 * Models an object destruction message as a sequenced relationship. Each message gets a Destroy
 * stereotype as soon as it is created. Its name is kept in the inherited text field and shown in a
 * property grid under Core.
 */
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Stereotypes;
using System;
using System.ComponentModel;

namespace BraroBex.BraroBex.Relationships
{
    [Serializable()]
    class ObjectDestructionMessage : SequencedRelationship
    {
        public ObjectDestructionMessage(uint id) : base(id)
        {
            SetRelationshipType(Type.ObjectDestructionMessage);
            // The stereotype comes from the shared factory instance and is attached during
            // construction, so no caller has to add it separately.
            Stereotype stereotype = Stereotypes.StereotypeFactory.GetFactory().Factory(Stereotype.Type.Destroy);
            AddStereotype(stereotype);
        }
        public override bool IsEditable()
        {
            return true;
        }

        public override string GetName()
        {
            return "ObjectDestructionMessage";
        }

        [Category("Core")]
        [Description("Name of object destruction message")]
        [Browsable(true)]
        public string Object_Destruction_Message { get { return text; } set { text = value; } }
    }
}
