using BraroBex.BraroBex.Diagrams;

namespace BraroBex.UI.Popups
{
    /// <summary>
    /// The popup of a behavioral state: edits its entry, exit and internal actions and its activities
    /// with their collection editors, as the class popup edits attributes and operations.
    /// </summary>
    public class PopupBehavioralState : PopupClass
    {
        /// <summary>
        /// The four names go to PopupClass in the order entry, exit, internal actions, do.
        /// </summary>
        public PopupBehavioralState(Location location, RuntimeServiceProvider runtimeServiceProvider)
            : base(location, runtimeServiceProvider, "Entry", "Exit", "Internal_Actions", "Do")
        {
        }
    }
}
