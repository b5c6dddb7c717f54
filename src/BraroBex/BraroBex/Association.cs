using BraroBex.BraroBex.ModelElements;

namespace BraroBex.BraroBex
{
    class Association
    {
        ModelElement source, target;
    }
}
