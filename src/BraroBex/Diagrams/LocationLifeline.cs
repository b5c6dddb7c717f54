/*
 * Models a sequence-diagram lifeline: a heading box over a vertical column whose top starts at a
 * fixed Y. It records its creation, destruction and middle links only as IDs and resolves them
 * through the diagram on each use, so a link removed from the diagram resolves to nothing.
 * Attaching a creation link moves the top to that link and pushes every other link below it.
 * Attaching a destruction link pushes that link below all others and then ends the column at it.
 * Hit testing counts only the heading and a thin strip along the centre line.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using BraroBex.BraroBex.Diagrams.TextSetters;
using BraroBex.BraroBex.Relationships;
using BraroBex.BraroBex.Tools;

namespace BraroBex.BraroBex.Diagrams
{
	[Serializable]
	public class LocationLifeline : Location
	{
		private string text;

		/// <summary>
		/// Height of the heading box. Links are compared against its midpoint and its bottom.
		/// </summary>
		public static readonly int BOX_HEIGHT = 40;
		public static readonly int TOP_BOTTOM_MARGIN = 20;
		/// <summary>
		/// Top of the lifeline whenever no creation link is attached. Both the constructor and
		/// RemoveLink use it.
		/// </summary>
		public static readonly int FIXED_Y = 40;
		public static readonly int WIDTH = 100;
		public static readonly int HEIGHT = 400;

		/// <summary>
		/// ID of the creation link, and 0 when none is set. RemoveLink and SetDestructionLink(null)
		/// reset their IDs to 0.
		/// </summary>
		private uint creationLinkID;
		private uint destructionLinkID;
		private readonly System.Collections.Generic.List<UInt32> middleLinkIDs;

		/// <summary>
		/// The Y in point is ignored: the top is always FIXED_Y. The minimum rectangle keeps the
		/// full width but only half the height, 200.
		/// </summary>
		public LocationLifeline(Point point, uint id, Diagram diagram)
			: base(new Rectangle(point.X, LocationLifeline.FIXED_Y, LocationLifeline.WIDTH, LocationLifeline.HEIGHT),
				id, diagram)
		{
			SetText("Object");
			SetEditingText("Object");
			SetMinimumRectangle(new Rectangle(point.X, FIXED_Y, WIDTH, HEIGHT/2));
			middleLinkIDs = new System.Collections.Generic.List<UInt32>();
		}

		#region align lifeline with links

        /// <summary>
        /// Pushes every non-creation link down by the same amount so that none sits above the
        /// creation link's Y plus half a heading plus the margin. Example: creation link at Y 100
        /// gives a threshold of 140. A message at 120 gives an offset of 20 and a C-shape topping
        /// at 110 gives 30. All of them move down 30, which keeps their spacing. GetCreationLink
        /// must resolve here; AddLink checks this before calling.
        /// </summary>
        private void AlignLinksWithConstructionLink()
        {
            var creationLink = GetCreationLink();
            var needAlignment = false;

            var offset = 0;
            var thresholdLineY = creationLink.GetY() + LocationLifeline.BOX_HEIGHT / 2 +
                                LocationLifeline.TOP_BOTTOM_MARGIN;
            var linksY = GetLinkYOnlys();
            if (null != linksY)
            {
                foreach (var link in linksY)
                {
                    if (link != creationLink)
                    {
                        if (thresholdLineY > link.GetY())
                        {
                            needAlignment = true;
                            offset = Math.Max(thresholdLineY - link.GetY(), offset);
                        }
                    }
                }
            }
            var linksC = GetLinkCShapes();
            if (null != linksC)
            {
                foreach (var link in linksC)
                {
                    if (link.GetTopY() < thresholdLineY)
                    {
                        needAlignment = true;
                        offset = Math.Max(thresholdLineY - link.GetTopY(), offset);
                    }
                }

                if (needAlignment)
                {
                    if (null != linksY)
                    {
                        foreach (var link in linksY)
                        {
                            if (link != creationLink)
                            {
                                var linkYAfterOffSet = link.GetY();
                                linkYAfterOffSet += offset;
                                link.SetY(linkYAfterOffSet);
                                // Lets the moved link stretch the locations at its ends if it now
                                // falls below them.
                                link.AjustStartEndLocationHeightIfNeed();
                            }
                        }
                    }
                    if (null != linksC)
                    {
                        foreach (var link in linksC)
                        {
                            var linkYAfterOffSet = link.GetTopY();
                            linkYAfterOffSet += offset;
                            link.MoveToY(linkYAfterOffSet);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when the stored ID is no longer in the diagram or names a link that is not
        /// a LinkYOnly.
        /// </summary>
        public LinkYOnly GetCreationLink ()
		{
			if (GetDiagram().ContainLink (creationLinkID)) {
				Link link = GetDiagram().GetLinkByID (creationLinkID);

				if (link != null && link is LinkYOnly) {
					return (LinkYOnly)link;
				}
			}
			return null;
		}

		public LinkYOnly GetDestructionLink ()
		{
			if (GetDiagram().ContainLink (destructionLinkID)) {
				Link link = GetDiagram().GetLinkByID (destructionLinkID);

				if (link != null && link is LinkYOnly) {
					return (LinkYOnly)link;
				}
			}
			return null;
		}

		/// <summary>
		/// Centres the heading box on the link's Y and keeps the bottom edge where it was. Example:
		/// link at 200 gives top 180. From top 40 and height 400 the offset is 140, so the height
		/// becomes 260 and the bottom stays at 440. Without a destruction link the height is
		/// floored at the minimum height, so the bottom may move down instead.
		/// </summary>
		public void AlignPositionWithCreationLink (LinkYOnly linkYOnly)
		{
			// Lifeline top align with link
			var lifelineTopY = linkYOnly.GetY() - LocationLifeline.BOX_HEIGHT/2;
			var lifelineHeight = rectangle.Height;
			var offset = lifelineTopY - rectangle.Y;
			rectangle.Y = lifelineTopY;
			int newHeight = 0;
			if (null == GetDestructionLink())
			{
				newHeight = Math.Max(lifelineHeight - offset, minimumRectangle.Height);
			}
			else
			{
				newHeight = lifelineHeight - offset;
			}
			rectangle.Height = newHeight;
		}

		/// <summary>
		/// Ends the column at the destruction link's Y. A link at or above the top leaves the
		/// height unchanged.
		/// </summary>
		public void AlignPositionWithDestructionLink (LinkYOnly linkYOnly)
		{
			var Y = linkYOnly.GetY() - GetRectangle().Y;
			if (Y > 0) 
			{
                rectangle.Height = Y;
            }
		}

        public void SetCreationLink ( LinkYOnly linkYOnly)
        {
            // The ID must be stored first, because AlignLinksWithConstructionLink looks the
            // creation link up by this ID.
            creationLinkID = linkYOnly.GetID();
            AlignPositionWithCreationLink(linkYOnly);
            AlignLinksWithConstructionLink();
        }

        /// <summary>
        /// Finds the lowest allowed Y for the destruction link: the heading plus margin below the
        /// top, and 20 below every LinkYOnly and below the bottom of every C-shape touching this
        /// lifeline. The destruction link is only ever moved down. The destruction ID must already
        /// be set.
        /// </summary>
        private void AlignDestructionLinkWithLinks()
        {
            var lowestY = GetRectangle().Y + (LocationLifeline.BOX_HEIGHT + LocationLifeline.TOP_BOTTOM_MARGIN);

            var links = GetLinkYOnlys();
            foreach (var link in links)
            {
                lowestY = Math.Max(link.GetY() + LocationLifeline.TOP_BOTTOM_MARGIN, lowestY);
            }

            var linkCShapes = GetLinkCShapes();
            foreach (var link in linkCShapes)
            {
                lowestY = Math.Max(link.GetBottomY() + LocationLifeline.TOP_BOTTOM_MARGIN, lowestY);
            }

            var destLink = GetDestructionLink();
            if (destLink.GetY() < lowestY)
            {
                destLink.SetY(lowestY);
            }
        }

		/// <summary>
		/// The order matters: the destruction link is pushed down first, and then the height is
		/// fitted to its new Y. Passing null just clears the ID.
		/// </summary>
		public void SetDestructionLink (LinkYOnly linkYOnly)
		{
            if (linkYOnly != null)
            {
                destructionLinkID = linkYOnly.GetID();
                AlignDestructionLinkWithLinks();
                AlignPositionWithDestructionLink(linkYOnly);
            }
            else
            {
                destructionLinkID = 0;
            }
		}
		#endregion

		public void SetText(String text)
		{
			this.text = text;

		}

		public String GetText()
		{
			return text;
		}

		/// <summary>
		/// Moves only horizontally: Y stays tied to FIXED_Y or to the creation link. X is clamped
		/// at 0.
		/// </summary>
		public override void Drag(Point point)
		{
			rectangle.X = (point).X - (dragPoint).X;
			rectangle.X =   Math.Max(0, rectangle.X);
		}

		/// <summary>
		/// Snaps the left edge, centre or right edge to the guideline grid. Integer division first
		/// rounds down, and then GetNearestPointOffset adjusts the result. Example: Left 130 with
		/// guideline 20 floors to 120 before the offset. The vertical alignment argument is not
		/// used.
		/// </summary>
		public override void AlignGuideline(int guideline, Util.VerticalAlignment verticalAlignment, Util.HorizontalAlignment horizontalAlignment)
		{
			int x = 0;
			switch (horizontalAlignment)
			{
			case Util.HorizontalAlignment.Left:

				x = rectangle.Left / guideline * guideline;
				x = x + GetNearestPointOffset (rectangle.Left, guideline);
				break;

			case Util.HorizontalAlignment.Centre:

				x = (rectangle.X + rectangle.Width / 2) / guideline * guideline;
				x = x - rectangle.Width / 2;
				x = x + GetNearestPointOffset (rectangle.X + rectangle.Width / 2, guideline);
				break;

			case Util.HorizontalAlignment.Right:

				x = (rectangle.Right) / guideline * guideline;
				x -= rectangle.Width;
				x = x + GetNearestPointOffset (rectangle.Right, guideline);

				break;
			}

			rectangle.X = Math.Max (0, x);
		}

		public override string GetTypeName()
		{
			return("Lifeline");
		}

		public override bool IsEditable()
		{
			return(true);
		}

		/// <summary>
		/// Collects the lowest Y among the creation, destruction and middle links still in the
		/// diagram. If that is below the bottom of the minimum rectangle, the minimum height is
		/// raised to reach it, so a resize cannot lift the bottom above a link. Example: minimum Y
		/// 40 and height 200 with a link at 300 gives a minimum height of 260. The raised minimum
		/// is kept afterwards.
		/// </summary>
		public override void MoveHandleTo(Point point, int handleNumber, System.Drawing.Size minSize)
		{
			int moveBase = 0;
			LinkYOnly creationLink;
            LinkYOnly destructionLink;
			if (GetDiagram().ContainLink(creationLinkID))
			{
				creationLink = (LinkYOnly)GetDiagram().GetLinkByID(creationLinkID);
                moveBase = Math.Max(creationLink.GetY(), moveBase);

			}
			if (GetDiagram().ContainLink(destructionLinkID))
			{
                destructionLink = (LinkYOnly)GetDiagram().GetLinkByID(destructionLinkID);
			    moveBase = Math.Max(destructionLink.GetY(), moveBase);
			}
			foreach (var linkID in middleLinkIDs)
			{
                if (GetDiagram().ContainLink(linkID))
                {
                    var link = (LinkYOnly) GetDiagram().GetLinkByID(linkID);
                    moveBase  =Math.Max(link.GetY(), moveBase);
                }
            }

            var rMinSize = GetMinRectangle ();
            int minX = rMinSize.X;
            int minY = rMinSize.Y;
            int minW = rMinSize.Width;
            int minH = rMinSize.Height;
            if (moveBase > minY + minH)
            {
                minH = moveBase - minY;
                SetMinimumRectangle(new Rectangle(minX, minY, minW, minH));
            }


            base.MoveHandleTo (point, handleNumber, GetMinRectangle ().Size);	

		}
        #region set and get link in lifeline

        /// <summary>
        /// A duplicate ID is ignored. Links are realigned only when a creation link resolves.
        /// </summary>
        public void AddLink (LinkYOnly linkYOnly)
		{
			if (!middleLinkIDs.Contains(linkYOnly.GetID()))
			{
				middleLinkIDs.Add (linkYOnly.GetID());

			    if (GetCreationLink() != null)
			    {
			        AlignLinksWithConstructionLink();
                }
			}
		}

		public void RemoveLink (LinkYOnly linkYOnly)
		{
			// Walks backwards so that RemoveAt does not shift entries that have not been checked
			// yet. Every matching entry is removed.
			for (int i = middleLinkIDs.Count - 1; i >= 0; i--)
				if (linkYOnly.GetID () == middleLinkIDs [i])
					middleLinkIDs.RemoveAt (i);

			if (linkYOnly.GetID () == creationLinkID)
			{
				creationLinkID = 0; 
				// Losing the creation link returns the top to FIXED_Y and leaves the height as it
				// was.
				rectangle.Y = LocationLifeline.FIXED_Y;
			}
				
			if (linkYOnly.GetID()== destructionLinkID)
			{
				destructionLinkID = 0;
				// Losing the destruction link stretches the bottom down to the diagram's lowest
				// bottom edge.
				rectangle.Height = GetDiagram().GetMaxBottom() - rectangle.Y;
			}
		}
        #endregion

        /// <summary>
        /// Takes X and width from the argument but keeps the current top, adjusting the height so
        /// the argument's bottom edge is kept. Example: current Y 40 with an argument of Y 20 and
        /// height 400 gives startY 20 and height 380, ending at 420. Width and height are floored
        /// at the minimum rectangle.
        /// </summary>
        public override void SetRectangle(Rectangle rectangle)
        {
            this.rectangle.X = rectangle.X;
            int startY = GetRectangle().Y - rectangle.Y;
            this.rectangle.Width = Math.Max(minimumRectangle.Width, rectangle.Width);
            this.rectangle.Height = Math.Max(minimumRectangle.Height, rectangle.Height - startY);
        }

		public Rectangle GetHeadingRectangle()
		{
			var x = GetRectangle().X;
			var y = GetRectangle().Y;
			var w = GetRectangle().Width;

			return new Rectangle(x,y,w,LocationLifeline.BOX_HEIGHT);
		}

		/// <summary>
		/// Matches only the heading or a 6-pixel strip centred on the lifeline's vertical line, so
		/// a selection box over the blank side area misses it.
		/// </summary>
		public override bool IntersectsWith(Rectangle rectangle)
		{
			var x	= GetRectangle().X;
			var y	= GetRectangle().Y;
			var w	= GetRectangle().Width;
			var h	= GetRectangle().Height;

			var p0	= new Point(x + w/2, y);
			var p1	= new Point(x + w/2, y + h);
			Rectangle selectRect = new Rectangle (p0.X - 3, y, 6, h);
			if (selectRect.IntersectsWith (rectangle))
			{
				return(true);
			}
			if (GetHeadingRectangle().IntersectsWith(rectangle))
			{
				return(true);
			}

			return(false);
		}

		public override bool ClickTest(Point point)
		{
			var x   = GetRectangle().X;
			var y   = GetRectangle().Y;
			var w   = GetRectangle().Width;
			var h	= GetRectangle().Height;

			var p0    = new Point(x + w/2, y);
			var p1    = new Point(x + w/2, y + h);
			Rectangle selectRect = new Rectangle (p0.X - 3, y, 6, h);
			if (selectRect.Contains (point))
				return true;

			if (GetHeadingRectangle().Contains(point))
			{
				return(true);
			}

			return(false);
		}

		/// <summary>
		/// Always returns three points. Below the heading, all three are the same point on the
		/// centre line. At heading level they are the left edge, the centre and the right edge.
		/// </summary>
		public override System.Collections.Generic.List <Point> GetIntersactionPointAtY (int y)
		{

			var points = new System.Collections.Generic.List <Point>();
			if (y > GetRectangle().Y + LocationLifeline.BOX_HEIGHT) {
				points.Add (new Point (GetRectangle ().X + GetRectangle ().Width/2, y));

				points.Add (new Point (GetRectangle ().X + GetRectangle ().Width/2, y));

				points.Add (new Point (GetRectangle ().X + GetRectangle ().Width/2, y));

			} else {
				points.Add (new Point (GetRectangle ().X , y)); 
				points.Add (new Point (GetRectangle ().X + GetRectangle ().Width/2, y));
				points.Add (new Point (GetRectangle ().X + GetRectangle ().Width, y));

			}

			return points;
		}

		/// <summary>
		/// Picks the links whose relationship is an ObjectCreationMessage starting at this
		/// lifeline, cast to LinkYOnly.
		/// </summary>
		public System.Collections.Generic.List <LinkYOnly> GetContainedCreationLinks ()
		{
			System.Collections.Generic.List <Link> lks = GetDiagram().GetLinks ();
			System.Collections.Generic.List <LinkYOnly> cs = new System.Collections.Generic.List <LinkYOnly>();
			foreach (Link link in lks) {
				if (link.GetRelationship () is ObjectCreationMessage && link.GetStartLocation () == this) {
					cs.Add ((LinkYOnly)link);
				}
			}

			return cs;
		}

        /// <summary>
        /// Scans every link in the diagram on each call. It never returns null: with no matches the
        /// list is empty.
        /// </summary>
        public System.Collections.Generic.List<LinkCShape> GetLinkCShapes()
        {
            System.Collections.Generic.List<Link> lks = GetDiagram().GetLinks();
            System.Collections.Generic.List<LinkCShape> cs = new System.Collections.Generic.List<LinkCShape>();
            foreach (var link in lks)
            {
                if (link is LinkCShape && ((link.GetStartLocation() == this) || (link.GetEndLocation() == this)))
                {
                    cs.Add((LinkCShape)link);
                }
            }
            return cs;
        }

        public System.Collections.Generic.List<LinkYOnly> GetLinkYOnlys()
		{
			System.Collections.Generic.List <Link> lks = GetDiagram().GetLinks ();
			System.Collections.Generic.List <LinkYOnly> cs = new System.Collections.Generic.List <LinkYOnly>();
			foreach (var link in lks) {
				if (link is LinkYOnly && ((link.GetStartLocation () == this) || (link.GetEndLocation () == this)))
                {
						cs.Add ((LinkYOnly)link);
				}
			}
			return cs;
		}

		/// <summary>
		/// Follows creation links upward one parent at a time and recurses. It requires each
		/// creation link to start at a LocationLifeline.
		/// </summary>
		public bool HasAncestor(LocationLifeline ancestorLifeline)
		{
			if (GetCreationLink () != null) {
				LocationLifeline parentLifelines = (LocationLifeline)GetCreationLink ().GetStartLocation ();
				if (parentLifelines == ancestorLifeline)
					return true;
				if (parentLifelines.HasAncestor (ancestorLifeline))
					return true;

			}
			return false;
		}

		[Browsable(true)]
		[System.ComponentModel.Category("Core")]
		[Description("Name of object instance e.g instance or instance:class")]
		public string Name 
		{ 
			get {  return text; } 
			set 
			{ 
				text = value;
			} 
		}
	}
}
