using System;
using System.ComponentModel;

using System.Windows.Forms;

namespace BraroBex.BraroBex.Relationships
{
    /// <summary>
    /// The runtime serializes this type together with the two multiplicity strings declared below.
    /// </summary>
    [Serializable]
    class Aggregation : Relationship
    {
        // This aggregation's multiplicity values
        private String multiplicityFrom;
        /// <summary>
        /// Both multiplicities stay null until set through SetTextByIndex or the properties below.
        /// </summary>
        private String multiplicityTo;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="id"></param>
        public Aggregation(uint id) : base(id)
        {
            // This tag must equal the Relationship.Type that RelationshipFactory switches on to
            // build an Aggregation.
            SetRelationshipType(Type.Aggregation);
        }

        /// <summary>
        /// An aggregation has editable texts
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
            return "Aggregation";
        }

        /// <summary>
        /// Gets text by index of either Name, Multiplicity From or Multiplicity To
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override string GetTextByIndex(int index)
        {
            string st;
            // Index 0 is the name, 1 the from multiplicity and 2 the to multiplicity;
            // SetTextByIndex must use the same mapping.
            switch (index)
            {
                case 0:
                    st = text;
                    break;
                case 1:
                    st = multiplicityFrom;
                    break;
                case 2:
                    st = multiplicityTo;
                    break;
                default:
                    // Any index other than 0, 1 or 2 throws instead of returning null.
                    throw new Exception("Index out of range");
            }
            return st;
        }

        /// <summary>
        /// Mirror of GetTextByIndex; the two switches have to stay in step or edits land on the
        /// wrong text.
        /// </summary>
        public override void SetTextByIndex(int index, string text)
        {
            switch (index)
            {
                case 0:
                    // The parameter hides the field of the same name, so "this." is required here.
                    this.text = text;
                    break;
                case 1:
                    multiplicityFrom = text;
                    break;
                case 2:
                    multiplicityTo = text;
                    break;
                default:
                    throw new Exception("Index out of range");
            }
        }

        /// <summary>
        /// Set and Get for Name of the aggregation
        /// </summary>
        [Browsable(true), Category("Core"), Description("Name of aggregation")]
        public string Name
        {
            set
            {
                // Name and text index 0 share one field, so editing either changes both.
                text = value;
            }
            get
            {
                return text;
            }
        }

        
        /// <summary>
        /// Set and Get for the multiplicity at the from end
        /// </summary>
        [Description("The multiplicity from e.g. 1 or * etc"), Browsable(true), Category("Other")]
        public string Multiplicity_From
        {
            set
            {
                multiplicityFrom = value;
            }
            get
            {
                return multiplicityFrom;
            }
        }

        /// <summary>
        /// Set and Get for the multiplicity at the to end
        /// </summary>
        [Browsable(true), Description("The multiplicity to e.g. 1 or * etc"), Category("Other")]
        public string Multiplicity_To
        {
            set
            {
                multiplicityTo = value;
            }
            get
            {
                return multiplicityTo;
            }
        }

    }
}
