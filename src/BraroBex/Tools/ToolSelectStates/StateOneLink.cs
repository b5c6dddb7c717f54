/*
 * Handles the selection tool while exactly one link is selected. Clicks are first checked for
 * shift-click and double-click. A shift-click toggles the clicked link or location in the
 * diagram's selection and moves to StateMultipleObjects. A double-click on an editable link opens
 * text editing. Any other click unselects the current link and falls through to the base State
 * handling. Mouse moves show resize cursors over the selected link's points, and the state stays
 * in place when the mouse is released.
 */
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Diagrams.Links;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Tools;
using System;
using System.Drawing;
using System.Windows.Forms;
namespace BraroBex.BraroBex.Tools.ToolSelectStates
{
    class StateOneLink : State 
    {
        /// <summary>
        /// Kept here because the base class cursor field is private. OnMouseMove either sets this
        /// value directly or copies the base result into it.
        /// </summary>
        private Cursor cursor;
        private Link selectedLink;
        /// <summary>
        /// Captured on mouse down, because the click helpers below need the editor and receive no
        /// editor parameter.
        /// </summary>
        private Editor editor;

        public StateOneLink(ToolSelect toolSelect, Diagram diagram, Link link)
            : base(toolSelect)
        {
            this.selectedLink = link;
            // Marks the link as selected and notifies the editor, so building this state also
            // changes the visible selection.
            this.selectedLink.Select();

            this.toolSelect.GetEditor().ChangeDiagramSelection();
        }

        public override void OnMouseDown(Editor editor, MouseEventArgs e)
        {
            this.editor = editor;
            base.OnMouseDown(editor, e);
        }

        /// <summary>
        /// Returns true when the click was fully handled, either by a shift-toggle or a
        /// double-click edit; the caller then skips its normal state change. A shift-click on a
        /// link that is already selected unselects it and takes it out of the selection list passed
        /// to the new state.
        /// </summary>
        private bool CheckSelectedLinkDoubleClickAndShiftClickChanged(Link link)
        {
            bool changed = true;
            Diagram diagram = this.editor.GetDiagram();

            if (this.toolSelect.IsShiftPressed()) {
                var changedLinks = diagram.GetSelectedLinks();
                if (changedLinks.Contains(link)) {
                    link.UnSelect();
                    changedLinks.Remove(link);                    
                } else {
                    changedLinks.Add(link);                    
                }                
                var changedLocations = diagram.GetSelectedLocations();
                this.SetState(new StateMultipleObjects(this.toolSelect, diagram, changedLocations, changedLinks));
            } else if (this.IsDoubleClick() && link.IsEditable()) {
                // The link opened for editing is the selected link, not the clicked link passed
                // in.
                editor.SetTool(Tool.Type.EditText);
                editor.SetEditingLink(this.selectedLink);
            } else {
                changed = false;
            }

            return changed;
        }

        /// <summary>
        /// Works like the overload above, but for a click on a link text. A double-click opens
        /// editing on the specific text that was hit.
        /// </summary>
        private bool CheckSelectedLinkDoubleClickAndShiftClickChanged(Link link, int linkTextIndex)
        {
            bool changed = true;
            Diagram diagram = this.editor.GetDiagram();

            if (this.toolSelect.IsShiftPressed()) {
                var changedLinks = diagram.GetSelectedLinks();
                if (changedLinks.Contains(link)) {
                    link.UnSelect();
                    changedLinks.Remove(link);
                } else {
                    changedLinks.Add(link);
                }
                var changedLocations = diagram.GetSelectedLocations();
                this.SetState(new StateMultipleObjects(this.toolSelect, diagram, changedLocations, changedLinks));
            } else if (this.IsDoubleClick() && link.IsEditable()) {
                editor.SetTool(Tool.Type.EditText);
                editor.SetEditingLink(this.selectedLink, linkTextIndex);
            } else {
                changed = false;
            }

            return changed;
        }

        protected override void OnClickedOnLinkText(Link link, int index)
        {
            // For a plain click, the current link is unselected first so that only the object
            // handled by the base state ends up selected.
            if (!CheckSelectedLinkDoubleClickAndShiftClickChanged(link, index)) {
                this.selectedLink.UnSelect();
                base.OnClickedOnLinkText(link, index);
            }
        }

        protected override void OnClickedOnLinkPoint(Link link, int index)
        {
            if (!CheckSelectedLinkDoubleClickAndShiftClickChanged(link)) {
                this.selectedLink.UnSelect();
                base.OnClickedOnLinkPoint(link, index);
            }
        }

        protected override void OnClickedOnLink(Link link, Point hitPoint)
        {            
            if (!CheckSelectedLinkDoubleClickAndShiftClickChanged(link)) {
                this.selectedLink.UnSelect();
                base.OnClickedOnLink(link, hitPoint);
            }
        }

        /// <summary>
        /// Toggles the location in the current selection, then hands the combined locations and
        /// links to StateMultipleObjects.
        /// </summary>
        private void AddLocationSetStateToStateMultipleObjects(Location location)
        {
            Diagram diagram = this.editor.GetDiagram();
            var changedLocations = diagram.GetSelectedLocations();
            var changedLinks = diagram.GetSelectedLinks();
            if (changedLocations.Contains(location)) {
                location.Unselect();
                changedLocations.Remove(location);
            } else {
                changedLocations.Add(location);
            }
            this.SetState(new StateMultipleObjects(this.toolSelect, diagram, changedLocations, changedLinks));
        }

        /// <summary>
        /// Shift-click adds or removes the location; a plain click drops the link selection and
        /// starts moving the location.
        /// </summary>
        protected override void OnClickedOnMovableLocation(Location location)
        {
            if (this.toolSelect.IsShiftPressed()) {
                AddLocationSetStateToStateMultipleObjects(location);
            } else {
                this.selectedLink.UnSelect();               
                base.OnClickedOnMovableLocation(location);
            }
        }

        protected override void OnClickedOnLocation(Diagram diagram, Location location)
        {
            if (this.toolSelect.IsShiftPressed()) {
                AddLocationSetStateToStateMultipleObjects(location);
            } else {
                this.selectedLink.UnSelect();
                base.OnClickedOnLocation(diagram, location);
            }
        }

        public override void OnMouseMove(Editor editor, MouseEventArgs e)
        {
            Point hitPoint = new Point(e.X, e.Y);
            // Only the selected link is tested here; for other links, the base method decides the
            // cursor.
            int index = this.selectedLink.GetHitIndex(hitPoint);

            if (index > 0) {                
                if (this.selectedLink is LinkYOnly) {
                    this.cursor = Cursors.SizeNS;
                } else if (this.selectedLink is LinkCShape) {
                    if (index == 1 || index == 3) {
                        this.cursor = Cursors.SizeNS;
                    } else {
                        this.cursor = Cursors.SizeWE;
                    }
                } else {
                    this.cursor = Cursors.SizeAll;
                }
            } else {
                base.OnMouseMove(editor, e);
                this.cursor = base.GetCursor();
            }
        }

        /// <summary>
        /// Releasing the mouse keeps the single-link selection, instead of falling back to
        /// StateNone.
        /// </summary>
        public override void OnMouseUp(Editor editor, MouseEventArgs e)
        {
            //stay OneLink state
        }

        public override Cursor GetCursor()
        {
            return cursor;
        }

        /// <summary>
        /// Once the link is no longer valid, the selection is cleared.
        /// </summary>
        public override void Validate(Editor editor)
        {
            if (this.selectedLink != null && !this.selectedLink.IsValid()) {
                this.SetState(new StateNone(toolSelect, editor.GetDiagram()));
            }
        }
         
    }
}
