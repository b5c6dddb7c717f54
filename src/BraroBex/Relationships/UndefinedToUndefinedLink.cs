/*
 * Editable association that carries three strings: its name in the inherited text field and two
 * multiplicity labels. Index access maps 0 to the name, 1 to the from multiplicity and 2 to the to
 * multiplicity. The Name, Multiplicity_From and Multiplicity_To properties expose the same fields
 * to a property grid.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace BraroBex.BraroBex.Relationships
{
    [Serializable]
    class UndefinedToUndefinedLink : Relationship
    {
        /// <summary>
        /// Both multiplicities stay null until set by index or through their property.
        /// </summary>
        private String multiplicityFrom;
        private String multiplicityTo;

        public UndefinedToUndefinedLink(uint id)
            : base(id)
        {
            this.SetRelationshipType(Relationship.Type.UndefinedToUndefinedLink);
        }

        public override bool IsEditable()
        {
            return true;
        }
        public override string GetName()
        {
            return "Undefined To Undefined Association";
        }
        /// <summary>
        /// Any index outside 0 to 2, including negative ones, throws a plain Exception.
        /// </summary>
        public override String GetTextByIndex(Int32 index)
        {
            switch (index)
            {
                case 0: { return text; }
                case 1: { return multiplicityFrom; }
                case 2: { return multiplicityTo; }
            }
            throw new System.Exception("Index out of range");
        }
        /// <summary>
        /// Setting by index and setting through the properties write the same fields, so both views
        /// always agree.
        /// </summary>
        public override void SetTextByIndex(Int32 index, String text)
        {
            switch (index)
            {
                // Qualified with this because the parameter shadows the inherited field.
                case 0: { this.text = text; return; }
                case 1: { multiplicityFrom = text; return; }
                case 2: { multiplicityTo = text; return; }
            }
            throw new System.Exception("Index out of range");
        }

        [Browsable(true)]
        [CategoryAttribute("Core")]
        [Description("Name of undefined to undefined association")]
        public String Name
        {
            get { return text; }
            set { text = value; }
        }

        [Browsable(true)]
        [CategoryAttribute("Other")]
        [Description("The multiplicity from e.g. 1 or * etc")]
        public String Multiplicity_From
        {
            get { return multiplicityFrom; }
            set { multiplicityFrom = value; }
        }

        [Browsable(true)]
        [CategoryAttribute("Other")]
        [Description("The multiplicity to e.g. 1 or * etc")]
        public String Multiplicity_To
        {
            get { return multiplicityTo; }
            set { multiplicityTo = value; }
        }
    }
}
