/*
 * Keeps one movable point of a link together with its interaction state, and moves it by dragging.
 * BeginDrag records the offset between the cursor and the point. Drag reapplies that offset to
 * later cursor positions, so the point does not jump under the cursor. EndDrag returns the state
 * to None. Clone and Compare both cover all three fields: position, state and drag offset.
 */
using System;
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams
{
    [Serializable()]

    public class LinkPoint
    {
        /// <summary>
        /// The clone also gets the drag offset, so a copy made mid-drag keeps moving with the same
        /// offset.
        /// </summary>
        public LinkPoint Clone()
        {
            LinkPoint linkPoint = new LinkPoint(point, state);
            linkPoint.dragPoint = new Point(dragPoint.X, dragPoint.Y);
            return linkPoint;
        }

        public enum State
        {
            None,
            Editing,
            Selected,
            Dragging
        }
        Point point;
        State state;
        Point dragPoint;
        public LinkPoint(Point point, State state)
        {
            this.point = new Point(point.X, point.Y);
            this.state = state;
           
        }
        /// <summary>
        /// Point is a struct, so callers get a copy and changing it does not move this point.
        /// </summary>
        public Point GetPoint()
        {
            return point;
        }
        /// <summary>
        /// Example: with the point at (100,50), a press at (110,55) stores an offset of (10,5).
        /// </summary>
        public void BeginDrag(Point point)
        {
            state = State.Dragging;

            dragPoint.X = point.X - this.point.X;
            dragPoint.Y = point.Y - this.point.Y;
        }

        /// <summary>
        /// Relies on the offset from the last BeginDrag. With an offset of (10,5), a cursor at
        /// (130,75) puts the point at (120,70). Each coordinate is then held at 5 or more, so a
        /// cursor at (8,3) gives (5,5) rather than (-2,-2).
        /// </summary>
        public void Drag(Point point)
        {
            this.point.X = point.X - dragPoint.X;
            this.point.Y = point.Y - dragPoint.Y;
            this.point.X = Math.Max(5, this.point.X);
            this.point.Y = Math.Max(5, this.point.Y);
        }
        /// <summary>
        /// Goes to None rather than Selected, even if the point was selected before the drag began.
        /// </summary>
        public void EndDrag()
        {
            state = State.None;
        }

        public State GetState()
        {
            return state;
        }

        public void SetPoint(Point point)
        {
            this.point = new Point(point.X, point.Y);
        }

        public void Select()
        {
            state = State.Selected;
        }

        public void UnSelect()
        {
            state = State.None;
        }

        /// <summary>
        /// Compares field by field, so two distinct objects with equal position, state and offset
        /// count as equal.
        /// </summary>
        public bool Compare(LinkPoint linkPoint)
        {
            if (dragPoint == linkPoint.dragPoint &&
                point == linkPoint.point &&
                state == linkPoint.state)
            {
                return true;
            }
            return false;
        }
    }
}
