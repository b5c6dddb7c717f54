/*
 * A communication-diagram message relationship that can be edited, with its text shown in the
 * property grid as Message and stored in the base text field.
 */
using System;
using BraroBex.BraroBex.Stereotypes;
using System.ComponentModel;

namespace BraroBex.BraroBex.Relationships
{
    [Serializable]
    class CommunicationMessage : Relationship
    {
        public CommunicationMessage(uint id) : base(id)
        {
            this.SetRelationshipType(Relationship.Type.CommunicationMessage);
        }

        public override bool IsEditable()
        {
            return true;
        }

        public override string GetName()
        {
            return "Message";
        }

        /// <summary>
        /// The sequence number is part of the free text, as in 1:addUser(); nothing here parses or
        /// checks it.
        /// </summary>
        [Description("Message include sequence number e.g. 1:addUser()"), Browsable(true), Category("Core")]
        public string Message
        {
            get { return base.text; }
            set { base.text = value; }
        }
    }
}
