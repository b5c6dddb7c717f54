/*
 * Member visibility levels, with NOTSET as the no-visibility value.
 */
namespace BraroBex.BraroBex.ModelElements
{
    public enum Visibility
    {
        PUBLIC,
        PRIVATE,
        PROTECTED,
        PACKAGE,
        NOTSET,
    }
}
