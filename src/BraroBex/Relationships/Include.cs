/*
 * Relationship of the Include type whose name is fixed to "Include" and which always reports
 * itself as not editable.
 */
using System;
using System.Drawing.Drawing2D;
using BraroBex.BraroBex.Diagrams;

namespace BraroBex.BraroBex.Relationships {
    [Serializable]
    class Include : Relationship {
         public Include(uint id) : base(id) {
            this.SetRelationshipType(Relationship.Type.Include);
        }

         public override bool IsEditable() {
             return false;
         }

        public override string GetName() {
            return "Include";
        }
    }
}
