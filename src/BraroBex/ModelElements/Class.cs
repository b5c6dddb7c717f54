/*
 * Model element of kind Class whose constructor sets the given name unchecked and tags it with
 * both the type string "Class" and Type.Class.
 */
using System;

namespace BraroBex.BraroBex.ModelElements
{
    [Serializable]
    public class Class : ModelElement
    {
        public Class(uint id, Package package, string name) : base(id, package)
        {
            this.SetNameNoCheck(name);
            this.SetModelElementTypeString("Class");
            this.SetModelElementType(Type.Class);
        }
    }
}
