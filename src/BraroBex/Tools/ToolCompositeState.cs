/*
 * Tool that places composite states. Adding a location requires the editor's diagram to be a
 * StateMachineDiagram, and the tool's cursor is built from the compositeState resource image.
 */
using System;
using System.Drawing;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;
using System.Windows.Forms;

namespace BraroBex.BraroBex.Tools
{
    class ToolCompositeState : ToolAddEditableLocation
    {
        public ToolCompositeState(Editor editor) : base(editor)
        {
            this.type = Tool.Type.CompositeState;
        }

        public override Location AddLocation(Point point)
        {
            Diagram diagram = editor.GetDiagram();
            // The cast throws InvalidCastException when the editor holds any other kind of
            // diagram.
            StateMachineDiagram stateMachineDiagram = (StateMachineDiagram)diagram;

            Location location = stateMachineDiagram.AddCompositeState(new System.Drawing.Point(point.X, point.Y));

            return location;
        }
        public override Cursor GetCursor()
        {
            // A new Cursor is made on each call from the bitmap's icon handle.
            Bitmap cursorImage = new Bitmap(Resource1.compositeState);
            Graphics newGraphics = Graphics.FromImage(cursorImage);
            IntPtr c = cursorImage.GetHicon();
            Cursor newCursor = new Cursor(c);
            return newCursor;
        }
    }
}
