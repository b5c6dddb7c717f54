/*
 * Moves one of a selected link's texts while the mouse button is held. The constructor selects the
 * link, tells the editor the selection changed and takes a snapshot. The first mouse-move begins
 * dragging the chosen text, and every move drags it further, with no guideline snapping. Mouse-up
 * ends the drag and adds the snapshot command only if the mouse moved, then returns to the
 * one-link state.
 */
using System.Drawing;
using System.Windows.Forms;

using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;

namespace BraroBex.BraroBex.Tools.ToolSelectStates
{
    /// <summary>
    /// User drags one of the texts of a link (0 from text, 1 text, 2 to text).
    /// </summary>
    class StateMoveLinkText : State
    {
        private Link selectedLink;
        private int index;
        /// <summary>
        /// A click with no movement leaves this false, so no drag is ended and nothing is recorded
        /// for undo.
        /// </summary>
        private bool hasBegun = false;

        public StateMoveLinkText(ToolSelect toolSelect, Link link, int index)
            : base(toolSelect)
        {
            selectedLink = link;
            this.index = index;
            selectedLink.Select();
            toolSelect.GetEditor().ChangeDiagramSelection();

            // The snapshot is taken before the drag, so it holds the text positions as they were.
            toolSelect.GetEditor().TakeSnapShot();
        }

        public override void OnMouseMove(Editor editor, MouseEventArgs e)
        {
            Point point = new Point(e.X, e.Y);
            if (!hasBegun)
            {
                selectedLink.BeginDragName(point, index);
                hasBegun = true;
            }

            selectedLink.DragName(point, index);
            editor.ChangeDiagramPosition();
        }

        public override void OnMouseUp(Editor editor, MouseEventArgs e)
        {
            if (hasBegun)
            {
                selectedLink.EndDragName(index);
                editor.AddSnapShotCommand();
            }
            SetState(new StateOneLink(toolSelect, editor.GetDiagram(), selectedLink));
        }

        public override Cursor GetCursor()
        {
            return Cursors.SizeAll;
        }

        public override void Validate(Editor editor)
        {
            // An invalid link cannot stay selected, so the state falls back to nothing selected.
            if (selectedLink != null && !selectedLink.IsValid())
            {
                SetState(new StateNone(toolSelect, editor.GetDiagram()));
            }
        }
    }
}
