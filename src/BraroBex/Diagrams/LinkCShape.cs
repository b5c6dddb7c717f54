/*
 * Models a sequence-diagram message that leaves a location and returns to it, drawn as a C. The
 * shape runs from the horizontal center of the start location out to two corner points stored in
 * middlePoints, then back to that center line. Only the two corners are stored, and GetLinkPoints
 * derives the start and end points on the center line from them on each call. Drawing, dragging,
 * guideline snapping and MoveToY all move those two corners. Drag and SetEndPoint clamp Y between
 * the lifeline head box and any destruction link, and cast the start location to LocationLifeline,
 * so it must be a lifeline for them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using BraroBex.BraroBex.Relationships;

namespace BraroBex.BraroBex.Diagrams
{
	/// <summary>
	/// LinkCShape represents a C-shape Link that can be an asynchronous message, synchronous message or a message return.
	/// </summary>
	[Serializable]
	public class LinkCShape : Link
	{
		/// <summary>
		/// The corners sit defaultWidth to the right of the start center, defaultHeight apart
		/// vertically. For example, a start rectangle with X 100 and Width 80 has center 140, so
		/// firstY 200 puts the corners at (190,200) and (190,230) and the loose end at (140,230).
		/// </summary>
		public LinkCShape(Diagram diagram, Location startLocation, Relationship relationship, int firstY) 
                                : base(diagram, startLocation, relationship)
        {
            type = Type.LinkCShape;
            int centerXOfStartLocation = startLocation.GetRectangle().X
                                + startLocation.GetRectangle().Width / 2;
            // Exactly two points are created here, and every other member indexes middlePoints[0]
            // and [1] directly.
            middlePoints = new List<LinkPoint>();
            middlePoints.Add(new LinkPoint(new Point(
                centerXOfStartLocation + defaultWidth, firstY), ConvertLinkStateToLinkPointState(state)));
            middlePoints.Add(new LinkPoint(new Point(
                centerXOfStartLocation + defaultWidth, firstY + defaultHeight), ConvertLinkStateToLinkPointState(state)));
            endPoint = new Point(centerXOfStartLocation, firstY + defaultHeight);
        }

        /// <summary>
        /// Returns four points: the center-line start at the first corner's Y, both corners, then
        /// the end. Together they form the three segments of the C.
        /// </summary>
        public override List<LinkPoint> GetLinkPoints()
        {
            List<LinkPoint> linkPoints = new List<LinkPoint>();

            Location startLocation = GetStartLocation();
            int startX = startLocation.GetRectangle().X
                                + startLocation.GetRectangle().Width / 2;
            linkPoints.Add(new LinkPoint(
                           new Point(startX, middlePoints[0].GetPoint().Y), ConvertLinkStateToLinkPointState(state)));

            if (middlePoints != null)
            {
                foreach (LinkPoint point in middlePoints)
                {
                    linkPoints.Add(point);
                }
            }

            Location endLocation = GetEndLocation();
            // Once attached, the end is rebuilt from the center and the second corner's Y, so it
            // follows corner moves. While unattached, the endPoint stored by SetEndPoint is used
            // instead.
            if (endLocation != null)
            {
                linkPoints.Add(new LinkPoint(new Point(startX, middlePoints[1].GetPoint().Y), 
                    ConvertLinkStateToLinkPointState(state)));
            }
            else
            {
                linkPoints.Add(new LinkPoint(endPoint, ConvertLinkStateToLinkPointState(state)));
            }

            return linkPoints;
        }

        /// <summary>
        /// Only the ID and state change here; the corner geometry stays as drawn.
        /// </summary>
        public override void SetEndLocation(Location endLocation)
        {
            endLocationID = endLocation.GetID();
            state = State.None;
        }

        /// <summary>
        /// Gives the lowest Y a corner may take: the top of the start location, pushed down by the
        /// head box height when that location is a lifeline so the message cannot sit inside the
        /// head.
        /// </summary>
        private int GetMinY()
        {
            Location startLocation = GetStartLocation();
            int minY = startLocation.GetRectangle().Y;

            // For only offsetting for LifeLine
            if (GetStartLocation() is LocationLifeline)
            {
                minY += LocationLifeline.BOX_HEIGHT;
            }

            return minY;
        }

        /// <summary>
        /// Index 1 moves the top arm vertically, 2 moves the vertical segment sideways (both
        /// corners share X), and 3 moves the bottom arm. Any other index only applies the lifeline
        /// stretch below.
        /// </summary>
        public override void Drag(int index, Point point)
        {
            Point point1 = middlePoints[0].GetPoint();
            Point point2 = middlePoints[1].GetPoint();
            int x = point.X;
            int y = point.Y;
            // The clamp order matters: Y is first kept no higher than GetMinY, then no lower than
            // the destruction link's bottom, so the destruction limit wins if the two conflict.
            y = Math.Max(GetMinY(), y);
            LocationLifeline lifeline = (LocationLifeline)GetStartLocation();
            Link destructionLink = lifeline.GetDestructionLink();
            if (destructionLink != null)
            {
                int bottom = destructionLink.GetRectangle().Bottom;
                y = Math.Min(y, bottom);
            }

            // This function must be placed here, otherwise the drag is not smooth.
            if (y > GetStartLocation().GetRectangle().Bottom)
            {
                int x1 = GetStartLocation().GetRectangle().X;
                int y1 = GetStartLocation().GetRectangle().Y;
                int width = GetStartLocation().GetRectangle().Width;
                int height = GetStartLocation().GetRectangle().Height;
                // The new height puts the lifeline bottom TOP_BOTTOM_MARGIN below the clamped Y;
                // for example, top 50 and y 400 give height 350 plus the margin. This stretch uses
                // the clamped y whatever the index.
                GetStartLocation().SetRectangle(new Rectangle(x1, y1, 
                                   width, y - y1 + LocationLifeline.TOP_BOTTOM_MARGIN));
            }

            switch (index)
            {
                case 1:
                    middlePoints[0].SetPoint(new Point(point1.X, y));
                    break;
                case 2:
                    middlePoints[0].SetPoint(new Point(x, point1.Y));
                    middlePoints[1].SetPoint(new Point(x, point2.Y));
                    break;
                case 3:
                    middlePoints[1].SetPoint(new Point(point2.X, y));
                    break;
            }
        }

        public override int GetHitIndex(Point point)
        {
            return GetHitLineNo(point);
        }

        /// <summary>
        /// Used while drawing. The pointer's side of the center line decides whether the C opens
        /// right or left, and the corners are reset defaultHeight apart at the pointer's clamped Y.
        /// With center 140 and pointer (100,250) and no clamp, the corners become (90,250) and
        /// (90,280) and the end (140,280).
        /// </summary>
        public override void SetEndPoint(Point endPoint)
        {
            Point tmpPoint1 = middlePoints[0].GetPoint();
            Point tmpPoint2 = middlePoints[1].GetPoint();

            int centerXOfStartLocation = GetStartLocation().GetRectangle().X
                                        + GetStartLocation().GetRectangle().Width / 2;
            int tmpX = 0;
            if (endPoint.X < centerXOfStartLocation)
            {
                tmpX = centerXOfStartLocation - defaultWidth;
            }
            else
            {
                tmpX = centerXOfStartLocation + defaultWidth;
            }

            int tmpY = Math.Max(GetMinY(), endPoint.Y);
            LocationLifeline lifeline = (LocationLifeline)GetStartLocation();
            Link destructionLink = lifeline.GetDestructionLink();
            if (destructionLink != null)
            {
                // With a destruction link, the top is held up by the message's current height, so
                // the bottom arm cannot pass the destruction link's bottom.
                int messageHeight = tmpPoint2.Y - tmpPoint1.Y;
                tmpY = Math.Min(tmpY, destructionLink.GetRectangle().Bottom - messageHeight);
            }

            middlePoints[0].SetPoint(new Point(tmpX, tmpY));
            middlePoints[1].SetPoint(new Point(tmpX, tmpY + defaultHeight));
            this.endPoint = new Point(centerXOfStartLocation, tmpY + defaultHeight);
        }

        /// <summary>
        /// Link上にある2つの点の内。Yが小さい方のY座標を返す
        /// </summary>
        /// <returns>Link上にある2つの点の内。Yが小さい方のY座標</returns>
        public int GetTopY()
        {
            int tmp1, tmp2;
            Point point1 = middlePoints[0].GetPoint();
            tmp1 = point1.Y;
            tmp2 = middlePoints[1].GetPoint().Y;
            if (tmp1 < tmp2)
            {
                return tmp1;
            }
            else
            {
                return tmp2;
            }
        }

        /// <summary>
        /// Link上にある2つの点の内。Yが大きい方のY座標を返す
        /// </summary>
        /// <returns>Link上にある2つの点の内。Yが大きい方のY座標</returns>
        public int GetBottomY()
        {
            int tmp1, tmp2;
            Point point1 = middlePoints[0].GetPoint();
            tmp1 = point1.Y;
            tmp2 = middlePoints[1].GetPoint().Y;
            if (tmp1 > tmp2)
            {
                return tmp1;
            }
            else
            {
                return tmp2;
            }
        }

        /// <summary>
        /// Rounds to the nearest multiple of guidelineUnit, with an exact half rounding down: with
        /// unit 10, 37 becomes 40 and 35 becomes 30. Integer division truncates toward zero, so
        /// negative values round toward zero, and a unit of 0 throws DivideByZeroException.
        /// </summary>
        private int GetSnappedValue(int value, int guidelineUnit)
        {
            int tmp = value / guidelineUnit * guidelineUnit;
            int plus = value % guidelineUnit > guidelineUnit / 2 ? guidelineUnit : 0;
            tmp += plus;
            return tmp;
        }

        /// <summary>
        /// After both corners are snapped, the end point takes the second corner's Y but keeps its
        /// X on the center line.
        /// </summary>
        public override void AlignGuidelineEndPoint(int unit)
        {
            Point point1 = middlePoints[0].GetPoint();
            Point point2 = middlePoints[1].GetPoint();
            middlePoints[0].SetPoint(Util.GetSnappedPoint(point1, unit));
            middlePoints[1].SetPoint(Util.GetSnappedPoint(point2, unit));
            endPoint = new Point(endPoint.X, middlePoints[1].GetPoint().Y);
        }

        /// <summary>
        /// After mapping through GetScaledLinkPointIndex, 0 snaps the top arm's Y, 1 snaps the
        /// shared X of the vertical segment, and 2 snaps the bottom arm's Y. Any other value
        /// changes nothing.
        /// </summary>
        public override void AlignGuideline(int index, int guidelineUnit)
        {
            int tmpIndex = GetScaledLinkPointIndex(index);
            Point point1 = middlePoints[0].GetPoint();
            Point point2 = middlePoints[1].GetPoint();
            int tmpGetY = 0;
            int tmpX = 0;

            switch (tmpIndex)
            {
                case 0:
                    tmpGetY = GetSnappedValue(point1.Y, guidelineUnit);
                    middlePoints[0].SetPoint(new Point(point1.X, tmpGetY));
                    break;
                case 1:
                    // The first corner's X is snapped and given to both corners, so the vertical
                    // segment stays vertical.
                    tmpX = GetSnappedValue(point1.X, guidelineUnit);
                    middlePoints[0].SetPoint(new Point(tmpX, point1.Y));
                    middlePoints[1].SetPoint(new Point(tmpX, point2.Y));
                    break;
                case 2:
                    tmpGetY = GetSnappedValue(point2.Y, guidelineUnit);
                    middlePoints[1].SetPoint(new Point(point2.X, tmpGetY));
                    break;
            }
        }

        /// <summary>
        /// Puts the upper corner at y and shifts the other corner by the same amount, keeping the
        /// gap: corners at Y 200 and 230 moved to 300 become 300 and 330. X values are unchanged.
        /// </summary>
        public void MoveToY(int y)
        {
            Point origin = middlePoints[0].GetPoint();
            Point target = middlePoints[1].GetPoint();

            if (origin.Y < target.Y)
            {
                int defferenceOfHeight = target.Y - origin.Y;
                middlePoints[0].SetPoint(new Point(origin.X, y));
                middlePoints[1].SetPoint(new Point(target.X, y + defferenceOfHeight));
            }
            else
            {
                int defferenceOfHeight = origin.Y - target.Y;
                middlePoints[1].SetPoint(new Point(target.X, y));
                middlePoints[0].SetPoint(new Point(origin.X, y + defferenceOfHeight));
            }
        }
        
		// Constants
		static private int defaultWidth = 50;
        /// <summary>
        /// defaultWidth is the corners' horizontal offset from the start center, and defaultHeight
        /// is the gap between the two arms of a newly placed C.
        /// </summary>
        static private int defaultHeight = 30;
	}
}
