/*
 * Model element for a use case, built from an ID, an owning package and a name, and tagged with
 * the UseCase type and type string.
 */
using System;

namespace BraroBex.BraroBex.ModelElements {
    [Serializable()]
    public class UseCase : ModelElement {
        public UseCase(uint id, Package package, string name)
            : base(id, package) {
            this.SetName(name);
            
            this.SetModelElementTypeString("UseCase");
            this.SetModelElementType(Type.UseCase);
        }

        
    }
}
