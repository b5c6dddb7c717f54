/*
 * Models a link drawn as one vertical segment at a stored x. The segment joins a start timing
 * lifeline's timeline to either an end lifeline's timeline or a free end point. SetEndPoint and
 * Drag set x, with Drag clamping it, and AlignGuideline snaps it to a grid. GetLinkPoints derives
 * both y values from x, so no middle points are used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing;

using BraroBex.BraroBex.Relationships;

namespace BraroBex.BraroBex.Diagrams
{
	[Serializable]
	public class LinkXOnly : Link
	{
		private int x;

		public LinkXOnly(Diagram diagram, Location location, Relationship relationship)
			: base(diagram, location, relationship)
		{
			this.type = Type.LinkXOnly;
		}

		/// <summary>
		/// A count of 2 means the timeline is vertical at x, so the y nearer the start y is picked.
		/// For example, y=50 with yAt0=40 and yAt1=70 gives 40; a tie picks yAt0.
		/// </summary>
		private int GetEndYInterscation(LocationTimingLifeline endLocation, int x, int y)
		{
			if (endLocation.GetNoOfPointsTimelineYAt(x) == 2)
			{
				int yAt0 = endLocation.GetTimelineYAt(0, x);
				int yAt1 = endLocation.GetTimelineYAt(1, x);
				if (Math.Abs(y - yAt0) > Math.Abs(y - yAt1))
					return yAt1;
				return yAt0;
			}
			return endLocation.GetTimelineYAt(x);
		}

		override public List<LinkPoint> GetLinkPoints()
		{
			List<LinkPoint> linkPoints = new List<LinkPoint>();

			// Without a timing-lifeline start, the list stays empty and nothing is drawn.
			if (this.GetStartLocation() != null && (this.GetStartLocation() is LocationTimingLifeline))
			{
				LocationTimingLifeline lifeline = (LocationTimingLifeline)this.GetStartLocation();
				int y = lifeline.GetTimelineYAt(this.x);
				// When the end is not a timing lifeline, endY falls back to the Y stored by
				// SetEndPoint.
				int endY = 0;
				if (this.GetEndLocation() != null && (this.GetEndLocation() is LocationTimingLifeline))
				{
					LocationTimingLifeline endLifeline = (LocationTimingLifeline)this.GetEndLocation();
					endY = GetEndYInterscation(endLifeline, this.x, y);
				}
				else
					endY = this.endPoint.Y;
				linkPoints.Add(new LinkPoint(new Point(this.x, y), ConvertLinkStateToLinkPointState(this.GetState())));
				linkPoints.Add(new LinkPoint(new Point(this.x, endY), ConvertLinkStateToLinkPointState(this.GetState())));
			}

			return linkPoints;
		}


		public void AddStartPoint(Point point)
		{
			// reset the points
			this.middlePoints = new List<LinkPoint>();
			this.middlePoints.Add(new LinkPoint(point, LinkPoint.State.Selected));
		}

		public void AddEndPoint(Point point)
		{
			// Only a second point after AddStartPoint is kept; any later call is ignored.
			if (this.middlePoints.Count == 1)
				this.middlePoints.Add(new LinkPoint(point, LinkPoint.State.Selected));
		}

		override public void SetEndPoint(Point endPoint)
		{
			this.x = endPoint.X;
			this.endPoint = endPoint;
		}



		override public int AddPoint(Point point, int index)
		{
			// Returns -1 so no point is ever inserted; the shape depends on x alone.
			return -1;
		}

		override public int GetHitIndex(Point point)
		{
			// A hit anywhere on the line maps to index 0, the only index Drag needs.
			if (this.GetHitLineNo(point) != -1)
				return 0;

			return -1;
		}

		override public void Drag(int index, Point point)
		{
			int newX = point.X;

			// Make sure the point is within the Location
			if (this.GetStartLocation() != null && (this.GetStartLocation() is LocationTimingLifeline))
			{
				newX = Math.Max(newX, this.GetStartLocation().GetRectangle().X + LocationTimingLifeline.MARGIN);
				newX = Math.Min(newX, this.GetStartLocation().GetRectangle().Right - LocationTimingLifeline.MARGIN);
			}
			// The end clamps run last, so if the two lifelines' ranges don't overlap, the end
			// lifeline's bounds win.
			if (this.GetEndLocation() != null && (this.GetEndLocation() is LocationTimingLifeline))
			{
				newX = Math.Max(newX, this.GetEndLocation().GetRectangle().X + LocationTimingLifeline.MARGIN);
				newX = Math.Min(newX, this.GetEndLocation().GetRectangle().Right - LocationTimingLifeline.MARGIN);
			}

			this.x = newX;
		}

		override public void AlignGuideline(int index, int guidelineUnit)
		{
			// Rounds x to the nearest unit multiple. With unit 10, x=27 gives 20+10=30, while x=25
			// stays at 20 because the remainder must exceed half. A zero unit throws
			// DivideByZeroException.
			int newX = (this.x / guidelineUnit) * guidelineUnit;
			newX += GetNearestPointOffset(this.x, guidelineUnit);

			this.x = newX;
		}

		private int GetNearestPointOffset(int originalPoint, int guidelineUnit)
		{
			if ((originalPoint % guidelineUnit) > (guidelineUnit / 2))
				return guidelineUnit;
			return 0;
		}
	}
}
