/*
 * Link type whose points are kept in middlePoints. AddStartPoint resets the list to one point.
 * While exactly one point exists, GetLinkPoints also reports the live endPoint as a dragging
 * point. After AddEndPoint or AddPoint adds more points, the stored list is returned as it is.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using BraroBex.BraroBex.Relationships;

namespace BraroBex.BraroBex.Diagrams
{
    [Serializable]
    public class LinkNullLocation : Link
    {
        public LinkNullLocation(Diagram diagram, Location location, Relationship relationship) : base(diagram, location, relationship)
        {
            this.type = Link.Type.LinkNullLocation;
        }


        public override List<LinkPoint> GetLinkPoints()
        {
            List<LinkPoint> points = new List<LinkPoint>();

            // With one stored point a fresh list is built, and the live endPoint is added unless
            // it is Point.Empty. With zero or several points the internal list itself is returned.
            if(middlePoints.Count == 1)
            {
                points.Add(middlePoints[0]);

                if(endPoint != Point.Empty)
                {
                    points.Add(new LinkPoint(endPoint, LinkPoint.State.Dragging));
                }
            }
            else
            {
                return middlePoints;
            }

            return points;
        }


        public void AddStartPoint(Point point)
        {
            // Replaces any earlier points, so each call starts a new path from this point.
            middlePoints = new List<LinkPoint>();
            middlePoints.Add(new LinkPoint(point, LinkPoint.State.Selected));
        }

        public void AddEndPoint(Point point)
        {
            // Adds the end point only when the start point is the only one; otherwise the call is
            // ignored.
            if(middlePoints.Count == 1)
            {
                middlePoints.Add(new LinkPoint(point, LinkPoint.State.Selected));
            }
        }


        public override int AddPoint(Point point, int index)
        {
            middlePoints.Insert(index, new LinkPoint(point, LinkPoint.State.Selected));

            // Returns the position just after the inserted point.
            return index + 1;
        }

        public override int GetHitIndex(Point point)
        {
            int hitIndex = -1;
            // Hit box of 6 by 6 pixels: a click at (100,100) covers x and y from 97 to 102, with
            // the right and bottom edges excluded by Rectangle.Contains.
            Rectangle rectangle = new Rectangle(point.X - 3, point.Y - 3, 6, 6);
            List<LinkPoint> points = GetLinkPoints();

            for (int i = 0; i < points.Count; i++)
            {
                if (rectangle.Contains(points[i].GetPoint()))
                {
                    hitIndex = i;
                    break;
                }
            }

            // The result is one-based: a hit on the first point returns 1, and no hit returns -1.
            if (hitIndex != -1) return hitIndex + 1;

            return -1;
        }
    }
}
