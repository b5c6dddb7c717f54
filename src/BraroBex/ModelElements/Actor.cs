/*
 * Actor model element: it sets its name directly and tags itself with the Actor type string and
 * enum value.
 */
using System;

namespace BraroBex.BraroBex.ModelElements
{
    [Serializable]
    public class Actor: ModelElement
    {
        public Actor(uint id, Package package, string name) : base(id, package)
        {
            SetNameNoCheck(name);
            SetModelElementTypeString("Actor");
            SetModelElementType(Type.Actor);
        }
    };
} // end namespace
