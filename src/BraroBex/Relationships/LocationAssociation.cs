/*
 * Association relationship holding three texts: the inherited name text and the multiplicities at
 * the from and to ends. GetTextByIndex and SetTextByIndex address them as 0, 1 and 2. The three
 * browsable properties expose the same fields to a property grid, so edits made either way change
 * the same values.
 */
using System;
using System.ComponentModel;

using BraroBex.BraroBex.Component;

namespace BraroBex.BraroBex.Relationships
{
    [Serializable()]
    class LocationAssociation:Relationship
    { 
        /// <summary>
        /// Free text such as 1 or *; no format is enforced, and the value stays null until set.
        /// </summary>
        private string multiplicityFrom;
        private string multiplicityTo;
        
        public LocationAssociation(uint id):base(id)
        {
            SetRelationshipType(Relationship.Type.LocationAssociation);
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
        /// Index 0 is the name, 1 the from multiplicity and 2 the to multiplicity; any other index
        /// throws a plain Exception.
        /// </summary>
        public override string GetTextByIndex(int index)
        {
            switch (index)
            {
                case 0:
                    return this.text;

                case 1:
                    return this.multiplicityFrom;

                case 2:
                    return this.multiplicityTo;

                default:
                    throw new Exception("Index out of range");
            
            }
        }

        /// <summary>
        /// Uses the same mapping as GetTextByIndex, so a value written at an index is read back
        /// from that index.
        /// </summary>
        public override void SetTextByIndex(int index, string text)
        {
            switch (index)
            {
                case 0:
                    this.text = text;
                    return;
                case 1:
                    this.multiplicityFrom = text;
                    return;
                case 2:
                    this.multiplicityTo = text;
                    return;
                default:
                    throw new Exception("Index out of range");
            }
        }

        [Category("Core"), Browsable(true), Description("Name of association")]
        public string Association
        {
            get
            {
                return text;
            }
            set
            {
                this.text = value;
            }
        }

        [Category("Other"), Browsable(true), Description("The multiplicity from e.g. 1 or * etc")]
        public string Multiplicity_From
        {
            get
            {
                return this.multiplicityFrom;
            }
            set
            {
                this.multiplicityFrom = value;
            }
        }

        [Category("Other"), Browsable(true), Description("The multiplicity to e.g. 1 or * etc")]
        public string Multiplicity_To
        {
            get
            {
                return this.multiplicityTo;
            }
            set
            {
                this.multiplicityTo = value;
            }
        }


    }
}
