/*
 * Editable relationship of type LocationLink named "Link". Its optional label is the inherited
 * text field, exposed as the Text property under Core in a property grid.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace BraroBex.BraroBex.Relationships
{
    [Serializable]
    class LocationLink : Relationship
    {
        public LocationLink(uint id)
            : base(id)
        {
            SetRelationshipType(Relationship.Type.LocationLink);
        }

        public override bool IsEditable()
        {
            return true;
        }
        public override String GetName()
        {
            return "Link";
        }
        [Browsable(true)]
        [CategoryAttribute("Core")]
        [Description("Optional text for link")]
        public String Text
        {
            get { return text; }
            set { text = value; }
        }
    }
}
