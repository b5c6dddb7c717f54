/*
 * Message link between two sequence-diagram lifelines that stores only a vertical position, y.
 * Drag keeps y below the start lifeline's header box and below any other creation message on
 * either lifeline, and above any other destruction message on either lifeline. SetPointY and
 * SetEndPoint go through GetBoundedPoint instead, which looks only at the start location and
 * clamps to that lifeline's rectangle.
 */
using BraroBex.BraroBex.Relationships;
using System;
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams.Links {

    [Serializable]
    public class LinkYOnlyMessage : LinkYOnly {

        public LinkYOnlyMessage(Diagram diagram, Location startLocation, Relationship relationship) : base(diagram, startLocation, relationship) {
            this.type = Link.Type.LinkYOnlyMessage;
        }

        /// <summary>
        /// The index and point.X are ignored; only y can change. Nothing happens unless both ends
        /// exist and are lifelines.
        /// </summary>
        public override void Drag(int index, Point point) {
            Location startLocation = this.GetStartLocation();
            Location endLocation = this.GetEndLocation();

            if (startLocation == null || endLocation == null)
                return;

            if (!(startLocation is LocationLifeline) || !(endLocation is LocationLifeline))
                return;

            // Base lower bound: the top of the start lifeline plus its header box height plus the
            // margin.
            int min = this.GetStartLocation().GetRectangle().Y + LocationLifeline.BOX_HEIGHT + LocationLifeline.TOP_BOTTOM_MARGIN;
            LocationLifeline start = ((LocationLifeline)startLocation);
            LocationLifeline end = ((LocationLifeline)endLocation);

            // This link is excluded so that, when it is itself the creation message, it is not
            // bounded by its own position.
            if (start.GetCreationLink() != null && start.GetCreationLink() != this)
                min = Math.Max(min, start.GetCreationLink().GetY() + LocationLifeline.BOX_HEIGHT / 2 + LocationLifeline.TOP_BOTTOM_MARGIN);
            if (end.GetCreationLink() != null && end.GetCreationLink() != this)
                min = Math.Max(min, end.GetCreationLink().GetY() + LocationLifeline.BOX_HEIGHT / 2 + LocationLifeline.TOP_BOTTOM_MARGIN);
            
            // The upper bound starts at the requested Y, so it only moves up when a destruction
            // message sits higher.
            int max = point.Y;
            if (start.GetDestructionLink() != null && start.GetDestructionLink() != this)
                max = Math.Min(max, start.GetDestructionLink().GetY() - LocationLifeline.TOP_BOTTOM_MARGIN);
            if (end.GetDestructionLink() != null && end.GetDestructionLink() != this)
                max = Math.Min(max, end.GetDestructionLink().GetY() - LocationLifeline.TOP_BOTTOM_MARGIN);
            
            // Below min, y snaps to min. Otherwise y becomes the smaller of point.Y and the
            // destruction-message bounds.
            if (point.Y < min)
                y = min;
            else {
                y = point.Y;
                if (y > max) y = max;
            }            
        }

        /// <summary>
        /// Keeps x and clamps y between the lower edge of the start lifeline's header (or that
        /// lifeline's creation-message y, whichever is lower) and the bottom of its rectangle. If
        /// the start is not a lifeline, y stays 0.
        /// </summary>
        private Point GetBoundedPoint(Point point) {
            int x = point.X;
            int y = 0;
            Location startLocation = this.GetStartLocation();            

            // min y, max y
            if (startLocation != null && startLocation is LocationLifeline) {
                LocationLifeline startLifeline = ((LocationLifeline)startLocation);
                
                // min y, max y for start location
                int minStart = startLocation.GetRectangle().Y + LocationLifeline.BOX_HEIGHT + LocationLifeline.TOP_BOTTOM_MARGIN;
                int maxStart = startLocation.GetRectangle().Bottom;
                if (startLifeline.GetCreationLink() != null)
                    minStart = Math.Max(startLifeline.GetCreationLink().GetY(), minStart);
                
                if (point.Y < minStart)
                    y = minStart;
                else {
                    y = point.Y;
                    if (y > maxStart) y = maxStart;
                }                                               
            }
                                                
            // Both coordinates are clipped so they are never negative.
            x = Math.Max(0, x);
            y = Math.Max(0, y);
            return new Point(x, y);
        }

        public override void SetPointY(Point point) {
            Point boundedPt1 = this.GetBoundedPoint(point);
            y = boundedPt1.Y;            
        }

        /// <summary>
        /// The same bounded point sets both y and the stored end point.
        /// </summary>
        public override void SetEndPoint(Point endPoint) {
            Point boundedPt2 = this.GetBoundedPoint(endPoint);
            y = boundedPt2.Y;
            this.endPoint = new Point(boundedPt2.X, boundedPt2.Y);
        }        
    }
}
