using System.Collections.Generic;

namespace BraroBex.UI.Visibles
{
    // A return message is drawn as a dependency is: a dashed line with an open arrow head.
    internal class MessageReturn : Dependency
    {
        /// <summary>
        /// All drawing is inherited from Dependency. This type adds no behaviour.
        /// </summary>
        public MessageReturn(List<VisiblePoint> visiblePoints, Mode mode) : base(visiblePoints, mode)
        {
        }
    }
}
