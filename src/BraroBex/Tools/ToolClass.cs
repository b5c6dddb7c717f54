/*
 * Adds a Class model element at the point the user clicks. The add is wrapped in before-add and
 * after-add hooks, and then the editor returns to the Select tool. The cursor is built from an
 * embedded bitmap through GetHicon.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.ModelElements;


namespace BraroBex.BraroBex.Tools
{
    public class ToolClass:Tool
    {
        public ToolClass(Editor editor)
            :base(editor)
        {
            type = Type.Class;
        }

        public override void OnMouseDown(Editor editor, MouseEventArgs e)
        {
            PerformActionsBeforeAddLocation();
            
            // The cast requires the editor's diagram to be a ClassDiagram and throws otherwise.
            ClassDiagram diagram = (ClassDiagram)editor.GetDiagram();

            editor.AddModelElement(BraroBex.ModelElements.Type.Class, new Point(e.X, e.Y));
            
            PerformActionAfterAddLocation();
            // Switches to Select before the base handler runs, so each click places only one
            // class.
            editor.SetTool(Type.Select) ;

            base.OnMouseDown(editor, e);
        }

        public override Cursor GetCursor()
        {
            Bitmap bitmap = new Bitmap(Resource1._class);
            System.Drawing.Graphics gpc;
            gpc = System.Drawing.Graphics.FromImage(bitmap);

            // The icon handle comes from the bitmap and becomes the cursor image.
            IntPtr cursorPtr = bitmap.GetHicon();
            Cursor cursor = new Cursor(cursorPtr);

            return cursor;
        }

           
       
    }
}
