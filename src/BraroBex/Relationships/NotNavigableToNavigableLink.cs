/*
 * Association relationship that holds three editable strings: the name in the inherited text
 * field, plus a multiplicity for each end. Index access (0 for the name, 1 for from, 2 for to) and
 * the property-grid properties read and write the same fields, so a change made one way is seen
 * the other way.
 */
using System;
using System.Linq;
using System.ComponentModel;

namespace BraroBex.BraroBex.Relationships
{
    [Serializable]
    class NotNavigableToNavigableLink : Relationship
    {
        /// <summary>
        /// Both multiplicities are null until they are set.
        /// </summary>
        private string multiplicityFrom;
        private string multiplicityTo;

        public NotNavigableToNavigableLink(uint id) : base(id)
        {
            SetRelationshipType(Relationship.Type.NotNavigableToNavigableLink);
        }

        public override bool IsEditable()
        {
            return true;
        }

        public override string GetName()
        {
            return "Not Navigable To Navigable Association";
        }
        
        public override string GetTextByIndex(int index)
        {
            switch (index)
            {
                case 0: return text;
                case 1: return multiplicityFrom;
                case 2: return multiplicityTo;
                // Any index other than 0, 1 or 2 throws a plain Exception.
                default: throw new Exception("Index out of range");
            }

        }

        public override void SetTextByIndex(int index, string text)
        {
            switch (index)
            {
                case 0: this.text = text; return;
                case 1: multiplicityFrom = text; return;
                case 2: multiplicityTo = text; return;
                // Unknown indexes throw instead of being ignored, so no field changes.
                default: throw new Exception("Index out of range");
            }
        }


        /// <summary>
        /// Shown in the property grid under Core, while the two multiplicities appear under Other.
        /// </summary>
        [Category("Core"), Browsable(true), Description("Name of not navigable to navigable association")]
        public string Name
        {
            get { return text; }
            set { text = value; }
        }
        [Category("Other"), Browsable(true), Description("The multiplicity from e.g. 1 or * etc")]
        public string Multiplicity_From
        {
            get { return multiplicityFrom; }
            set { multiplicityFrom = value; }
        }

        [Category("Other"), Browsable(true), Description("The multiplicity to e.g. 1 or * etc")]
        public string Multiplicity_To
        {
            get { return multiplicityTo; }
            set { multiplicityTo = value; }
        }
    }
}
