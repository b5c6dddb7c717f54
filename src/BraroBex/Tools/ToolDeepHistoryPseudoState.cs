/*
 * Places deep history pseudo-states on a state machine diagram and gives the tool a cursor drawn
 * from its resource image.
 */
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Relationships;

using System.Drawing;
using System.Windows.Forms;

namespace BraroBex.BraroBex.Tools
{
    public class ToolDeepHistoryPseudoState : ToolAddNonEditableLocation
    {
        public ToolDeepHistoryPseudoState(Editor editor) : base(editor)
        {
            type = Type.DeepHistoryPseudoState;
        }

        public override Location AddLocation(Point point)
        {
            // The cast throws InvalidCastException if the editor is showing any other kind of
            // diagram.
            StateMachineDiagram diagram = (StateMachineDiagram)editor.GetDiagram();
            Location location = diagram.AddDeepHistoryPseudoState(
                new Point(point.X, point.Y));
            return location;
        }

      public override Cursor GetCursor()
        {
            // Turns the resource bitmap into an icon handle with GetHicon and wraps it as the
            // tool's cursor.
            Bitmap bitmap = new Bitmap(Resource1.deepHistoryPseudoState);
            Graphics graphics = Graphics.FromImage(bitmap);
            System.IntPtr intPointer = bitmap.GetHicon();

            Cursor newCursor = new Cursor(intPointer);
            return newCursor;
        }

    }
}
