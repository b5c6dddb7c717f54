/*
 * Two-value tag for a start or an end, stored as a short.
 */
namespace BraroBex.Extenral.DrawingLibrary
{
    public enum EndPoint : short
    {
        Start,
        End
    }
}
