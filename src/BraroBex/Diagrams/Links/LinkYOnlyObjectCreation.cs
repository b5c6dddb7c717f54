/*
 * Models a link that is placed only by its y value and joins one lifeline to a lifeline it
 * creates. Drag keeps y between two limits. The lower limit on y is just below the start
 * lifeline's header box. The upper limit comes from any destruction link on either lifeline and
 * from the other Y-only links on the target lifeline. After clamping, Drag asks the end lifeline
 * to line itself up with this link. SetPointY and SetEndPoint use a different clamp, based on the
 * start lifeline's own rectangle and its creation link. AjustStartEndLocationHeightIfNeed
 * registers this link as the end lifeline's creation link.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using BraroBex.BraroBex.Relationships;

namespace BraroBex.BraroBex.Diagrams.Links
{
    [Serializable]
    public class LinkYOnlyObjectCreation: LinkYOnly
    {
        /// <summary>
        /// Sets the type tag so the rest of the program can tell this link apart from a plain
        /// LinkYOnly.
        /// </summary>
        public LinkYOnlyObjectCreation(Diagram diagram,Location startLocation, Relationship relationship)
            : base(diagram,startLocation, relationship)
        {
            type = Type.LinkYOnlyObjectCreation;
        }

        public override void Drag(int index, Point point)
        {
            Location startLocation = GetStartLocation();
            Location endLocation = GetEndLocation();

            // Drag does nothing unless both ends exist and are lifelines, because the casts below
            // rely on that.
            if (startLocation == null || endLocation == null) return;
            if (!(startLocation is LocationLifeline) || !(endLocation is LocationLifeline)) return;
            
            // The link cannot rise above the start location's top plus BOX_HEIGHT plus
            // TOP_BOTTOM_MARGIN, so it never overlaps the header box.
            int minY = GetStartLocation().GetRectangle().Y + LocationLifeline.BOX_HEIGHT + LocationLifeline.TOP_BOTTOM_MARGIN;

            LocationLifeline fromLifeline = (LocationLifeline)startLocation;
            LocationLifeline toLifeline = (LocationLifeline)endLocation;

            // maxY starts at the dragged point and can only shrink through Math.Min, so each
            // constraint below can only lower it.
            int maxY = point.Y;

            // A destruction link on the source lifeline, other than this one, caps y at half a box
            // height plus the margin above that link.
            if (fromLifeline.GetDestructionLink() != null && fromLifeline.GetDestructionLink() != this)
            {
                maxY = Math.Min(maxY, fromLifeline.GetDestructionLink().GetY() - (LocationLifeline.BOX_HEIGHT / 2 + LocationLifeline.TOP_BOTTOM_MARGIN));

            }
            if (toLifeline.GetDestructionLink() != null && toLifeline.GetDestructionLink() != this)
            {
                maxY = Math.Min(maxY, toLifeline.GetDestructionLink().GetY() - (LocationLifeline.BOX_HEIGHT / 2 + LocationLifeline.TOP_BOTTOM_MARGIN)); ;
            }

            // Each other Y-only link on the target lifeline lowers maxY to sit the same gap above
            // it, so this link ends up above all of them. This link itself is skipped if it is in
            // the list.
            List<LinkYOnly> linkYOnlys = toLifeline.GetLinkYOnlys();

            foreach (LinkYOnly linkYOnly in linkYOnlys)
            {
                if (linkYOnly != this)
                {
                    if (maxY > linkYOnly.GetY() - (LocationLifeline.BOX_HEIGHT / 2 + LocationLifeline.TOP_BOTTOM_MARGIN))
                    {
                        maxY = linkYOnly.GetY() - (LocationLifeline.BOX_HEIGHT / 2 + LocationLifeline.TOP_BOTTOM_MARGIN);
                    }
                }
            }
            

            // The lower limit is checked first, so a point above minY snaps to minY even when maxY
            // is lower still. For example, with minY 100 and maxY 300, a point of 80 gives 100,
            // 200 stays 200, and 350 gives 300.
            if (point.Y < minY)
            {
                y = minY;
            }
            else
            {
                y = point.Y;
                if (y > maxY) y = maxY;
            }
            // The end lifeline must follow the new y, so it is realigned after every drag step.
            AdjustCreationLifelinePosition();
            
        }
        
        /// <summary>
        /// Passes this link to the end lifeline's AlignPositionWithCreationLink, but only when the
        /// end is a lifeline.
        /// </summary>
        private void AdjustCreationLifelinePosition()
        {
            int deltaY = y;

            Location endLocation = GetEndLocation();
            if (endLocation != null && endLocation is LocationLifeline)
            {
                ((LocationLifeline)endLocation).AlignPositionWithCreationLink(this);
            }
        }
        /// <summary>
        /// Clamps y against the start lifeline. The lower limit is just below its header box,
        /// raised to its creation link's y if it has one. The upper limit is the bottom of its
        /// rectangle. For example, with a lower limit of 100, a creation link at 150 and a bottom
        /// of 400, a y of 120 becomes 150. If the start location is not a lifeline, y stays 0 and x
        /// is passed through.
        /// </summary>
        private Point GetBoundedPoint(Point point)
        {
            int x = point.X;
            int y = 0;

            Location location = GetStartLocation();

            if (location != null && location is LocationLifeline)
            {
                LocationLifeline lifeline = (LocationLifeline)location;
                int minY;
                int maxY;

                Rectangle lifelineRectangle = lifeline.GetRectangle();

                minY = lifelineRectangle.Y + LocationLifeline.BOX_HEIGHT + LocationLifeline.TOP_BOTTOM_MARGIN;
                maxY = lifeline.GetRectangle().Bottom;

                if (lifeline.GetCreationLink() != null)
                {
                    minY = Math.Max(lifeline.GetCreationLink().GetY(), minY);
                }

                if (point.Y < minY)
                {
                    y = minY;
                }
                else
                {
                    y = point.Y;
                    if (y > maxY) y = maxY;
                }
            }

            // Both coordinates are floored at 0, so a negative x from the mouse becomes 0.
            x = Math.Max(0, x);
            y = Math.Max(0, y);
            Point boundedPoint = new Point(x, y);
            return boundedPoint;
        }
        /// <summary>
        /// Only y changes; the x of the bounded point is discarded.
        /// </summary>
        public override void SetPointY(Point point)
        {
            Point bounded = GetBoundedPoint(point);
            y = bounded.Y;
        }
        /// <summary>
        /// Stores the bounded point both as y and as the end point, so the two always agree.
        /// </summary>
        public override void SetEndPoint(Point endPoint)
        {
            Point boundedEndPoint = GetBoundedPoint(endPoint);
            y = boundedEndPoint.Y;
            this.endPoint = new Point(boundedEndPoint.X, boundedEndPoint.Y);
        }
        /// <summary>
        /// Both ends must be LocationLifeline instances. The casts throw for another type, and a
        /// null end fails when SetCreationLink is called.
        /// </summary>
        public override void AjustStartEndLocationHeightIfNeed()
        {
            LocationLifeline startLifeline = (LocationLifeline)GetStartLocation();
            LocationLifeline endLifeline = (LocationLifeline)GetEndLocation();
            endLifeline.SetCreationLink(this);
        }
    }
}
