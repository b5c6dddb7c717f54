using System;
using System.ComponentModel;

using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Component;

namespace BraroBex.BraroBex.Relationships
{
    /// <summary>
    /// Only the name text is editable; it lives in the inherited text field.
    /// </summary>
    [Serializable]
    class FoundMessage : SequencedRelationship
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="id"></param>
        public FoundMessage(uint id) : base(id)
        {
            // The type tag matches the FoundMessage case in RelationshipFactory.
            SetRelationshipType(Type.FoundMessage);
        }

        /// <summary>
        /// A found message has editable text
        /// </summary>
        /// <returns>bool</returns>
        public override bool IsEditable()
        {
            return true;
        }

        /// <summary>
        /// Returns this object's name
        /// </summary>
        /// <returns>string</returns>
        public override string GetName()
        {
            return "Found Message";
        }

        /// <summary>
        /// Set and Get for Name of the Message
        /// </summary>
        [Category("Core"), Description("Name of found message"), Browsable(true)]
        public string Found_Message
        {
            set
            {
                // Found_Message and the inherited text are the same value.
                text = value;
            }
            get
            {
                return text;
            }
        }
    }
}
