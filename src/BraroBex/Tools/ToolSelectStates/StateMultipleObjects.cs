/*
 * Keeps track of a selection of several diagram locations and links for the select tool, and
 * decides what each mouse event does with that selection. The constructor marks every passed
 * location and link as selected and tells the editor that the selection changed. On mouse down,
 * shift toggles the clicked object and replaces this state with a fresh one built from the updated
 * lists. Without shift, a press inside the selection's bounding rectangle hands the same lists to
 * the move state, and a press outside clears the selection and falls back to the base handling.
 * Mouse move only picks the cursor that GetCursor reports.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;
using System.Drawing;
using BraroBex.BraroBex.Editors;

namespace BraroBex.BraroBex.Tools.ToolSelectStates {
    class StateMultipleObjects : State {
        /// <summary>
        /// Selected locations; the constructor fills it from its caller, and OnMouseDown rebuilds
        /// it from the diagram's current selection states.
        /// </summary>
        private List<Location> selectedLocations;
        private List<Link> selectedLinks;
        /// <summary>
        /// Stays null until the first OnMouseMove, so GetCursor returns null before then.
        /// </summary>
        private Cursor cursor;

        /// <summary>
        /// The caller's lists are kept as they are, not copied, so later changes to them are seen
        /// here.
        /// </summary>
        public StateMultipleObjects(ToolSelect toolSelect, Diagram diagram,
                List<Location> selectedLocations, List<Link> selectedLinks) :
            base(toolSelect) {
            this.selectedLocations = selectedLocations;
            this.selectedLinks = selectedLinks;

            // Objects added by a shift-click reach the selected state only through this loop, when
            // the replacement state is constructed.
            foreach (Location location in this.selectedLocations) {
                location.Select();
            }
            foreach (Link link in this.selectedLinks) {
                link.Select();
            }
            // The editor is told only after every object has been selected, so it sees the whole
            // set at once.
            toolSelect.GetEditor().ChangeDiagramSelection();
        }

        /// <summary>
        /// The bounding rectangle is read before any toggling, so the inside or outside test uses
        /// the selection as it was when the button went down.
        /// </summary>
        public override void OnMouseDown(Editor editor, MouseEventArgs e) {

            Diagram diagram = editor.GetDiagram();
            Point point = new Point(e.X, e.Y);
            Rectangle rect = diagram.GetSelectedObjectsRectangle();

            // The lists are rebuilt from the diagram's selection flags, so selection changes made
            // elsewhere since construction are picked up.
            this.selectedLocations = new List<Location>();
            foreach (Location location in diagram.GetLocations()) {
                if (location.GetState() == Location.State.Selected) {
                    this.selectedLocations.Add(location);
                }
            }
            this.selectedLinks = new List<Link>();
            foreach (Link link in diagram.GetLinks()) {
                if (link.GetState() == Link.State.Selected) {
                    this.selectedLinks.Add(link);
                }
            }

            // One shift-click can toggle both a link and a location if both lie under the point.
            if (toolSelect.IsShiftPressed()) {
                Point point1 = new Point(e.X, e.Y);
                Link link;
                if ((link = ClickedOnLink(diagram, point1)) != null) {
                    // Removing an object unselects it at once, while adding one leaves it to the
                    // new state's constructor to call Select.
                    if (this.selectedLinks.Contains(link) == true) {
                        link.UnSelect();
                        this.selectedLinks.Remove(link);
                    } else {
                        this.selectedLinks.Add(link);
                    }
                }
                Location location1;
                // Location hit-testing is left to the diagram, while link hit-testing goes through
                // ClickedOnLink, which this state inherits.
                location1 = diagram.GetClickLocation(point1);
                if (location1 != null) {
                    if (this.selectedLocations.Contains(location1) == true) {
                        location1.Unselect();
                        this.selectedLocations.Remove(location1);
                    } else {
                        this.selectedLocations.Add(location1);
                    }
                }
                // Replacing the state re-runs the constructor, which selects the current lists and
                // notifies the editor again.
                this.SetState(new StateMultipleObjects(toolSelect, diagram, this.selectedLocations, this.selectedLinks));
                return;
            } else {
                bool contains = rect.Contains(point);
                if (contains == true) {
                    // A plain press inside the selection starts a group move that carries the
                    // current lists with it.
                    this.SetState(new StateMoveMultipleObjects(toolSelect, this.selectedLocations, this.selectedLinks));
                    return;
                } else {
                    // Everything is unselected before the base handler runs, so that handler
                    // starts from an empty selection.
                    foreach (Link link in this.selectedLinks) {
                        link.UnSelect();
                    }
                    foreach (Location location in selectedLocations) {
                        location.Unselect();
                    }
                    base.OnMouseDown(editor, e);
                }
            }
        }

        public override void OnMouseMove(Editor editor, MouseEventArgs e) {
            Diagram diagram = editor.GetDiagram();
            Point point = new Point(e.X, e.Y);
            Rectangle rect = diagram.GetSelectedObjectsRectangle();

            bool contains = rect.Contains(point);
            // The move cursor is shown only where a plain click would start a move, so it is never
            // shown while shift is held.
            if (contains == true && !toolSelect.IsShiftPressed()) {
                this.cursor = Cursors.SizeAll;
            } else {
                this.cursor = Cursors.Arrow;
            }
        }

        public override void OnMouseUp(Editor editor, MouseEventArgs e) {
        }

        public override Cursor GetCursor() {
            return this.cursor;
        }

        /// <summary>
        /// If any selected location or link reports that it is no longer valid, the selection is
        /// dropped by switching to StateNone.
        /// </summary>
        public override void Validate(Editor editor) {
            if (this.selectedLocations != null) {
                foreach (Location location in this.selectedLocations) {
                    // Null entries are skipped rather than treated as invalid.
                    if (location != null && location.IsValid() == false) {
                        this.SetState(new StateNone(this.toolSelect, editor.GetDiagram()));
                    }
                }
            }
            if (this.selectedLinks != null) {
                foreach (Link link in this.selectedLinks) {
                    if (link != null && link.IsValid() == false) {
                        this.SetState(new StateNone(this.toolSelect, editor.GetDiagram()));
                    }
                }
            }
        }
    }
}
