/*
 * Drags a selected location with the mouse. The constructor selects the location, tells the editor
 * the selection changed and takes a snapshot. The first mouse-move begins the drag, and every move
 * drags the location and, when snapping is enabled, aligns its top-left corner to the guideline
 * unit. Mouse-up ends the drag and adds the snapshot command only if a move happened, then returns
 * to the one-location state.
 */
using System.Drawing;
using System.Windows.Forms;

using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;

namespace BraroBex.BraroBex.Tools.ToolSelectStates
{
    /// <summary>
    /// User presses on a movable location: it is selected and follows the mouse until the button is released.
    /// </summary>
    class StateMoveLocation : State
    {
        private Location selectedLocation;
        /// <summary>
        /// This becomes true on the first mouse-move. A click without movement leaves it false, so
        /// EndDrag is not called and no undo command is added.
        /// </summary>
        private bool hasBegun = false;

        public StateMoveLocation(ToolSelect toolSelect, Location location)
            : base(toolSelect)
        {
            selectedLocation = location;
            selectedLocation.Select();
            toolSelect.GetEditor().ChangeDiagramSelection();

            // must be called before move
            toolSelect.GetEditor().TakeSnapShot();
        }

        public override void OnMouseMove(Editor editor, MouseEventArgs e)
        {
            Point point = new Point(e.X, e.Y);
            if (!hasBegun)
            {
                // BeginDrag gets the first move point rather than the press point.
                selectedLocation.BeginDrag(point);
                hasBegun = true;
            }

            selectedLocation.Drag(point);
            if (BraroBexProperties.GetInstance().GetIsSnappedToGuideline())
            {
                // Snapping is applied after Drag, aligning the location's top and left edges to
                // the guideline unit.
                selectedLocation.AlignGuideline(BraroBexProperties.GetInstance().GetGuidelineUnit(),
                    Util.VerticalAlignment.Top, Util.HorizontalAlignment.Left);
            }
            editor.ChangeDiagramPosition();
        }

        public override void OnMouseUp(Editor editor, MouseEventArgs e)
        {
            if (hasBegun)
            {
                selectedLocation.EndDrag();
                editor.AddSnapShotCommand();
            }
            // Whether or not it moved, the location stays selected in the one-location state.
            SetState(new StateOneLocation(toolSelect, editor.GetDiagram(), selectedLocation));
        }

        public override Cursor GetCursor()
        {
            return Cursors.SizeAll;
        }

        public override void Validate(Editor editor)
        {
            // If the location is no longer valid, the state drops to nothing selected instead of
            // keeping a stale reference.
            if (selectedLocation != null && !selectedLocation.IsValid())
            {
                SetState(new StateNone(toolSelect, editor.GetDiagram()));
            }
        }
    }
}
