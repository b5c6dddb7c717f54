/*
 * Acts as the selection tool by passing each mouse event, popup completion, validation and cursor
 * request to a replaceable State object. States swap themselves through SetState, which raises
 * ToolStateChange for subscribers. UpdateState rebuilds the state from the diagram's current
 * selection without raising the event. The tool also holds the first-click time and the shift flag
 * that the states read for double-click and multi-select handling.
 */
using BraroBex.BraroBex.Diagrams.Links;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;
using System;
using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex.Tools.ToolSelectStates;

namespace BraroBex.BraroBex.Tools
{
    public class ToolSelect : Tool
    {
        /// <summary>
        /// Subscribers are told of every state set through SetState.
        /// </summary>
        public delegate void ToolStateChangeHandler(State toolState);
        public event ToolStateChangeHandler ToolStateChange;
        private Point startPoint = new Point(0, 0);
        private Point endPoint = new Point(0, 0);
        private State state;
        /// <summary>
        /// Read by State.IsDoubleClick to measure the time since the first click.
        /// </summary>
        private DateTime firstClickedTime;
        /// <summary>
        /// Set from outside through SetIsShiftPressed; the states read it to toggle objects in and
        /// out of a multiple selection.
        /// </summary>
        private bool isShiftPressed;

        public ToolSelect(Editor editor)
            : base(editor)
        {
            type = Type.Select;
            this.UpdateState(editor);
        }

        /// <summary>
        /// The state handles the event before the base Tool does, and that state may already have
        /// replaced itself during the call.
        /// </summary>
        public override void OnMouseDown(Editor editor, MouseEventArgs e)
        {
            this.state.OnMouseDown(editor, e);
            base.OnMouseDown(editor, e);
        }

        
        public override void OnMouseMove(Editor editor, MouseEventArgs e)
        {
            this.state.OnMouseMove(editor, e);
            base.OnMouseMove(editor, e);
        }

        public override void OnMouseUp(Editor editor, MouseEventArgs e)
        {
            this.state.OnMouseUp(editor, e);
            base.OnMouseUp(editor, e);
        }

        public override void FinishPopup()
        {
            this.state.FinishPopup(editor);
        }

        public void SetFirstClickedTime(DateTime firstClickedTime)
        {
            this.firstClickedTime = firstClickedTime;
        }

        public DateTime GetFirstClickedTime()
        {
            return this.firstClickedTime;
        }

        public override string ToString()
        {
            return state.ToString();
        }

        public void AddToolStateChangeHandler(ToolStateChangeHandler toolStateChangeHandler)
        {
            this.ToolStateChange += toolStateChangeHandler;
        }

        public void RemoveToolStateChangeHandler(ToolStateChangeHandler toolStateChangeHandler)
        {
            this.ToolStateChange -= toolStateChangeHandler;
        }

        /// <summary>
        /// The event is raised only here, not when UpdateState assigns a state directly.
        /// </summary>
        public void SetState(State state)
        {
            this.state = state;
            if (ToolStateChange != null) {
                ToolStateChange(state);
            }
        }

        public override Cursor GetCursor()
        {
            return this.state.GetCursor();
        }

        /// <summary>
        /// Picks the state from the selection counts: nothing selected gives StateNone, exactly one
        /// location with no links gives StateOneLocation, exactly one link with no locations gives
        /// StateOneLink, and any other mix gives StateMultipleObjects.
        /// </summary>
        public override void UpdateState(Editor editor)
        {
            Diagram diagram = editor.GetDiagram();
            var locationSelections = diagram.GetSelectedLocations();
            var linkSelections = diagram.GetSelectedLinks();

            if (locationSelections.Count <= 0 && linkSelections.Count <= 0) {
                this.state = new StateNone(this, editor.GetDiagram());
            } else if (locationSelections.Count == 1 && linkSelections.Count <= 0) {
                this.state = new StateOneLocation(this, diagram, locationSelections[0]);
            } else if (locationSelections.Count <= 0 && linkSelections.Count == 1) {
                this.state = new StateOneLink(this, diagram, linkSelections[0]);
            }
            else {
                this.state = new StateMultipleObjects(this, diagram, locationSelections, linkSelections);
            }
        }

        public override void ValidateState(Editor editor)
        {
            this.state.Validate(editor);
        }

        public void SetIsShiftPressed(bool isPressed)
        {
            this.isShiftPressed = isPressed;
        }

        public bool IsShiftPressed()
        {
            return isShiftPressed;
        }
    }
}
