/*
 * ControlFlow relationship: it is editable and has a fixed name, and it exposes its inherited text
 * as a Keyword property in the property grid.
 */
using System;
using System.ComponentModel;

namespace BraroBex.BraroBex.Relationships
{
    [Serializable]
    class ControlFlow : Relationship
    {
        public ControlFlow(uint id) : base(id)
        {
            SetRelationshipType(Type.ControlFlow);
        }
        public override bool IsEditable()
        {
            return true;
        }
        public override string GetName()
        {
            return "ControlFlow";
        }

        /// <summary>
        /// The getter and setter read and write the base text field directly, with no validation of
        /// the guard syntax.
        /// </summary>
        [Browsable(true), Category("Core"),
      Description("Keyword or guard condition, e.g. else, [true]")]
        public string Keyword
        {
            get
            {
                return this.text;
            }
            set
            {
                this.text = value;
            }
        }
    };
} // end namespace
