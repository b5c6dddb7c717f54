/*
 * Moves one point of a selected link while the mouse button is held. The constructor selects the
 * link, tells the editor the selection changed and takes a snapshot. The first mouse-move begins
 * the drag, and every move drags the point, snapping it to the guideline unit when that setting is
 * on. Mouse-up ends the drag and adds the snapshot command only if the mouse moved, then returns
 * to the one-link state.
 */
using System.Drawing;
using System.Windows.Forms;

using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;

namespace BraroBex.BraroBex.Tools.ToolSelectStates
{
    /// <summary>
    /// User drags an existing point of a link (index as given by Link.GetHitIndex).
    /// </summary>
    class StateMoveLinkPoint : State
    {
        private Link selectedLink;
        private int index;
        /// <summary>
        /// This is set on the first mouse-move. A press and release without movement leaves it
        /// false, so EndDrag is not called and no undo command is added.
        /// </summary>
        private bool hasBegun = false;

        public StateMoveLinkPoint(ToolSelect toolSelect, Link link, int index)
            : base(toolSelect)
        {
            selectedLink = link;
            this.index = index;
            selectedLink.Select();
            toolSelect.GetEditor().ChangeDiagramSelection();

            // The snapshot is taken before any drag begins, so it holds the link as it was.
            toolSelect.GetEditor().TakeSnapShot();
        }

        public override void OnMouseMove(Editor editor, MouseEventArgs e)
        {
            Point point = new Point(e.X, e.Y);
            if (!hasBegun)
            {
                selectedLink.BeginDrag(index, point);
                hasBegun = true;
            }

            selectedLink.Drag(index, point);
            // Snapping runs after the raw drag and adjusts the point that Drag just set.
            if (BraroBexProperties.GetInstance().GetIsSnappedToGuideline())
                selectedLink.AlignGuideline(index, BraroBexProperties.GetInstance().GetGuidelineUnit());

            editor.ChangeDiagramPosition();
        }

        public override void OnMouseUp(Editor editor, MouseEventArgs e)
        {
            if (hasBegun)
            {
                selectedLink.EndDrag(index);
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
            // If the link has stopped being valid, for example after it is deleted, the state
            // falls back to nothing selected.
            if (selectedLink != null && !selectedLink.IsValid())
            {
                SetState(new StateNone(toolSelect, editor.GetDiagram()));
            }
        }
    }
}
