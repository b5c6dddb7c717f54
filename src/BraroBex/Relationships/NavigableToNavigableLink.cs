/*
 * A navigable-to-navigable association holding three editable strings: its name (the base text
 * field), a "from" multiplicity and a "to" multiplicity. The property grid reaches them through
 * the Name, Multiplicity_From and Multiplicity_To properties. Generic text editing reaches them
 * through GetTextByIndex and SetTextByIndex with indexes 0, 1 and 2. Both paths read and write the
 * same fields.
 */
using System.ComponentModel;
using System;

namespace BraroBex.BraroBex.Relationships
{
    [Serializable]
    class NavigableToNavigableLink : Relationship
    {
        [Description("Name of navigable to navigable association")]
        [Category("Core")]
        [Browsable(true)]
        public string Name
        {
            get { return text; }
            set { text = value; }
        }
        /// <summary>
        /// Stays null until set through the property or index 1.
        /// </summary>
        private string multiplicityFrom;
        [Browsable(true)]
        [Category("Other")]
        [Description("The multiplicity from e.g. 1 or * etc")]
        public string Multiplicity_From
        {
            get { return multiplicityFrom; }
            set { multiplicityFrom = value; }
        }
        private string multiplicityTo;
        [Category("Other")]
        [Description("The multiplicity to e.g. 1 or * etc")]
        [Browsable(true)]

        public string Multiplicity_To
        {
            get { return multiplicityTo; }
            set { multiplicityTo = value; }
        }
        /// <summary>
        /// Records its relationship type at construction so code that switches on the type can
        /// recognise this link.
        /// </summary>
        public NavigableToNavigableLink(uint id)
            : base(id) { SetRelationshipType(Type.NavigableToNavigableLink); }
        public override bool IsEditable() { return true; }
        public override String GetName() { return "Navigable To Navigable Association"; }

        /// <summary>
        /// Index 0 is the name, 1 the "from" multiplicity and 2 the "to" multiplicity; any other
        /// index throws.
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
        /// Uses the same index mapping as GetTextByIndex, so a value written at index n reads back
        /// at index n.
        /// </summary>
        public override void SetTextByIndex(int index, string text)
        {
           switch (index)
            {
                case 0: 
                    // this.text is the inherited field; the parameter of the same name would
                    // otherwise hide it.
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
