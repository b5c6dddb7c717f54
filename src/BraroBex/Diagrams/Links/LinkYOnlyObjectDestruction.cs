/*
 * Keeps a horizontal destruction message between two lifelines inside a valid vertical band. Drag
 * builds a lower bound from three sources: the lifeline header, any other creation link on either
 * lifeline, and every other LinkYOnly on the end lifeline. It builds an upper bound from the
 * pointer and other destruction links, sets the inherited y, then asks the end lifeline to align
 * with this link. SetPointY and SetEndPoint clamp through GetBoundedPoint instead, which looks
 * only at the start lifeline's rectangle and creation link.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using BraroBex.BraroBex.Relationships;
using BraroBex.BraroBex.Commands;

namespace BraroBex.BraroBex.Diagrams.Links
{
    [Serializable()]
    public class LinkYOnlyObjectDestruction : LinkYOnly
    {
        public LinkYOnlyObjectDestruction(Diagram diagram, Location startLocation, Relationship relationship)
            : base(diagram, startLocation, relationship)
        {
            this.type = Type.LinkYOnlyObjectDestruction;
        }

        public override void Drag(int index, Point point)
        {
            Location startLocation = GetStartLocation();
            Location endLocation = GetEndLocation();

            // Both ends must be attached lifelines. Otherwise the drag is ignored and y keeps its
            // previous value.
            if (startLocation == null || endLocation == null)
            {
                return;
            }

            if (!(startLocation is LocationLifeline) || !(endLocation is LocationLifeline))
            {
                return;
            }

            // The lowest allowed Y starts just below the fixed header box plus one margin.
            int minimumY = LocationLifeline.FIXED_Y + LocationLifeline.BOX_HEIGHT + LocationLifeline.TOP_BOTTOM_MARGIN;

            LocationLifeline lifelineStart = (LocationLifeline)startLocation;
            LocationLifeline lifelineEnd = (LocationLifeline)endLocation;

           

            // Skipping this link keeps it from bounding itself. The bound is the creation link's Y
            // plus half the box height plus the margin; with a creation link at 200, a box height
            // of 40 and a margin of 10 it would be 230.
            if (lifelineStart.GetCreationLink() != null && lifelineStart.GetCreationLink() != this)
            {
                minimumY = Math.Max(minimumY, lifelineStart.GetCreationLink().GetY() + LocationLifeline.BOX_HEIGHT / 2
                    + LocationLifeline.TOP_BOTTOM_MARGIN);
            }

            if (lifelineEnd.GetCreationLink() != null && lifelineEnd.GetCreationLink() != this)
            {
                minimumY = Math.Max(minimumY, lifelineEnd.GetCreationLink().GetY() + LocationLifeline.BOX_HEIGHT / 2
                    + LocationLifeline.TOP_BOTTOM_MARGIN);
            }


            
            // Only the end lifeline's horizontal links are scanned. The destruction must sit at
            // least one margin below each of them.
            List<LinkYOnly> linkYOnlys = lifelineEnd.GetLinkYOnlys();
            foreach (LinkYOnly linkYOnly in linkYOnlys)
            {
                if (linkYOnly != this)
                {
                    if (minimumY < linkYOnly.GetY() + LocationLifeline.TOP_BOTTOM_MARGIN)
                    {
                        minimumY = linkYOnly.GetY() + LocationLifeline.TOP_BOTTOM_MARGIN;
                    }
                }
            }

            // The upper bound starts at the pointer, so it only tightens when another destruction
            // link lies above the pointer.
            int maximumY = point.Y;
            if (lifelineStart.GetDestructionLink() != null && lifelineStart.GetDestructionLink() != this)
            {
                maximumY = Math.Min(maximumY, lifelineStart.GetDestructionLink().GetY());
            }

            if (lifelineEnd.GetDestructionLink() != null && lifelineEnd.GetDestructionLink() != this)
            {
                maximumY = Math.Min(maximumY, lifelineEnd.GetDestructionLink().GetY());
            }

            // A pointer above minimumY snaps down to it; otherwise y follows the pointer but is
            // capped at maximumY. With minimumY 120, a pointer at 90 gives 120, and a pointer at
            // 300 with another destruction link at 250 gives 250.
            if (point.Y < minimumY)
            {
                y = minimumY;
            }
            else
            {
                y = point.Y;
                if (y > maximumY)
                {
                    y = maximumY;
                }
            }

            // Runs after y is final so the end lifeline aligns with the new height.
            AdjustDestructionLifelinePosition();
        }

        private void AdjustDestructionLifelinePosition()
        {
            Location endLocation = GetEndLocation();
            if (endLocation != null && endLocation is LocationLifeline)
            {
                LocationLifeline lifeline = (LocationLifeline)endLocation;
                lifeline.AlignPositionWithDestructionLink(this);
            }
        }

        /// <summary>
        /// Clamps against the start lifeline only. The top is whichever is larger: the rectangle's
        /// Y plus header and margin, or any creation link's Y, this one included. The bottom is the
        /// rectangle's bottom. Without a start lifeline y stays 0, and both coordinates are then
        /// floored at 0.
        /// </summary>
        private Point GetBoundedPoint(Point point)
        {
            int x = point.X;
            int y = 0;
            Location startLocation = GetStartLocation();
            if (startLocation != null && startLocation is LocationLifeline)
            {
                LocationLifeline lifeline = (LocationLifeline)startLocation;

                int topLimit;
                Rectangle rectStart = lifeline.GetRectangle();
                // Here the top uses the lifeline's actual rectangle Y, whereas Drag uses
                // LocationLifeline.FIXED_Y.
                topLimit = rectStart.Y+LocationLifeline.BOX_HEIGHT + LocationLifeline.TOP_BOTTOM_MARGIN;
                int bottomLimit = lifeline.GetRectangle().Bottom;

                if (lifeline.GetCreationLink() != null)
                {
                    topLimit = Math.Max(lifeline.GetCreationLink().GetY(), topLimit);
                }

                if (point.Y < topLimit)
                {
                    y = topLimit;
                }
                else
                {
                    y = point.Y;
                    if (y > bottomLimit)
                    {
                        y = bottomLimit;
                    }
                }
            }

            x = Math.Max(0, x);
            y = Math.Max(0, y);

            return new Point(x, y);

        }

        /// <summary>
        /// Only the link height changes; endPoint is left as it was.
        /// </summary>
        public override void SetPointY(Point point)
        {
            Point boundedPoint = GetBoundedPoint(point);
            this.y = boundedPoint.Y;
        }

        /// <summary>
        /// The clamped point becomes both the link height and the end point, so x is only floored
        /// at 0 while y is bounded.
        /// </summary>
        public override void SetEndPoint(Point endPoint)
        {
            Point boundedPoint = GetBoundedPoint(endPoint);
            this.y = boundedPoint.Y;
            this.endPoint = new Point(boundedPoint.X, boundedPoint.Y);
        }


    }
}
