/*
 * Select-tool state with nothing selected. Constructing it clears every state on the diagram and
 * notifies the editor's selection listeners. Mouse down and move fall through to the base state,
 * and mouse up does nothing.
 */
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;

namespace BraroBex.BraroBex.Tools.ToolSelectStates {
	internal class StateNone : State {
		public StateNone(ToolSelect toolSelect, Diagram diagram) : base (toolSelect) {
            diagram.ResetAllStates();
            toolSelect.GetEditor().ChangeDiagramSelection();
		}

        public override void OnMouseDown(Editor editor, MouseEventArgs e) {
            base.OnMouseDown(editor, e);
        }

        public override void OnMouseMove(Editor editor, MouseEventArgs e) {
            base.OnMouseMove(editor, e);
        }

        public override void OnMouseUp(Editor editor, MouseEventArgs e) {
        }
    }
}
