/*
 * A link drawn as a single horizontal segment at its stored y, running between the facing sides of
 * its start and end locations. The only value that can be edited is y: dragging, setting the end
 * point, snapping to the guideline and SetPointY all overwrite it, and no bend points can be
 * added. GetLinkPoints rebuilds both end points on each call from the locations' crossings at y.
 * The height adjustment stretches lifelines so that the segment stays on them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using BraroBex.BraroBex.Relationships;

namespace BraroBex.BraroBex.Diagrams
{
	/// <summary>
	/// LinkYOnly represents a horizontal link (a sequence diagram message) whose only free coordinate is its y.
	/// </summary>
	[Serializable]
	public class LinkYOnly : Link
	{
		protected int y;

		public LinkYOnly(Diagram diagram, Location startLocation, Relationship relationship)
			: base(diagram, startLocation, relationship)
		{
			this.type = Type.LinkYOnly;
		}

		public int GetY()
		{
			return this.y;
		}

		public void SetY(int y)
		{
			this.y = y;
		}

		override public List<LinkPoint> GetLinkPoints()
		{
			List<LinkPoint> linkPoints = new List<LinkPoint>();
			Location startLocation = this.GetStartLocation();
			// With no start location there is nothing to anchor to, so an empty list is returned.
			if (startLocation == null)
				return linkPoints;

			Location endLocation = this.GetEndLocation();
			List<Point> startPoints = startLocation.GetIntersactionPointAtY(this.y);
			Point end = new Point(this.endPoint.X, this.y);
			// Indices 0, 1 and 2 are used as the left, middle and right crossings. The link goes
			// right when the end's centre, or the free end point if there is no end location, is
			// at or right of the start's middle point. Example: a start middle at x 100 and an end
			// centre at x 300 give toRight, so the segment runs from the start's right crossing to
			// the end's left crossing.
			bool toRight = (endLocation != null ? endLocation.GetCentre().X : end.X) >= startPoints[1].X;
			Point start = toRight ? startPoints[2] : startPoints[0];
			if (endLocation != null)
			{
				List<Point> endPoints = endLocation.GetIntersactionPointAtY(this.y);
				end = toRight ? endPoints[0] : endPoints[2];
			}
			linkPoints.Add(new LinkPoint(start, ConvertLinkStateToLinkPointState(this.GetState())));
			linkPoints.Add(new LinkPoint(end, ConvertLinkStateToLinkPointState(this.GetState())));
			return linkPoints;
		}

		public virtual void SetPointY(Point point)
		{
			this.y = point.Y;
		}

		override public void SetEndPoint(Point endPoint)
		{
			this.y = endPoint.Y;
			this.endPoint = endPoint;
		}

		override public int AddPoint(Point point, int index)
		{
			return -1;
		}

		override public int GetHitIndex(Point point)
		{
			// The whole segment is one hit target: any hit on the line returns index 1, and Drag
			// ignores the index because it only moves y.
			if (this.GetHitLineNo(point) != -1)
				return 1;

			return -1;
		}

		override public void Drag(int index, Point point)
		{
			this.y = point.Y;
		}

		override public void AlignGuideline(int index, int guidelineUnit)
		{
			this.y = Util.GetSnappedPoint(new Point(0, this.y), guidelineUnit).Y;
		}

		override public void AlignGuidelineEndPoint(int unit)
		{
			AlignGuideline(0, unit);
			this.endPoint = new Point(this.endPoint.X, this.y);
		}

		// Lengthens a lifeline at either end that ends above this link.
		override public void AjustStartEndLocationHeightIfNeed()
		{
			foreach (Location location in new Location[] { this.GetStartLocation(), this.GetEndLocation() })
			{
				// A null end or a location that is not a lifeline fails the is test and is
				// skipped. Example: with y 400 and margin M, a lifeline whose bottom is above 400
				// + M gets height 400 + M - top, so its new bottom is exactly y + M.
				if (location is LocationLifeline && this.y + LocationLifeline.TOP_BOTTOM_MARGIN > location.GetRectangle().Bottom)
				{
					Rectangle rectangle = location.GetRectangle();
					location.SetRectangle(new Rectangle(rectangle.X, rectangle.Y, rectangle.Width,
						this.y - rectangle.Y + LocationLifeline.TOP_BOTTOM_MARGIN));
				}
			}
		}
	}
}
