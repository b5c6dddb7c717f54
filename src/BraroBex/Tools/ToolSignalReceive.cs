/*
 * Places a signal receive location on a state machine diagram at the clicked point, and gives a
 * cursor built from a bitmap resource's icon handle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Commands;
using BraroBex.BraroBex.Editors;

namespace BraroBex.BraroBex.Tools
{
	public class ToolSignalReceive : ToolAddEditableLocation
	{
		public ToolSignalReceive(Editor editor)
			: base(editor)
		{
            type = Type.SignalReceive;
		}

		public override Location AddLocation(Point point)
		{
			// The cast throws InvalidCastException if the editor holds any other kind of diagram.
			StateMachineDiagram diagram = (StateMachineDiagram)editor.GetDiagram();
			Location location = diagram.AddSignalReceive(new Point(point.X, point.Y));
			return location;
		}

		public override Cursor GetCursor()
		{
			Bitmap bitmap = new Bitmap(Resource1.signalReceive);
			Graphics g = Graphics.FromImage(bitmap);
			IntPtr hicon = bitmap.GetHicon();
			Cursor cursor = new Cursor(hicon);
			return cursor;
		}
	}
}
