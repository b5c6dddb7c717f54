/*
 * Places a flow final node on an activity diagram at the clicked point, and gives a cursor built
 * from a bitmap resource's icon handle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Commands;
using BraroBex.BraroBex.Editors;

namespace BraroBex.BraroBex.Tools
{
	public class ToolFlowFinalNode : ToolAddNonEditableLocation
	{
		public ToolFlowFinalNode(Editor editor)
			: base(editor)
		{
            type = Type.FlowFinalNode;
		}

		public override Location AddLocation(Point point)
		{
			// The cast throws InvalidCastException if the editor holds any other kind of diagram.
			ActivityDiagram diagram = (ActivityDiagram)editor.GetDiagram();
			Location location = diagram.AddFlowFinalNode(new Point(point.X, point.Y));
			return location;
		}

		public override Cursor GetCursor()
		{
			Bitmap bitmap = new Bitmap(Resource1.exitPseudoState);
			Graphics g = Graphics.FromImage(bitmap);
			IntPtr hicon = bitmap.GetHicon();
			Cursor cursor = new Cursor(hicon);
			return cursor;
		}
	}
}
