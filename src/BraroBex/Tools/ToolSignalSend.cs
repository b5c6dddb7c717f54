using System;
using System.Windows.Forms;

using System.Drawing;
using System.Resources;

using BraroBex.BraroBex.Relationships;
using BraroBex.BraroBex.ModelElements;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Diagrams;

namespace BraroBex.BraroBex.Tools
{
    /// <summary>
    /// Tool for adding a signal send
    /// </summary>
    public class ToolSignalSend : ToolAddEditableLocation
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="editor"></param>
        public ToolSignalSend(Editor editor)
            : base(editor)
        {
            type = Type.SignalSend;
        }

        /// <summary>
        /// Add a signal send
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public override Location AddLocation(Point point)
        {
            // The current diagram must be a StateMachineDiagram, or this cast throws
            // InvalidCastException.
            StateMachineDiagram stateMachineDiagram = (StateMachineDiagram)editor.GetDiagram();

            Point p = new Point(point.X, point.Y);

            Location location = stateMachineDiagram.AddSignalSend(p);

            return location;
        }

        /// <summary>
        /// Get Cursor Method
        /// </summary>
        /// <returns></returns>
        public override Cursor GetCursor()
        {
            // Uses the same image as the ToolSendSignalNode cursor. Each call creates a new
            // Bitmap, icon handle and Cursor.
            Bitmap bmp = new Bitmap(Resource1.signalSend);
            Graphics g = Graphics.FromImage(bmp);
            IntPtr iptr = bmp.GetHicon();
            Cursor cur = new Cursor(iptr);

            return cur;
        }
    }
}
