/*
 * Editor tool that, on a mouse press, adds a name-only class at the clicked point of the current
 * diagram. It then switches the editor to text editing on the new location, so the user can type
 * its name at once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Diagrams;

namespace BraroBex.BraroBex.Tools
{
    class ToolNameOnlyClass : Tool
    {
        public ToolNameOnlyClass(Editor editor)
            : base(editor)
        {
            type = Type.NameOnlyClass;
        }
        public override void OnMouseDown(Editor editor, MouseEventArgs e)
        {
            PerformActionsBeforeAddLocation();
            // The cast assumes the editor is showing a ComponentDiagram; any other diagram type
            // throws InvalidCastException.
            ComponentDiagram componentDiagram = (ComponentDiagram)editor.GetDiagram();
            Point _point = new Point(e.X, e.Y);
            Location location = componentDiagram.AddNameOnlyClass(_point);
            // The tool is set before the editing location, so the text tool starts on the new
            // class.
            editor.SetTool(Type.EditText);
            editor.SetEditingLocation(location);
        }
        public override System.Windows.Forms.Cursor GetCursor()
        {
            // The cursor is built from the embedded bitmap resource through its icon handle.
            Bitmap bitmap = new Bitmap(Resource1._object);
            Graphics graphics = Graphics.FromImage(bitmap);
            IntPtr bitmapHicon = bitmap.GetHicon();
            Cursor cursor = new Cursor(bitmapHicon);
            return cursor;
        }
    };
} // end namespace
