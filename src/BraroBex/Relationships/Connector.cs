/*
 * Models a connector relationship with a name and a multiplicity at each end. Index 0 maps to the
 * inherited text field, and indexes 1 and 2 map to the two multiplicity fields. Both the
 * index-based accessors and the grid properties use these fields. The name appears in the grid as
 * Relationship, under the Core category.
 */
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Diagrams.Links;
using System;
using System.ComponentModel;


namespace BraroBex.BraroBex.Relationships
{
    [Serializable()]
    class Connector : Relationship
    {
        public Connector(uint id) : base(id)
        {
            SetRelationshipType(Type.Connector);
        }

        public override bool IsEditable()
        {
            return true;
        }

        public override string GetName()
        {
            return "Connector";
        }

        /// <summary>
        /// Only indexes 0 to 2 are valid. For example, index 3 or -1 throws, and an unset
        /// multiplicity comes back as null.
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
        /// Writing index 1 is the same as setting Multiplicity_From, and the text parameter hides
        /// the field, hence this.text.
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
         /// This is the connector's name, the same value as index 0 of the text accessors.
         /// </summary>
         [Browsable(true)]
        [Category("Core")]
        [Description("Name of relationship between parts")]

        public string Relationship { get { return text; } set { text = value; } }

        string multiplicityFrom;
        string multiplicityTo;


        /// <summary>
        /// The order of the attributes has no effect. Both multiplicities appear under Other.
        /// </summary>
        [Category("Other")]
        [Browsable(true)]
        [Description("The multiplicity from e.g. 1 or * etc")] 
        public string Multiplicity_From { get { return multiplicityFrom; } set { multiplicityFrom = value; } }

        [Category("Other")]
        [Description("The multiplicity to e.g. 1 or * etc")] 
        [Browsable(true)]
        public string Multiplicity_To { get { return multiplicityTo; } set { multiplicityTo = value; } }
    }
}
