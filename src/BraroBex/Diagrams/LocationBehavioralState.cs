/*
 * A state-machine state box that holds a name and four lists of behaviour lines, and exposes the
 * same lists through the property grid. The lines are read in one flattened order, and editing
 * goes through text. ParseContent rebuilds all four lists from newline-separated "event / action"
 * lines. ParseActionActivity edits one line of the flattened list and then reparses the whole
 * list. The text index used by SelectTextAtPoint and Factory counts the name as 0 and each line
 * from 1, so it maps straight onto that flattened order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Text.RegularExpressions;
using BraroBex.BraroBex.Component;
using BraroBex.BraroBex.Component.CustomCollectionEditor;

namespace BraroBex.BraroBex.Diagrams
{
    /// <summary>
    /// A state of a state machine: its name above a separator and below it one line per action or
    /// activity ("entry / action", "exit / action", "event / action", "do / activity").
    /// Text 0 is the name, text i (i >= 1) is the (i-1)th line.
    /// </summary>
    [Serializable]
    public class LocationBehavioralState : MultipleTextsLocation
    {
        public static readonly int WIDTH = 100;
        public static readonly int HEIGHT = 50;
        public static readonly int SEPARATOR_HEIGHT = 23;

        private string name;
        /// <summary>
        /// Distance from the box top to the separator. A click below it selects action lines rather
        /// than the name.
        /// </summary>
        private int separatorHeight;
        private List<ReadOnlyEntryEventAction> entryActions;
        private List<ReadOnlyExitEventAction> exitActions;
        /// <summary>
        /// Internal actions keep their own event name. Entry, exit and do lines are recognised only
        /// by those fixed words when parsed.
        /// </summary>
        private List<EventAction> internalActions;
        private List<ReadOnlyActivity> activities;

        public LocationBehavioralState(Point point, uint id, Diagram diagram)
            : base(new Rectangle(point.X, point.Y, WIDTH, HEIGHT), id, diagram)
        {
            SetName("State");
            SetEditingText("State");
            this.separatorHeight = SEPARATOR_HEIGHT;
            this.entryActions = new List<ReadOnlyEntryEventAction>();
            this.exitActions = new List<ReadOnlyExitEventAction>();
            this.internalActions = new List<EventAction>();
            this.activities = new List<ReadOnlyActivity>();
        }

        public void SetName(string name)
        {
            this.name = name;
        }

        public string GetName()
        {
            return this.name;
        }

        public int GetSeparatorHeight()
        {
            return this.separatorHeight;
        }

        public void SetSeparatorHeight(int separatorHeight)
        {
            this.separatorHeight = separatorHeight;
        }

        // The line between the name and the actions shows only when there are actions.
        public bool GetSeparatorIsShowed()
        {
            return GetNoOfActionsAndActivities() > 0;
        }

        // The lines in order: entry actions, exit actions, internal actions, then activities.
        private List<string> GetActionsAndActivities()
        {
            List<string> lines = new List<string>();
            foreach (EventAction entryAction in entryActions) lines.Add(entryAction.ToString());
            foreach (EventAction exitAction in exitActions) lines.Add(exitAction.ToString());
            foreach (EventAction internalAction in internalActions) lines.Add(internalAction.ToString());
            foreach (ReadOnlyActivity activity in activities) lines.Add(activity.ToString());
            return lines;
        }

        public int GetNoOfActionsAndActivities()
        {
            // Counting rebuilds the whole list of strings, so each call costs one ToString per
            // action or activity.
            return GetActionsAndActivities().Count;
        }

        public string GetActionActivityAt(int index)
        {
            // The index follows the flattened order, so index 0 is the first entry action when
            // there is one. An index out of range throws from the List indexer.
            return GetActionsAndActivities()[index];
        }

        public string GetContent()
        {
            return String.Join("\n", GetActionsAndActivities().ToArray());
        }

        /// <summary>
        /// Replaces all actions and activities with the lines of the text ("event / action" each,
        /// blank lines skipped). Changes nothing and throws when a line is not of that form.
        /// </summary>
        public void ParseContent(string text)
        {
            List<ReadOnlyEntryEventAction> newEntryActions = new List<ReadOnlyEntryEventAction>();
            List<ReadOnlyExitEventAction> newExitActions = new List<ReadOnlyExitEventAction>();
            List<EventAction> newInternalActions = new List<EventAction>();
            List<ReadOnlyActivity> newActivities = new List<ReadOnlyActivity>();

            // Splitting on both '\r' and '\n' with empty entries removed handles either line
            // ending. Lines made only of spaces survive the split and are skipped just below.
            foreach (string line in text.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (line.Trim() == "")
                {
                    continue;
                }
                // The first '/' ends the event name, because the name part cannot contain '/';
                // everything after it, including later slashes, is the action. Example: "after 5s
                // / x/y" gives event "after 5s" and action "x/y".
                Match match = Regex.Match(line, @"^([^/]+)/(.*)$");
                // A failed match yields empty group values, so reading the name before testing
                // Success does no harm.
                string eventName = match.Groups[1].Value.Trim();
                if (!match.Success || eventName == "")
                {
                    throw Exceptions.GetInstance().GetException(Exceptions.Type.InputTextIsNotValidActionsOrActivities);
                }
                string action = match.Groups[2].Value.Trim();
                // The keyword test is exact and case-sensitive after trimming, so "Entry / x"
                // becomes an internal action with event "Entry".
                if (eventName == "entry")
                {
                    newEntryActions.Add(new ReadOnlyEntryEventAction(action));
                }
                else if (eventName == "exit")
                {
                    newExitActions.Add(new ReadOnlyExitEventAction(action));
                }
                else if (eventName == "do")
                {
                    newActivities.Add(new ReadOnlyActivity(action));
                }
                else
                {
                    newInternalActions.Add(new EventAction(eventName, action));
                }
            }

            // New lists are assigned rather than the old ones being cleared, so a list obtained
            // earlier through the properties keeps its old contents.
            this.entryActions = newEntryActions;
            this.exitActions = newExitActions;
            this.internalActions = newInternalActions;
            this.activities = newActivities;
        }

        /// <summary>
        /// Sets the line at the index (one past the last adds a line; an empty text removes the line).
        /// </summary>
        public void ParseActionActivity(string text, int index)
        {
            // The edit works on text: the lines are rendered, one of them is changed, and the
            // whole text is parsed again, so an edited line can move to another list and therefore
            // to another position. Example: with one entry line and one exit line, setting index 0
            // to "ev / c" makes it an internal action, which sorts after the exit line and so ends
            // up at index 1.
            List<string> lines = GetActionsAndActivities();
            if (text.Trim() == "")
            {
                // An empty text at or past the end removes nothing, but the lines are still
                // reparsed unchanged.
                if (index < lines.Count)
                {
                    lines.RemoveAt(index);
                }
            }
            else if (index < lines.Count)
            {
                lines[index] = text;
            }
            else
            {
                lines.Add(text);
            }
            // A text not of the "event / action" form makes ParseContent throw, which leaves the
            // state as it was.
            ParseContent(String.Join("\n", lines.ToArray()));
        }

        public override int GetNoOfTexts()
        {
            // One text for the name plus one per line. SelectTextAtPoint can still set an index
            // equal to this count, one past the last text, to start a new line.
            return 1 + GetNoOfActionsAndActivities();
        }

        public override void SelectTextAtPoint(Point point)
        {
            // A click at or above the separator, or any click on a state with no lines, selects
            // the name.
            if (GetSeparatorIsShowed() && point.Y > GetRectangle().Y + GetSeparatorHeight())
            {
                int noOfLines = GetNoOfActionsAndActivities();
                for (int i = 0; i < noOfLines; i++)
                {
                    // Each line's rectangle comes from its own text setter, so hit testing uses
                    // the layout that the setter computes.
                    TextSetters.TextSetter textSetter = new TextSetters.BehavioralStateActionActivityTextSetter(this, i);
                    Rectangle textRectangle = textSetter.GetTextRectangle();
                    if (point.Y >= textRectangle.Y && point.Y <= textRectangle.Bottom)
                    {
                        SetTextIndex(1 + i);
                        return;
                    }
                }
                // A click below the separator that hits no line picks index 1 + count, which
                // ParseActionActivity treats as a new line to append.
                SetTextIndex(1 + noOfLines);
            }
            else
            {
                SetTextIndex(0);
            }
        }

        public TextSetters.TextSetter Factory(int index)
        {
            // Index 0 gives the name setter. Index i gives the setter for line i - 1, including
            // the slot one past the last line, used for adding.
            if (index == 0)
            {
                return new TextSetters.BehavioralStateNameTextSetter(this);
            }
            return new TextSetters.BehavioralStateActionActivityTextSetter(this, index - 1);
        }

        public override bool IsEditable()
        {
            return true;
        }

        public override string GetTypeName()
        {
            return "State";
        }

        public override bool HasEditTool()
        {
            return true;
        }

        public override Rectangle GetEditToolRectangle()
        {
            int x = GetRectangle().X;
            int y = GetRectangle().Y;
            int width = 10;
            int height = 10;
            // Example: a box at (50, 80) that is 100 wide puts the 10x10 tool at (130, 70), 20
            // pixels in from the right edge and just above the top. A box 20 wide or less gets an
            // empty rectangle at its corner.
            if (GetRectangle().Width > 20)
            {
                x = x + GetRectangle().Width - 20;
                y -= 10;
            }
            else
            {
                width = 0;
                height = 0;
            }
            return new Rectangle(x, y, width, height);
        }

        public override Rectangle GetPopupRectangle()
        {
            Rectangle rectangle = GetEditToolRectangle();
            // The popup is anchored as a zero-size point at the tool's top-right corner.
            return new Rectangle(rectangle.X + rectangle.Width, rectangle.Y, 0, 0);
        }

        [Browsable(true), Category("Core"), Description("Name of state")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [Browsable(true), Category("Core"), Description("Actions that occur when enters the state"),
         Editor(typeof(ReadOnlyEntryEventActionCollectionEditor), typeof(UITypeEditor))]
        public List<ReadOnlyEntryEventAction> Entry
        {
            // The grid gets and replaces the same lists that the lines are read from, so grid
            // edits show up in the text, and ParseContent replaces whatever the grid holds.
            get { return entryActions; }
            set { entryActions = value; }
        }

        [Browsable(true), Category("Core"), Description("Actions that occur when exits the state"),
         Editor(typeof(ReadOnlyExitEventActionCollectionEditor), typeof(UITypeEditor))]
        public List<ReadOnlyExitEventAction> Exit
        {
            get { return exitActions; }
            set { exitActions = value; }
        }

        [Browsable(true), Category("Core"), Description("Events that occur and the actions they cause, inside the state")]
        public List<EventAction> Internal_Actions
        {
            get { return internalActions; }
            set { internalActions = value; }
        }

        [Browsable(true), Category("Core"), Description("Activities that take a finite amount of time to happen"),
         TypeConverter(typeof(ActivityTypeConverter)),
         Editor(typeof(ReadOnlyActivityCollectionEditor), typeof(UITypeEditor))]
        public List<ReadOnlyActivity> Do
        {
            get { return activities; }
            set { activities = value; }
        }
    }
}
