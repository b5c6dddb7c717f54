/*
 * Distinguishes whether an object is a model element or a diagram.
 */
namespace BraroBex.BraroBex
{
    public enum ObjectType
    {
        ModelElement,
        Diagram
    }
}
