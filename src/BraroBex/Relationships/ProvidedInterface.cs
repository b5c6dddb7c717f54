/*
 * A provided-interface relationship with editable label text, shown in the property grid as Name,
 * although GetName reports it as Role.
 */
using System;
using System.ComponentModel;

namespace BraroBex.BraroBex.Relationships
{
    [Serializable]
    class ProvidedInterface : Relationship
    {
        public ProvidedInterface(uint id) : base(id)
        {
            this.SetRelationshipType(Relationship.Type.ProvidedInterface);
        }

        public override bool IsEditable()
        {
            return true;
        }

        /// <summary>
        /// Text slot 2 is the one opened for editing by default.
        /// </summary>
        public override int GetDefaultEditTextIndex()
        {
            return 2;
        }

        public override string GetName()
        {
            return "Role";
        }

        [Category("Core"), Description("Name of provided interface"), Browsable(true)]
        public string Name
        {
            get { return base.text; }
            set { base.text = value; }
        }
    }
}
