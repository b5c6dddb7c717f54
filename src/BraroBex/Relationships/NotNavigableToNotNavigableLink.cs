/*
 * A not-navigable-to-not-navigable association with the same three editable strings as the
 * navigable variant: the name in the inherited text field, a "from" multiplicity and a "to"
 * multiplicity. The values are reached through the browsable Name and Multiplicity properties or
 * through indexes 0 to 2. Both paths share the same fields. Its type is set to
 * NotNavigableToNotNavigableLink at construction.
 */
using System.ComponentModel;
using System;

namespace BraroBex.BraroBex.Relationships
{
    [Serializable]
    internal class NotNavigableToNotNavigableLink : Relationship
    {
        [Description("Name of not navigable to not navigable Association")]
        [Category("Core")]
        [Browsable(true)]
        public string Name
        {
            get { return text; }
            set { text = value; }
        }
        /// <summary>
        /// Null until assigned through Multiplicity_From or index 1.
        /// </summary>
        private string multiplicityFrom;
        [Description("The multiplicity from e.g. 1 or * etc")]
        [Browsable(true)]
        [Category("Other")]

        public string Multiplicity_From
        {
            get { return multiplicityFrom; }
            set { multiplicityFrom = value; }
        }
        private string multiplicityTo;
        [Description("The multiplicity to e.g. 1 or * etc")]
        [Category("Other")]
        [Browsable(true)]

        public string Multiplicity_To
        {
            get { return multiplicityTo; }
            set { multiplicityTo = value; }
        }
        public NotNavigableToNotNavigableLink(uint id)
            : base(id) { SetRelationshipType(Type.NotNavigableToNotNavigableLink); }
        public override bool IsEditable() { return true; }
        public override String GetName() { return "Not Navigable To Not Navigable Association"; }
        /// <summary>
        /// Maps index 0 to the name, 1 to the "from" multiplicity and 2 to the "to" multiplicity;
        /// any other index throws an Exception.
        /// </summary>
        public override string GetTextByIndex(int index)
        {
            string ret;
            switch (index)
            {
                case 0:
                    ret = text; break;
                case 1:
                    ret = multiplicityFrom; break;
                case 2:
                    ret = multiplicityTo; break;
                default: throw new Exception("Index out of range");
            }
            return ret;

        }

        /// <summary>
        /// Mirrors GetTextByIndex; an index outside 0 to 2 throws and leaves all fields unchanged.
        /// </summary>
        public override void SetTextByIndex(int index, string text)
        {
            switch (index)
            {
                case 0:
                    // Qualified with this so the inherited field is assigned rather than the
                    // parameter.
                    this.text = text; break;
                case 1:
                    multiplicityFrom = text; break;
                case 2:
                    multiplicityTo = text; break;
                default: throw new Exception("Index out of range");
            }

        }
    }
}
