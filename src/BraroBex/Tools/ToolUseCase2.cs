/*
 * Adds a use case where the mouse is pressed. It runs the pre-add actions, has the model element
 * factory create a use case for the editor's current package, and asks the editor to add a use
 * case element at the click point. It then passes the event on to the base Tool. GetCursor builds
 * the pointer from an embedded bitmap.
 */
using System;

using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Tools;
using BraroBex.BraroBex.ModelElements;
using BraroBex.BraroBex.Relationships;

namespace BraroBex.BraroBex.Tools
{
    using ModelElementType = global::BraroBex.BraroBex.ModelElements.Type;

    class ToolUseCase2 : Tool
    {
        public ToolUseCase2(Editor editor) : base(editor)
        {
            this.type = Tool.Type.UseCase;
        }

        public override void OnMouseDown(Editor editor, MouseEventArgs e)
        {
            PerformActionsBeforeAddLocation();

            Package currentPackage = editor.GetCurrentPackage();
            ModelElementFactory.GetFactory().Factory(currentPackage, ModelElementType.UseCase);

            editor.AddModelElement(ModelElementType.UseCase, new Point(e.X, e.Y));

            base.OnMouseDown(editor, e);
        }

        public override Cursor GetCursor()
        {
            Bitmap bitmap = new Bitmap(Resource1.useCase);
            Graphics g = Graphics.FromImage(bitmap);

            IntPtr h = bitmap.GetHicon();
            Cursor cursor = new Cursor(h);

            return cursor;
        }
    }
}
