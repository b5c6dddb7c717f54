/*
 * Create stereotype: the constructor sets Type.Create on the base Stereotype, and GetText always
 * returns the fixed label "<<create>>".
 */
using System;
using System.ComponentModel.Design;
using System.Drawing.Design;

using BraroBex.BraroBex.ModelElements;
using BraroBex.BraroBex.Relationships;
namespace BraroBex.BraroBex.Stereotypes
{
    [Serializable]
    public class Create : Stereotype
    {
        public Create(uint id)
            : base(id)
        {
            SetStereotypeType(Type.Create);
        }
        public override string GetText()
        {
            return "<<create>>";
        }
    }
}
