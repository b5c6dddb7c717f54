/*
 * Holds an event name and an action as a pair that ToString shows as "event / action". The getters
 * and the property-grid properties Event and Action read and write the same two fields. Clone
 * copies both strings into a new instance.
 */
using System;
using System.ComponentModel;

namespace BraroBex.BraroBex.Diagrams
{
    [Serializable]
    public class EventAction
    {
        /// <summary>
        /// These fields are protected so that subclasses can assign a fixed event name directly.
        /// GetEventName/GetAction and the Event/Action properties all share this storage.
        /// </summary>
        protected string eventName;
        protected string action;

        public EventAction(string eventName, string action)
        {
            this.eventName = eventName;
            this.action = action;
        }

        //used to create event action with default values
        public EventAction()
        {
            // The action field stays null, so ToString gives "event / " because C# concatenates a
            // null string as empty.
            this.eventName = "event";
        }


        public string GetEventName()
        {
            return eventName;
        }

        public string GetAction()
        {
            return action;
        }

        public EventAction Clone()
        {
            // Clone builds the copy through the two-argument constructor, so the copy is always a
            // plain EventAction. A subclass that needs its own type back must supply its own
            // Clone.
            EventAction e = new EventAction(this.eventName, this.action);
            return e;
        }

        public override string ToString()
        {
            return eventName + " / " + action;
        }

        /// <summary>
        /// Event and Action are virtual so that a subclass can redeclare them with different
        /// property-grid attributes, such as ReadOnly, while keeping the same storage.
        /// </summary>
        [
         Description("Events that occur"),
         Category("Core"),
         Browsable(true)
        ]
        public virtual String Event
        {
            get { return eventName; }
            set { this.eventName = value; }
        }
        [
         Description("Activities take a finite amount of time to happen"),
         Category("Core"),
         Browsable(true)
        ]
        public virtual String Action
        {
            get { return action; }
            set { this.action = value; }
        }
    }
}
