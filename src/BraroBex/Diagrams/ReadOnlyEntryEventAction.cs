/*
 * An event-action pair whose event name is fixed to "entry", leaving only the action text to edit.
 * ReadOnly(true) makes a PropertyGrid show Event as read-only, but code can still assign it
 * through the setter.
 */
using System;
using System.ComponentModel;

namespace BraroBex.BraroBex.Diagrams
{
    [Serializable]
    public class ReadOnlyEntryEventAction : EventAction
    {
        public ReadOnlyEntryEventAction(string action)
        {
            this.eventName = "entry";
            this.action = action;
        }

        /// <summary>
        /// Because this hides the base Clone with "new", a call made through an EventAction
        /// reference runs the base version instead of this one.
        /// </summary>
        new public ReadOnlyEntryEventAction Clone()
        {
            ReadOnlyEntryEventAction cloned = new ReadOnlyEntryEventAction(action);
            return cloned;
        }

        /// <summary>
        /// Parameterless form leaves the action unset; only the event name is filled in.
        /// </summary>
        public ReadOnlyEntryEventAction()
        {
            this.eventName = "entry";
        }

        [Category("Core"), Description("Events that occur"), Browsable(true), ReadOnly(true)]
        public override string Event
        {
            get { return eventName; }
            set { eventName = value; }
        }

        [Description("Actions that occur when enters the state"), Category("Core"), Browsable(true)]
        public override string Action
        {
            get { return action; }
            set { action = value; }
        }
    }
}
