/*
 * Models a timing-diagram link as a polyline of horizontal and vertical segments, stored in the
 * inherited middlePoints list. The constructor lays a horizontal two-point line across the start
 * location. AddPoint inserts points in pairs, and RemovePointAt calls the base removal twice. Drag
 * and its end-point helpers move points while re-levelling the neighbours, so the touched segments
 * stay horizontal or vertical. Hit tests walk consecutive point pairs as segments and report
 * 1-based segment numbers. EndDrag closes a drag by merging runs of points at one Y, and
 * AlignGuideline applies the same segment rules when snapping to a grid, with one grid unit in
 * place of 5 pixels as the minimum gap.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using BraroBex.Extenral.DrawingLibrary;
using BraroBex.BraroBex;
using BraroBex.BraroBex.Relationships;

namespace BraroBex.BraroBex.Diagrams
{
    /// <summary>
    /// Marked serializable, so the y field is saved along with the fields of Link.
    /// </summary>
    [Serializable]
    public class LinkTime : Link
    {
	    /// <summary>
	    /// Distance from the left edge of the start rectangle to the first point that the
	    /// constructor places.
	    /// </summary>
	    private static readonly int BEGIN_OFFSET = 120;
    	/// <summary>
    	/// Distance from the right edge of the start rectangle to the second point that the
    	/// constructor places.
    	/// </summary>
    	private static readonly int END_OFFSET = 20;
        /// <summary>
        /// Written by SetPointY(Point) and SetY and read by GetY; none of the point geometry in
        /// this class reads it.
        /// </summary>
        protected int y; 
	    /// <summary>
	    /// Builds a horizontal two-point line at the vertical centre of the start rectangle.
	    /// Example: a rectangle at X=100, Y=50, width 400, height 60 gives (220, 80) and (480, 80).
	    /// If the rectangle is narrower than 140 pixels, the first point lands right of the second.
	    /// middlePoints gets a new list here, replacing whatever the base constructor left in it.
	    /// </summary>
	    public LinkTime(Diagram diagram,Location startLocation, Relationship relationship)
            :
            base(diagram,startLocation,relationship)
	    {
            type = Link.Type.LinkTime;

            int aY = (GetStartLocation().GetRectangle().Y + (GetStartLocation().GetRectangle().Height / 2));
            int aX = GetStartLocation().GetRectangle().X + BEGIN_OFFSET;
            int bX = GetStartLocation().GetRectangle().X + (GetStartLocation().GetRectangle().Width) - END_OFFSET;

            middlePoints = new List<LinkPoint>();
            middlePoints.Add(new LinkPoint(new Point(aX, aY),LinkPoint.State.None));
            middlePoints.Add(new LinkPoint(new Point(bX, aY),LinkPoint.State.None));
        }

        /// <summary>
        /// Keeps only the Y of the given point; X is ignored. The private SetPointY(int, int)
        /// overload below moves a stored point instead.
        /// </summary>
        public virtual void SetPointY(Point point)
        {
            y = point.Y;
        }

        /// <summary>
        /// Returns a new list holding the current points in order, so callers can add to it or
        /// remove from it without changing this link's point count.
        /// </summary>
        public override List<LinkPoint> GetLinkPoints()
        {
            List<LinkPoint> points = new List<LinkPoint>();
            foreach (LinkPoint linkPoint in middlePoints)
            {
                points.Add(linkPoint);
            }

            return points;
        }

        // drag and drop

        public override void BeginDrag(int index, Point point)
        {
            // An index outside middlePoints is ignored rather than thrown on.
            if (index >= 0 && index < middlePoints.Count)
            {
                (middlePoints[index]).BeginDrag(point);
            }
        }

        /// <summary>
        /// Removes each interior point whose previous and next neighbours share its Y, since it
        /// sits inside one horizontal run. Only Y is compared, and the first and last points are
        /// never removed. Marks are taken on the original positions: Ys 80, 80, 80, 120 mark index
        /// 1 only, while 80, 80, 80, 80 mark indices 1 and 2 and leave two points.
        /// </summary>
        private void RemoveDuplicatePoints()
        {
            List<int> duplicates = new List<int>();
            for(int i=1;i<middlePoints.Count-1;i++)
            {
                Point p1 = middlePoints[i-1].GetPoint();
                Point p2 = middlePoints[i].GetPoint();
                Point p3 = middlePoints[i+1].GetPoint();
                if(p2.Y==p1.Y && p2.Y==p3.Y)
                {
                    duplicates.Add(i);
                }
            }
            // Removes from the highest index down, so taking out one marked point does not shift
            // the indices of marked points still waiting.
            for(int i=middlePoints.Count-2;i>0;i--)
            {
                if(duplicates.Contains(i))
                {
                    middlePoints.RemoveAt(i);
                }
            }


        }


        /// <summary>
        /// Ends the point's drag only for a valid index, but always runs the duplicate cleanup, so
        /// the point count can shrink here. Indices taken before this call may no longer match
        /// afterwards.
        /// </summary>
        public override void EndDrag(int index)
        {
            if (index >= 0 && index < middlePoints.Count)
            {
                middlePoints[index].EndDrag();
            }
            RemoveDuplicatePoints();
        }
        /// <summary>
        /// New points start in LinkPoint.State.None, the same state the constructor uses.
        /// </summary>
        private void InsertPoint(int index,Point point)
        {
                middlePoints.Insert(index, new LinkPoint(point,LinkPoint.State.None));

        }
        /// <summary>
        /// Replaces the stored point at index with one that keeps its X and takes the given y.
        /// </summary>
        private void SetPointY(int index, int y)
        {
            Point point = middlePoints[index].GetPoint();
            middlePoints[index].SetPoint(new Point(point.X, y));
        }

        /// <summary>
        /// Both calls use the same index. If the base removes one point per call, the following
        /// point shifts into that index after the first call, so two neighbours go, mirroring the
        /// pairs AddPoint inserts.
        /// </summary>
        public override void RemovePointAt(int index)
        {
            base.RemovePointAt(index);
            base.RemovePointAt(index);
        }

        /// <summary>
        /// Inserts two identical points at index and returns index + 1, the second copy. Given to
        /// Drag, that index has an equal-X predecessor, so Drag spreads the pair into a vertical
        /// riser and a horizontal step. A negative index inserts nothing but still returns index +
        /// 1, so -1 gives 0. An index above the point count throws from List.Insert.
        /// </summary>
        public override int AddPoint(Point point, int index)
        {
            if(index>=0)
            {
                InsertPoint(index, point);
                InsertPoint(index, point);
            }
            return index + 1;
        }

        // drag and drop
        public override int GetHitIndex(Point point)
        {
            // Segment lineNo joins points lineNo - 1 and lineNo. A vertical hit (equal X) returns
            // lineNo, the second point, which Drag moves through its equal-X branch. Other hits
            // fall back to the base class, and a miss returns -1.
            int lineNo = GetHitLineNo(point);

            if (lineNo >= 1)
            {
                List<LinkPoint> points = GetLinkPoints();
                int x1, x2;
                x1 = points[lineNo - 1].GetPoint().X;
                x2 = points[lineNo].GetPoint().X;
                if(Math.Abs(x2 - x1) == 0)
                {
                    return lineNo;
                }

                return base.GetHitIndex(point);
            }

            return -1;
        }

        /// <summary>
        /// Returns the 1-based number of the first segment crossing an 8 by 8 box around point, or
        /// -1. Where two segments touch the box, the lower number wins because the loop stops at
        /// the first hit. An empty Point from Utils.CalculateIntersection counts as no crossing.
        /// </summary>
        public override int GetHitLineNo(Point point)
        {
            // Hit test with left/right margin is 4 pixels
            Rectangle r = new Rectangle(point.X - 4, point.Y - 4, 8, 8);
            List<LinkPoint> points = GetLinkPoints();
            int lineNo = 0;
            for (int i = 0; i < points.Count - 1; i++)
            {
                if (!Utils.CalculateIntersection(new Line(points[i].GetPoint(), points[i + 1].GetPoint()), r).IsEmpty)
                {
                    lineNo = i + 1;
                    break;
                }
            }

            if (lineNo > 0)
            {
                return lineNo;
            }
            return -1;
        }

        // Hit with exact point.
        public int GetExactHitLineNo(Point point)
        {
            // Same search as GetHitLineNo with a 2 by 2 box, so the point must lie within about a
            // pixel of a segment.
            Rectangle r = new Rectangle(point.X - 1, point.Y - 1, 2, 2);
            List<LinkPoint> points = GetLinkPoints();
            int lineNo = 0;
            for (int i = 0; i < points.Count - 1; i++)
            {
                if (!Utils.CalculateIntersection(new Line(points[i].GetPoint(), points[i + 1].GetPoint()), r).IsEmpty)
                {
                    lineNo = i + 1;
                    break;
                }
            }

            if (lineNo > 0)
            {
                return lineNo;
            }
            return -1;
        }

        /// <summary>
        /// Moves the first point and keeps the first segment horizontal. X stays at least 5 pixels
        /// left of the second point, and the second point takes the new y but keeps its X. Example:
        /// with the second point at (480, 80), a drag to (500, 90) gives (475, 90) and (480, 90).
        /// </summary>
        private void DragFirstPoint(Point point)
        {
            if (middlePoints.Count < 2)
            {
                return;
            }

            Point secondPoint = middlePoints[1].GetPoint();

            int x = Math.Min(point.X, secondPoint.X - 5);
            int y = point.Y;

            // On a timing lifeline, both coordinates are clamped inside the start rectangle inset
            // by MARGIN. This clamp runs after the 5-pixel limit, so near the rectangle's edges it
            // can override that gap.
            if (GetStartLocation()!= null && GetStartLocation() is LocationTimingLifeline)
            {
                x = Math.Max(x, GetStartLocation().GetRectangle().X + LocationTimingLifeline.MARGIN);
                x = Math.Min(x, GetStartLocation().GetRectangle().Right - LocationTimingLifeline.MARGIN);

                y = Math.Max(y, GetStartLocation().GetRectangle().Y + LocationTimingLifeline.MARGIN);
                y = Math.Min(y, GetStartLocation().GetRectangle().Bottom - LocationTimingLifeline.MARGIN);
            }


            middlePoints[0].SetPoint(new Point(x, y));
            middlePoints[1].SetPoint(new Point(secondPoint.X, y));
        }

        /// <summary>
        /// Mirror of DragFirstPoint for the end. X stays at least 5 pixels right of the
        /// second-to-last point, which takes the new y so the last segment stays horizontal; the
        /// same lifeline clamp applies.
        /// </summary>
        private void DragLastPoint(Point point)
        {
            if (middlePoints.Count < 2)
            {
                return;
            }

            Point secondPoint = middlePoints[middlePoints.Count-2].GetPoint();

            int x = Math.Max(point.X, secondPoint.X + 5);
            int y = point.Y;

            if (GetStartLocation()!= null && GetStartLocation() is LocationTimingLifeline)
            {
                x = Math.Max(x, GetStartLocation().GetRectangle().X + LocationTimingLifeline.MARGIN);
                x = Math.Min(x, GetStartLocation().GetRectangle().Right - LocationTimingLifeline.MARGIN);

                y = Math.Max(y, GetStartLocation().GetRectangle().Y + LocationTimingLifeline.MARGIN);
                y = Math.Min(y, GetStartLocation().GetRectangle().Bottom - LocationTimingLifeline.MARGIN);
            }


            middlePoints[middlePoints.Count-1].SetPoint(new Point(x, y));
            middlePoints[middlePoints.Count-2].SetPoint(new Point(secondPoint.X, y));
        }

        /// <summary>
        /// Index 0 and the last index go to the end-point helpers, interior indices are handled
        /// below, and any other index is ignored. With a single point, index 0 is also the last
        /// index, and DragFirstPoint returns without change.
        /// </summary>
        public override void Drag(int index, Point point)
        {
            if (index == 0)
            {
                DragFirstPoint(point);
                return;
            }
            if (index == (middlePoints.Count - 1))
            {
                DragLastPoint(point);
                return;
            }
            if (index >= 1 && index < (middlePoints.Count - 1))
            {
                // Stays true when the previous point shares this point's X, that is, when the
                // segment into this point is vertical; it picks which neighbour moves along.
                bool isPrevHorizontal = true;
                Point p1 = (middlePoints[index - 1]).GetPoint();
                Point p2 = (middlePoints[index]).GetPoint();
                Point p3 = (middlePoints[index + 1]).GetPoint();
                if (p1.X != p2.X)
                {
                    isPrevHorizontal = false;
                }


                // Only y is clamped to the lifeline here; x is bounded by neighbouring points
                // instead.
                int y = point.Y;
                if (GetStartLocation() != null && GetStartLocation() is LocationTimingLifeline)
                {
                    y = Math.Max(y, GetStartLocation().GetRectangle().Y + LocationTimingLifeline.MARGIN);
                    y = Math.Min(y, GetStartLocation().GetRectangle().Bottom - LocationTimingLifeline.MARGIN);
                }
                // The vertical segment into index shifts to x. X stays at least 5 pixels left of
                // the next point and, when index - 2 exists, 5 pixels right of that point; the
                // latter wins on conflict. Example off a lifeline: points (220,80), (300,80),
                // (300,80), (480,80) with index 2 dragged to (350,120) become (220,80), (350,80),
                // (350,120), (480,120).
                if(isPrevHorizontal)
                {
                    int x = Math.Min(p3.X - 5, point.X);
                    if( (index-2) >= 0)
                    {
                        Point p4 = middlePoints[index - 2].GetPoint();
                        x = Math.Max(p4.X + 5, x);
                    }
                    middlePoints[index - 1].SetPoint(new Point(x, p1.Y));
                    middlePoints[index].SetPoint(new Point(x, y));
                    middlePoints[index + 1].SetPoint(new Point(p3.X, y));
                }
                else
                {
                    // Here the segment into index is horizontal. This point and the previous one
                    // take y. X stays at least 5 pixels right of the previous point and, when
                    // index + 2 exists, 5 pixels left of that point, which wins on conflict. The
                    // next point takes x so the outgoing segment stays vertical.
                    int x = Math.Max(p1.X + 5, point.X);
                    if ((index + 2) < middlePoints.Count) 
                    {
                        Point p4 = middlePoints[index + 2].GetPoint();
                        x = Math.Min(p4.X - 5, x);
                    }
                    middlePoints[index - 1].SetPoint(new Point(p1.X, y));
                    middlePoints[index].SetPoint(new Point(x, y));
                    middlePoints[index + 1].SetPoint(new Point(x, p3.Y));

                }
            }
        }

        /// <summary>
        /// Empty override: the end point passed in leaves the points unchanged, and only the drag
        /// and align methods reshape this link.
        /// </summary>
        public override void SetEndPoint(Point endPoint)
        {
        }

        /// <summary>
        /// Returns the value last stored by SetY or SetPointY(Point).
        /// </summary>
        public int GetY()
        {
            return y;
        }

        public void SetY(int y)
        {
            this.y = y;
        }

        /// <summary>
        /// Snaps the first point to the nearest multiple of guidelineUnit on both axes and caps its
        /// X one unit left of the second point's snapped X. The second point then takes the new Y,
        /// and its own X is left unsnapped. Example with unit 10: (47, 83) and (482, 80) give a cap
        /// of 470, so the points become (50, 80) and (482, 80).
        /// </summary>
        private void AlignGuidelineToFirstPoint(int guidelineUnit)
        {
            if (middlePoints.Count < 2)
                return;

            int x1, y1, newX1, newY1;

            Point point = middlePoints[0].GetPoint();
            x1 = point.X;
            y1 = middlePoints[0].GetPoint().Y;

            newX1 = (x1 / guidelineUnit) * guidelineUnit;
            newY1 = (y1 / guidelineUnit) * guidelineUnit;
            newX1 = newX1 + GetNearestPointOffset(x1, guidelineUnit);
            newY1 = newY1 + GetNearestPointOffset(y1, guidelineUnit);

            Point next = middlePoints[1].GetPoint();
            int secondPoint = (next.X/guidelineUnit) *guidelineUnit;
            secondPoint += GetNearestPointOffset(next.X,guidelineUnit);
            secondPoint-=guidelineUnit;

            newX1 = Math.Min(secondPoint, newX1);
            middlePoints[0].SetPoint(new Point(newX1, newY1));
            middlePoints[1].SetPoint(new Point(next.X, newY1));
        }

        /// <summary>
        /// Mirror for the last point: the snapped X is floored one unit right of the second-to-last
        /// point's snapped X, and that point takes the new Y.
        /// </summary>
        private void AlignGuidelineToLastPoint(int guidelineUnit)
        {
            if (middlePoints.Count < 2)
                return;

            int x1, y1, newX1, newY1;

            Point point = middlePoints[middlePoints.Count-1].GetPoint();
            x1 = point.X;
            y1 = middlePoints[middlePoints.Count-1].GetPoint().Y;

            newX1 = (x1 / guidelineUnit) * guidelineUnit;
            newY1 = (y1 / guidelineUnit) * guidelineUnit;
            newX1 = newX1 + GetNearestPointOffset(x1, guidelineUnit);
            newY1 = newY1 + GetNearestPointOffset(y1, guidelineUnit);

            Point next = middlePoints[middlePoints.Count-2].GetPoint();
            int secondPoint = (next.X/guidelineUnit) *guidelineUnit;
            secondPoint += GetNearestPointOffset(next.X,guidelineUnit);
            secondPoint+=guidelineUnit;

            newX1 = Math.Max(secondPoint, newX1);
            middlePoints[middlePoints.Count-1].SetPoint(new Point(newX1, newY1));
            middlePoints[middlePoints.Count-2].SetPoint(new Point(next.X, newY1));
        }

        /// <summary>
        /// Snaps the point at index and re-levels its neighbours the way Drag does, with one grid
        /// unit as the gap. index must be in range, because the point is read before the range
        /// checks. The values snapped first are used only by the interior branches, since the
        /// end-point helpers recompute them.
        /// </summary>
        public override void AlignGuideline(int index, int guidelineUnit)
        {
            int x1, y1, newX1, newY1;

            Point point = middlePoints[index].GetPoint();
            x1 = point.X;
            y1 = middlePoints[index].GetPoint().Y;

            newX1 = (x1 / guidelineUnit) * guidelineUnit;
            newY1 = (y1 / guidelineUnit) * guidelineUnit;
            newX1 = newX1 + GetNearestPointOffset(x1, guidelineUnit);
            newY1 = newY1 + GetNearestPointOffset(y1, guidelineUnit);

            if (index == 0)
            {
                AlignGuidelineToFirstPoint(guidelineUnit);
                return;
            }
            else if (index == (middlePoints.Count - 1))
            {
                AlignGuidelineToLastPoint(guidelineUnit);
                return;
            }
            else if (index >= 1 && index < (middlePoints.Count - 1))
            {
                Point p1 = (middlePoints[index - 1]).GetPoint();
                Point p2 = (middlePoints[index]).GetPoint();
                Point p3 = (middlePoints[index + 1]).GetPoint();

                bool isPrevVertical = true;
                if(p1.X!=p2.X)
                {
                    isPrevVertical = false;
                }
                // The vertical segment into index moves to the snapped x. That x is capped one
                // unit left of the next point's snapped X and floored one unit right of the
                // snapped X at index - 2, with the floor winning. Both bounds apply only when
                // index - 2 exists, so at index 1 the snapped x is used as is.
                if(isPrevVertical)
                {
                    if( index - 2 >= 0)
                    {
                        int xx1 = (p3.X/guidelineUnit) * guidelineUnit;
                        xx1 = xx1 + GetNearestPointOffset(p3.X, guidelineUnit);
                        xx1-=guidelineUnit;
                        newX1 = Math.Min(xx1, newX1);
                        Point p = middlePoints[index - 2].GetPoint();
                        int xxx1 = (p.X/guidelineUnit) * guidelineUnit;
                        xxx1 = xxx1 + GetNearestPointOffset(p.X, guidelineUnit);
                        xxx1+=guidelineUnit;
                        newX1 = Math.Max(xxx1, newX1);
                    }

                    middlePoints[index - 1].SetPoint(new Point(newX1, p1.Y));
                    middlePoints[index].SetPoint(new Point(newX1, newY1));
                    middlePoints[index + 1].SetPoint(new Point(p3.X, newY1));
                }
                else
                {
                    // Here the segment into index is horizontal. The snapped x is floored one unit
                    // right of the previous point's snapped X and capped one unit left of the
                    // snapped X at index + 2, only when that point exists. The previous point and
                    // this one take the snapped y.
                    if ( (index+2)< middlePoints.Count)
                    {
                        int xx1 = (p1.X/guidelineUnit) * guidelineUnit;
                        xx1 = xx1 + GetNearestPointOffset(p1.X, guidelineUnit);
                        xx1+=guidelineUnit;
                        newX1 = Math.Max(xx1, newX1);
                        Point p = middlePoints[index + 2].GetPoint();
                        int xxx1 = (p.X/guidelineUnit) * guidelineUnit;
                        xxx1 = xxx1 + GetNearestPointOffset(p.X, guidelineUnit);
                        xxx1-=guidelineUnit;
                        newX1 = Math.Min(xxx1, newX1);
                    }
                    middlePoints[index - 1].SetPoint(new Point(p1.X, newY1));
                    middlePoints[index].SetPoint(new Point(newX1, newY1));
                    middlePoints[index + 1].SetPoint(new Point(newX1, p3.Y));

                }

            }
        }

        /// <summary>
        /// Callers floor a coordinate to a multiple by integer division, then add this offset,
        /// which is one unit when the remainder exceeds half a unit. With unit 10, 47 becomes 50
        /// but 45 becomes 40. Negative remainders never exceed half a unit, so -47 becomes -40. A
        /// unit of 0 throws DivideByZeroException.
        /// </summary>
        private int GetNearestPointOffset(int originalPoint, int guidelineUnit)
        {
            return (originalPoint % guidelineUnit > guidelineUnit / 2) ? guidelineUnit : 0;
        }

        /// <summary>
        /// Returns the point Utils.CalculateIntersection reports for the first segment crossing a 6
        /// by 6 box around point. When none crosses, it returns an empty Point (0, 0), which
        /// callers can test with IsEmpty.
        /// </summary>
        public override Point GetNearestPoint(Point point)
        {
            Rectangle r = new Rectangle(point.X - 3, point.Y - 3, 6, 6);
            List<LinkPoint> points = GetLinkPoints();

            for (int i = 0; i < points.Count - 1; i++)
            {
                Point tempPoint = Utils.CalculateIntersection(new Line(points[i].GetPoint(), points[i + 1].GetPoint()), r);

                if (!tempPoint.IsEmpty)
                {
                    return tempPoint;
                }
            }
            return new Point();
        }
    }
}
