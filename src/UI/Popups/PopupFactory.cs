/*
 * Returns a popup control for a location through a singleton built on first use. Class,
 * inline-interaction and behavioral-state locations each get their own popup. Any other location
 * yields null, and the diagram overload returns null.
 */
using System.Windows.Forms;

using BraroBex.BraroBex.ModelElements;
using BraroBex.BraroBex.Diagrams;

namespace BraroBex.UI.Popups
{
    class PopupFactory
    {
        private static PopupFactory factory = null;

        public static PopupFactory GetFactory()
        {
            if (factory == null)
            {
                factory = new PopupFactory();
            }
            return factory;
        }


        public UserControl Factory(Diagram diagram)
        {
            return null;
        }

        public UserControl Factory(Location location, RuntimeServiceProvider runtimeServiceProvider)
        {
            UserControl popup= null;

            // The checks run in order, and the first type that matches decides which popup is
            // built.
            if (location is LocationClass)
            {
                popup = new PopupClass(location, runtimeServiceProvider);
            }
            else if (location is LocationInlineInteraction)
            {
                popup = new PopupInlineInteraction(location, runtimeServiceProvider);
            }
            else if (location is LocationBehavioralState)
            {
                popup = new PopupBehavioralState(location, runtimeServiceProvider);
            }           
            return popup;
        }
    }
}
