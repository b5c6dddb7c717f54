/*
 * Base for tools that place a new diagram element on mouse down and then hand it straight to text
 * editing. Subclasses supply AddLocation. This class runs the before and after hooks around it,
 * then switches the editor to the EditText tool with the new location as the edit target.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Commands;

namespace BraroBex.BraroBex.Tools
{
    public abstract class ToolAddEditableLocation : Tool
    {
        public ToolAddEditableLocation(Editor editor)
            : base(editor)
        {
        }

        public abstract Location AddLocation(Point point);

        public override void OnMouseDown(Editor editor, MouseEventArgs e)
        {
            PerformActionsBeforeAddLocation();
            Location location = AddLocation(new Point(e.X, e.Y));
            PerformActionAfterAddLocation();

            editor.SetTool(Tool.Type.EditText);
            // If AddLocation returns null, null is passed on as the editing location.
            editor.SetEditingLocation(location);

            base.OnMouseDown(editor, e);
        }

        public override Cursor GetCursor()
        {
            // A new bitmap and cursor are built from the state image on every call; subclasses
            // override this with their own image.
            Bitmap bmp = new Bitmap(Resource1.state);
            Graphics g = Graphics.FromImage(bmp);
            IntPtr pt = bmp.GetHicon();

            Cursor cs = new Cursor(pt);

            return cs;
        }
    }
}
