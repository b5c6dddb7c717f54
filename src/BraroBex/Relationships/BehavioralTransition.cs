/*
 * State-machine transition holding a list of events, an optional guard condition and a list of
 * actions. It is edited as one string of the form "e1, e2 [guard] / a1, a2": ParseText splits that
 * string into the three parts, and GetTextByIndex rebuilds it. The same data is also exposed as
 * Events, Actions and GuardCondition for the property grid. GetName returns "Event" in every case.
 */
using BraroBex.BraroBex.Component;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;

namespace BraroBex.BraroBex.Relationships {

    [Serializable]
    class BehavioralTransition : Relationship {
        private List<string> events;
        private string guardCondition;
        private List<string> actions;        
        
        public BehavioralTransition(uint id) : base(id) {
            this.SetRelationshipType(Type.BehavioralTransition);
            this.events = new List<string>();
            this.guardCondition = "";
            this.actions = new List<string>();
        }

        public List<string> GetEvents() {
            return this.events;
        }

        public void SetEvents(List<string> events) {
            this.events = events;
        }

        public List<string> GetActions() {
            return this.actions;
        }

        public void SetActions(List<string> actions) {
            this.actions = actions;
        }

        public string GetGuardCondition() {
            return this.guardCondition;
        }

        public void SetGuardCondition(string guardCondition) {
            this.guardCondition = guardCondition;
        }

        public override bool IsEditable() {
            return true;
        }

        public override string GetName() {
            return "Event";         
        }

        /// <summary>
        /// Replaces all three parts. Anything missing from the text is cleared.
        /// </summary>
        public override void SetText(string text) {            
            this.ParseText(text);
        }

        /// <summary>
        /// Pieces are trimmed but empty ones are kept, so "a,,b" gives "a", "" and "b".
        /// </summary>
        private void ParseEvents(string text) {            
            char[] delimiter = { ',' };
            string[] eventsStr = text.Split(delimiter); // events are comma separated
            this.events = new List<string>();

            foreach (string eventStr in eventsStr) {
                string trimmed = eventStr.Trim();
                this.events.Add(trimmed);
            }
        }

        private void ParseActions(string text) {
            char[] delimiter = { ',' };
            string[] actionsStr = text.Split(delimiter); // actions are comma separated
            this.actions = new List<string>();

            foreach (string actionStr in actionsStr) {
                string trimmed = actionStr.Trim();
                this.actions.Add(trimmed);
            }
        }

        /// <summary>
        /// Patterns are tried in order: events[guard]/actions, then events[guard] with the tail
        /// discarded, then events/actions, then any non-empty line. The greedy groups split at the
        /// last bracket pair. "e1, e2 [x&gt;0] / a1, a2" gives events "e1, e2", guard "x&gt;0" and
        /// actions "a1, a2". In "e / a[b]" no slash follows the bracket, so the second pattern
        /// matches and events become "e / a". Empty text matches no pattern.
        /// </summary>
        private void ParseText(string text) {
            // get events, guard condition, & actions
            string eventsOverall = "";
            string guardConditionOverall = "";
            string actionsOverall = "";

            // reg exps
            string eventGuardActionPat = @"^(.*)\[(.*)\]\s*/(.*)$";
            string eventActionPat = @"^(.*)/(.*)$";
            string eventGuardPat = @"^(.*)\[(.*)\](.*)$";
            string eventPat = @"^(.+)$";

            if (Regex.IsMatch(text, eventGuardActionPat)) {
                eventsOverall = Regex.Match(text, eventGuardActionPat).Groups[1].Value;
                guardConditionOverall = Regex.Match(text, eventGuardActionPat).Groups[2].Value;
                actionsOverall = Regex.Match(text, eventGuardActionPat).Groups[3].Value;
            }
            else if (Regex.IsMatch(text, eventGuardPat)) {
                eventsOverall = Regex.Match(text, eventGuardPat).Groups[1].Value;
                guardConditionOverall = Regex.Match(text, eventGuardPat).Groups[2].Value;
            }
            else if (Regex.IsMatch(text, eventActionPat)) {
                eventsOverall = Regex.Match(text, eventActionPat).Groups[1].Value;
                actionsOverall = Regex.Match(text, eventActionPat).Groups[2].Value;
            }
            else if (Regex.IsMatch(text, eventPat)) {
                eventsOverall = Regex.Match(text, eventPat).Groups[1].Value;
            }
            
            // trim
            eventsOverall = eventsOverall.Trim();
            guardConditionOverall = guardConditionOverall.Trim();
            actionsOverall = actionsOverall.Trim();
                                                
            // Reset before decomposing, so parts absent from the new text do not keep old values.
            events = new List<string>();
            guardCondition = "";
            actions = new List<string>();

            // decompose to individual components
            if (eventsOverall != "") ParseEvents(eventsOverall);
            if (guardConditionOverall != "") guardCondition = guardConditionOverall;            
            if (actionsOverall != "") ParseActions(actionsOverall);
        }

        /// <summary>
        /// The index is ignored. Events are joined with ", ", a non-empty guard is added as "
        /// [guard]", and actions follow " / " joined with "," without a space. Example: e1, e2,
        /// guard g and actions a, b give "e1, e2 [g] / a,b", which parses back to the same values.
        /// </summary>
        public override string GetTextByIndex(int index) {
            string text = "";

            // events
            for (int i = 0; i < events.Count; ++i) {
                text += events[i];

                if (i < events.Count - 1) text += ", "; // add a comma between events
            }

            // guard condition
            if (guardCondition != "") {
                text += " [";
                text += guardCondition;
                text += "]";
            }

            // actions
            for (int i = 0; i < actions.Count; ++i) {
                if (i == 0) text += " / ";
                text += actions[i];

                if (i < actions.Count - 1) text += ","; // add a comma between actions
            }
            return text;
        }

        /// <summary>
        /// The index is ignored; the whole transition is replaced.
        /// </summary>
        public override void SetTextByIndex(int index, string text) {
            ParseText(text);
        }

        [Description("Events that cause state changes")]
        [Category("Core")]
        [Browsable(true)]
        [TypeConverter(typeof(EventConverter))]
        public string[] Events {
            // The getter converts the list to an array, and the setter replaces the list with one
            // built from the array.
            get { return Util.ConvertListStringToStringArray(this.events); }
            set { this.events = Util.ConvertStringArrayToListString(value); }
        }

        [Browsable(true)]
        [Category("Core")]
        [Description("Actions that occur when the transition fires")]
        [TypeConverter(typeof(ActionTypeConverter))]
        public string[] Actions {
            get { return Util.ConvertListStringToStringArray(this.actions); }
            set { this.actions = Util.ConvertStringArrayToListString(value); }
        }

        [Description("Boolean condition must be true before the transition fires")]
        [Category("Core")]
        [Browsable(true)]
        public string GuardCondition {
            get { return this.guardCondition; }
            set { this.guardCondition = value; }
        }        
    }    
}
