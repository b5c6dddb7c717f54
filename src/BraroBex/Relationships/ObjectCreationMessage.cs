/*
 * A sequenced message that creates an object. Each instance is tagged with a Create stereotype
 * when it is built, and its text is shown in the property grid as Object_Creation_Message.
 */
using System;
using System.ComponentModel;
using BraroBex.BraroBex.Stereotypes;

namespace BraroBex.BraroBex.Relationships
{
    [Serializable]
    class ObjectCreationMessage : SequencedRelationship
    {
        public ObjectCreationMessage(uint id) : base(id)
        {
            this.SetRelationshipType(Relationship.Type.ObjectCreationMessage);
            // The stereotype comes from the shared factory instance, so every new creation message
            // carries it without any setup by the caller.
            Stereotype stereotype = StereotypeFactory.GetFactory().Factory(Stereotype.Type.Create);
            this.AddStereotype(stereotype);
        }

        public override bool IsEditable()
        {
            return true;
        }

        public override string GetName()
        {
            return "ObjectCreationMessage";
        }

        [Browsable(true), Description("Name of object creation message"), Category("Core")]
        public string Object_Creation_Message
        {
            get { return base.text; }
            set { base.text = value; }
        }
    }
}
