/*
 * Editor tool that opens a location's pop-up editor as soon as the location is assigned, and does
 * nothing on mouse-down.
 */
using System;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Diagrams;
using System.Windows.Forms;

namespace BraroBex.BraroBex.Tools
{
    class ToolEditPopup : Tool
    {
        Location editingLocation;

        public ToolEditPopup(Editor editor) : base(editor)
        {
            type = Type.EditPopup;
        }

        public void SetEditingLocation(Location location)
        {
            // The field is set before EditPopUp runs; passing null throws NullReferenceException.
            editingLocation = location;
            editingLocation.EditPopUp();
        }

        public override void OnMouseDown(Editor editor, MouseEventArgs e)
        {
        }
    }
}
