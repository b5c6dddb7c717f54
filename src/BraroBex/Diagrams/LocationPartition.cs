/*
 * Models a partition: a background location pinned to y = 40, 200 by 400 by default, with a
 * heading box at its top-left corner. Hit testing and rectangle selection respond only to a thin
 * band along the border and to the heading, so the interior does not capture clicks. SetRectangle
 * keeps the top edge fixed while honouring the requested bottom edge and the inherited minimum
 * size.
 */
namespace BraroBex.BraroBex.Diagrams
{
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using global::BraroBex.BraroBex.ModelElements;
	using global::BraroBex.BraroBex.Component;
	
	[Serializable]
	public class LocationPartition : Location
	{
		private static readonly int WIDTH = 200;
		private static readonly int HEIGHT = 400;
		private static readonly int FIXED_Y = 40;
		
		public static readonly int MIN_HEADING_WIDTH = 200;
		public static readonly int MIN_HEADING_HEIGHT = 30;
		
		private string text;
		private int header_width, header_height;
		
		public LocationPartition(Point point, uint id, Diagram diagram)
			: base(new Rectangle(point.X, FIXED_Y, WIDTH, HEIGHT), id, diagram)
		{
			SetText("Partition");
			SetEditingText("Partition");
			header_width = MIN_HEADING_WIDTH;
			header_height = MIN_HEADING_HEIGHT;
		}
		
		public void SetText(string text)
		{
			this.text = text;
		}
		
		public string GetText()
		{
			return text;
		}
		
		public override bool IsEditable()
		{
			return true;
		}
		
		/// <summary>
		/// Gives every other partition the same height while keeping its position and width. The
		/// call goes through the virtual SetRectangle, so the minimum-height clamp still applies.
		/// </summary>
		private void AlignOtherPartitions(int newHeight)
		{
			Diagram diagram = GetDiagram();
			
			foreach (Location loc in diagram.GetLocations())
				if (loc != this && loc is LocationPartition)
			{
				int _x = loc.GetRectangle().X, _y = loc.GetRectangle().Y;
				int _w = loc.GetRectangle().Width, _h = loc.GetRectangle().Height;
				loc.SetRectangle(new Rectangle(_x, _y, _w, newHeight));
			}
		}
		
		public override string GetTypeName()
		{
			return "Partition";
		}
		
		/// <summary>
		/// The heading follows the partition's current top-left corner. SetHeadingSize sets its
		/// size without checking it against the MIN_HEADING constants.
		/// </summary>
		public Rectangle GetHeadingRectangle()
		{
			int x = GetRectangle().X, y = GetRectangle().Y;
			return new Rectangle(x, y, header_width, header_height);
		}
		
		public void SetHeadingSize(Size size)
		{
			header_width = size.Width;
			header_height = size.Height;
		}
		
		public override bool IsBackground()
		{
			return true;
		}
		
		public override bool HitTest(Point point)
		{
			int x = GetRectangle().X, y = GetRectangle().Y;
			int width = GetRectangle().Width, height = GetRectangle().Height;
			
			// Each segment is 6 pixels thick and centred on an edge, reaching 3 pixels to either
			// side, so a point such as (x+2, y+100) on the left edge counts as a hit.
			Rectangle topSegment = new Rectangle(x-3, y-3, width+6, 6);
			Rectangle bottomSegment = new Rectangle(x-3, y+height-3, width+6, 6);
			Rectangle leftSegment = new Rectangle(x-3, y-3, 6, height+6);
			Rectangle rightSegment = new Rectangle(x+width-3, y-3, 6, height+6);
			
			if (topSegment.Contains(point)) return true;
			if (bottomSegment.Contains(point)) return true;
			if (leftSegment.Contains(point)) return true;
			if (rightSegment.Contains(point)) return true;
			
			if (GetHeadingRectangle().Contains(point)) return true;
			return false;
		}
		
		public override bool IntersectsWith(Rectangle rectangle)
		{
			int x = GetRectangle().X, y = GetRectangle().Y;
			int width = GetRectangle().Width, height = GetRectangle().Height;
			
			Rectangle topSegment = new Rectangle(x-3, y-3, width+6, 6);
			Rectangle bottomSegment = new Rectangle(x-3, y+height-3, width+6, 6);
			Rectangle leftSegment = new Rectangle(x-3, y-3, 6, height+6);
			Rectangle rightSegment = new Rectangle(x+width-3, y-3, 6, height+6);
			
			if (topSegment.IntersectsWith(rectangle)) return true;
			if (bottomSegment.IntersectsWith(rectangle)) return true;
			if (leftSegment.IntersectsWith(rectangle)) return true;
			if (rightSegment.IntersectsWith(rectangle)) return true;
			
			if (GetHeadingRectangle().IntersectsWith(rectangle)) return true;
			return false;
		}
		
		public override void SetRectangle(Rectangle rectangle)
		{
			this.rectangle.X = rectangle.X;
			this.rectangle.Y = LocationPartition.FIXED_Y;
			
			// diff is how far the requested top moves to reach FIXED_Y, and subtracting it keeps
			// the requested bottom edge. For example, Y = 50 and Height = 400 give diff = -10 and
			// Height = 410, so the bottom stays at 450.
			int diff = LocationPartition.FIXED_Y - rectangle.Y;
			this.rectangle.Width = Math.Max(minimumRectangle.Width, rectangle.Width);
			this.rectangle.Height = Math.Max(minimumRectangle.Height, rectangle.Height - diff);
		}
	}
}
