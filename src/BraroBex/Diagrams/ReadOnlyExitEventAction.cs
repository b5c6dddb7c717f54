/*
 * An event/action pair whose event name is set to "exit" by both constructors, leaving only the
 * action as the meaningful input. The Event property is marked ReadOnly for the property grid, and
 * Action carries its own description. Clone builds a new instance of this type from the action
 * alone.
 */
using System;
using System.ComponentModel;

namespace BraroBex.BraroBex.Diagrams
{
    [Serializable]
    public class ReadOnlyExitEventAction : EventAction
    {
        /// <summary>
        /// base() first sets the event name to "event", and this body then overwrites it with
        /// "exit".
        /// </summary>
        public ReadOnlyExitEventAction(String action)
            : base()
        {
            this.eventName = "exit";
            this.action = action;
        }

        public ReadOnlyExitEventAction()
            : base()
        {
            this.eventName = "exit";
        }

        /// <summary>
        /// Because this hides the base Clone with new, only callers holding a
        /// ReadOnlyExitEventAction reference get this version. Through an EventAction reference,
        /// the base Clone runs and returns a plain EventAction. The copy's event name is always
        /// "exit", whatever Event was set to.
        /// </summary>
        public new ReadOnlyExitEventAction Clone()
        {
            ReadOnlyExitEventAction e = new ReadOnlyExitEventAction(this.action);
            return e;
        }

        /// <summary>
        /// ReadOnly(true) stops property-grid editing, but code can still assign through the
        /// setter.
        /// </summary>
        [
         Description("Events that occur"),
         Category("Core"),
         Browsable(true),
         ReadOnly(true)
        ]
        public override String Event
        {
            get { return eventName; }
            set { this.eventName = value; }
        }
        [
         Description("Actions that occur when exits the state"),
         Category("Core"),
         Browsable(true)
        ]
        public override String Action
        {
            get { return action; }
            set { this.action = value; }
        }
    }
}
