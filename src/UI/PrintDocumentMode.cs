/*
 * How a printed diagram is scaled onto the page.
 */
namespace BraroBex.UI
{
    public enum PrintDocumentMode
    {
        ActualSize,
        FitToPageKeepAspectRatio,
        FitToPage
    }
}
