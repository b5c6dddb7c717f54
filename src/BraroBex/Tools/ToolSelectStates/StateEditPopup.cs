/*
 * Handles the select tool while a location's popup editor is open. Building the state opens the
 * popup. Mouse moves and releases are ignored. A mouse down returns to single-location selection.
 * FinishPopup recalculates the location and the diagram position before making the same return.
 */
using System.Windows.Forms;

using BraroBex.BraroBex.Diagrams;
using BraroBex.UI.Popups;
using BraroBex.BraroBex.Editors;

namespace BraroBex.BraroBex.Tools.ToolSelectStates
{
    class StateEditPopup: State
    {
        private Location editingLocation;
        
        public StateEditPopup(ToolSelect toolSelect, Location location):
            base(toolSelect)
        {
            this.editingLocation = location;
            // Opening the popup is a side effect of building the state.
            editingLocation.EditPopUp();
        }

        public override void OnMouseDown(Editor editor, MouseEventArgs e)
        {
            // Clicking while the popup is open drops back to selecting the edited location without
            // recalculating it.
            SetState(new StateOneLocation(toolSelect, editingLocation.GetDiagram(), editingLocation));
        }

        public override void OnMouseMove(Editor editor, MouseEventArgs e)
        {

        }

        public override void OnMouseUp(Editor editor, MouseEventArgs e)
        {
            
        }

        public override void FinishPopup(Editor editor)
        {
            // The location is recalculated before the diagram position is updated and the state
            // changes.
            editor.RecalcuateLocation(editingLocation);
            editor.ChangeDiagramPosition();
            SetState(new StateOneLocation(toolSelect, editingLocation.GetDiagram(), editingLocation));
        }
    }
}
