/*
 * Places an actor at the clicked point. Mouse-down runs the base before-hook, has the editor add
 * an actor model element at the click, runs the after-hook, and then passes the event on to the
 * base handler. The cursor is made from the actor bitmap.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex.Editors;

namespace BraroBex.BraroBex.Tools
{
    using ModelElementType = global::BraroBex.BraroBex.ModelElements.Type;

    // An actor is a model element: it goes into the current package and its name is edited at once.
    class ToolActor : Tool
    {
        public ToolActor(Editor editor) : base(editor)
        {
            this.type = Tool.Type.Actor;
        }

        public override void OnMouseDown(Editor editor, MouseEventArgs e)
        {
            PerformActionsBeforeAddLocation();

            editor.AddModelElement(ModelElementType.Actor, new Point(e.X, e.Y));

            PerformActionAfterAddLocation();

            // The base handler runs last, so the actor already exists when it sees the event.
            base.OnMouseDown(editor, e);
        }

        public override Cursor GetCursor()
        {
            Bitmap bitmap = new Bitmap(Resource1.actor);
            Graphics g = Graphics.FromImage(bitmap);

            // GetHicon turns the bitmap into a native icon handle, and the Cursor is built from
            // that handle.
            IntPtr h = bitmap.GetHicon();
            Cursor cursor = new Cursor(h);

            return cursor;
        }
    }
}
