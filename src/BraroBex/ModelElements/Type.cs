/*
 * Kinds of model element, from actors and use cases to notes.
 */
using System;
namespace BraroBex.BraroBex.ModelElements
{
    public enum Type
    {

        Actor,
        UseCase,
        Package,
        Class,
        Interface,
        Note,
        
    }
}
