/*
 * Generalization relationship: the constructor tags the base Relationship with
 * Type.Generalization, the name is fixed, and IsEditable returns true.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;

using BraroBex.BraroBex.ModelElements;


namespace BraroBex.BraroBex.Relationships
{
    [Serializable]
    class Generalization : Relationship
    {
        public Generalization(uint id)
            : base(id)
        {
            SetRelationshipType(Relationship.Type.Generalization);
        }

        public override bool IsEditable()
        {
            return true;
        }

        public override string GetName()
        {
            return "Generalization";
        }

        #region Modeller properties

        /// <summary>
        /// Text exposes the inherited text field under the grid's Core category, where it can stay
        /// empty.
        /// </summary>
        [Browsable(true), Category("Core"),
         Description("Optional text for generalization")]
        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        #endregion
    }
}
