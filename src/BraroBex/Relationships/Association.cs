/*
 * Models an association whose name is kept in the inherited text field and whose two
 * multiplicities are kept as plain strings. The same three values can be reached in two ways. One
 * is by index, through GetTextByIndex and SetTextByIndex. The other is through named properties,
 * whose ComponentModel attributes place them in the Core or Other category of a property grid. The
 * constructor tags each instance with the Association relationship type.
 */
using System;
using System.ComponentModel;
using BraroBex.BraroBex.ModelElements;

namespace BraroBex.BraroBex.Relationships
{
    [Serializable()]
    class Association : Relationship
    {
        ModelElement source, target;

        // An association has a name (text 0) and a multiplicity at each end (texts 1 and 2), like Composition.
        string multiplicityFrom;
        string multiplicityTo;

        /// <summary>
        /// The id goes to the base class unchanged, and the type tag is set before the constructor
        /// returns.
        /// </summary>
        public Association(uint id) : base(id)
        {
            SetRelationshipType(Type.Association);
        }

        public override bool IsEditable()
        {
            return true;
        }

        public override string GetName()
        {
            return "Association";
        }

        /// <summary>
        /// Any index other than 0, 1 or 2 throws. The multiplicities stay null until something sets
        /// them.
        /// </summary>
        public override string GetTextByIndex(int index)
        {
            switch (index)
            {
                case 0:
                    return text;
                case 1:
                    return multiplicityFrom;
                case 2:
                    return multiplicityTo;
                default:
                    throw new Exception("Index out of range");
            }
        }

        /// <summary>
        /// The parameter shadows the inherited field, which is why index 0 needs this.text.
        /// </summary>
        public override void SetTextByIndex(int index, string text)
        {
            switch (index)
            {
                case 0:
                    this.text = text;
                    return;
                case 1:
                    multiplicityFrom = text;
                    return;
                case 2:
                    multiplicityTo = text;
                    return;
                default:
                    throw new Exception("Index out of range");
            }
        }

        /// <summary>
        /// Reads and writes the same field as index 0, so an edit made in the grid and one made
        /// through SetTextByIndex always match.
        /// </summary>
        [Browsable(true)]
        [Category("Core")]
        [Description("Name of association")]
        public string Name { get { return text; } set { text = value; } }

        [Browsable(true)]
        [Category("Other")] [Description("The multiplicity from e.g. 1 or * etc")] 
        public string Multiplicity_From { get { return multiplicityFrom; } set { multiplicityFrom = value; } }

        [Browsable(true)]
        [Category("Other")]
        [Description("The multiplicity to e.g. 1 or * etc")] 
        public string Multiplicity_To { get { return multiplicityTo; } set { multiplicityTo = value; } }
    }
}
