/*
 * Keeps a lost-message link on its lifeline: it starts at a lifeline and ends at a found/lost
 * location, and moves only vertically. Drag keeps the link's y below the lifeline's head box and
 * between any other creation and destruction links on that lifeline. SetPointY and SetEndPoint
 * both pass through GetBoundedPoint, which clamps y to the lifeline's own rectangle instead. Both
 * paths write the shared y field; SetEndPoint also stores the clamped end point.
 */
using System.Drawing;
using System;

namespace BraroBex.BraroBex.Diagrams.Links
{	
	[Serializable]
	public class LinkYOnlyLostMessage : LinkYOnly
	{
		public LinkYOnlyLostMessage(Diagram diagram, Location startLocation,
                Relationships.Relationship relationship) : 
				base(diagram, startLocation, relationship)
		{
			// Overrides the type tag set by the base constructor so this link is identified as a
			// lost message.
			type = Link.Type.LinkYOnlyLostMessage;		
		}

		//==========================================================
        /**
         * Drags this link to the given point, keeping it on the lifeline
         */
        public override void Drag(int index, Point point)
        {
            Location startLocation = GetStartLocation();
            Location endLocation = GetEndLocation();
            // Without both ends attached there is nothing to bound against, so the drag is ignored
            // and y keeps its value.
            if(startLocation == null ||  endLocation == null)
                return;

            // Only the lifeline-to-found/lost pairing is handled, because the cast below needs a
            // lifeline at the start.
            if(!(startLocation is LocationLifeline) 
                || !(endLocation is LocationFoundLost))
                return;

            LocationLifeline lifeline = (LocationLifeline) startLocation;

            // The lowest allowed y is just under the head box, e.g. rect Y 100, BOX_HEIGHT 30 and
            // margin 10 give 140.
            int minY = lifeline.GetRectangle().Y + LocationLifeline.BOX_HEIGHT
                    + LocationLifeline.TOP_BOTTOM_MARGIN;
            // This link is excluded so that it does not bound itself when it is also the creation
            // link.
            if(lifeline.GetCreationLink() != null 
                    && lifeline.GetCreationLink() != this)
                minY = System.Math.Max(minY, lifeline.GetCreationLink().GetY()
                        + LocationLifeline.TOP_BOTTOM_MARGIN);

           
            // The upper bound starts at the requested point, so with no destruction link y simply
            // follows the pointer.
            int maxY = point.Y;
            if(lifeline.GetDestructionLink() != null 
                    && lifeline.GetDestructionLink() != this)
               maxY = System.Math.Min(maxY, lifeline.GetDestructionLink().GetY() 
                        - LocationLifeline.TOP_BOTTOM_MARGIN);

            // The lower bound wins over the upper one, so a point above minY always snaps down to
            // minY.
            if(point.Y < minY)
                y = minY;
            else
            {
                y = point.Y;
                if(y > maxY)
                    y = maxY;
            }

        }

        //====================================================
        private Point GetBoundedPoint(Point point)
        {
            int x = point.X;
            // If the start is not a lifeline, y stays 0 and the point drops to the top edge.
            int y = 0;

            Location startLocation = GetStartLocation();
            if(startLocation != null && startLocation is LocationLifeline)
            {            
                LocationLifeline lifeline = (LocationLifeline) startLocation;
                int minY = lifeline.GetRectangle().Y + LocationLifeline.BOX_HEIGHT
                    + LocationLifeline.TOP_BOTTOM_MARGIN;
                // Unlike Drag, the bottom bound is the lifeline's own rectangle bottom, not a
                // destruction link.
                int maxY = lifeline.GetRectangle().Bottom
                    - LocationLifeline.TOP_BOTTOM_MARGIN;

                if(point.Y < minY)
                    y = minY;
                else
                {
                    y = point.Y;
                    if(y > maxY)
                        y = maxY;
                }
            }

            // Negative coordinates are cut to 0; x is not otherwise constrained.
            x = System.Math.Max(0, x);
            y = System.Math.Max(0, y);

            return new Point(x, y);
        }

        //==========================================================
        /**
         * Sets the y point for this link
         */
        public override void SetPointY(Point point)
        {
            Point p = GetBoundedPoint(point);
            y = p.Y;
        }

        //==========================================================
        /**
         * Sets the end point of this link
         */
        public override void SetEndPoint(Point endPoint)
        {
            Point p = GetBoundedPoint(endPoint);
            y = p.Y;
            this.endPoint = new Point(p.X, p.Y);
        }
	}
}
