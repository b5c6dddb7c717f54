/*
 * Editable relationship of type LocationDependency whose display name is always "Dependency". Its
 * Name property reads and writes the inherited text field and appears in a property grid under
 * Core.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace BraroBex.BraroBex.Relationships
{
    [Serializable]
    class LocationDependency : Relationship
    {
        public LocationDependency(uint id) : base(id)
        {
            SetRelationshipType(Relationship.Type.LocationDependency);
        }

        public override bool IsEditable()
        {
            return true;
        }

        public override String GetName()
        {
            return "Dependency";
        }  
        [Browsable(true)]
        [CategoryAttribute("Core")]
        [Description("Name of dependency")]
        public String Name
        {
            get { return text; }
            set { text = value; }
        }
    }
}
