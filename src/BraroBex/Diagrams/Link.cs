/*
 * Models a connector drawn in a diagram from a start location to either an end location or a free
 * end point, with movable bend points and up to three text labels. It stores only IDs for the
 * diagram, the locations and the relationship. These are resolved through the DiagramDatabase and
 * RelationshipDatabase singletons on each call. GetLinkPoints builds the polyline: the start
 * border intersection, then the middle points, then the end intersection or free end point. Hit
 * tests, label rectangles and the bounding box are all computed from that list. Public link-point
 * indices are one higher than middlePoints indices, because position 0 is the start point. Labels
 * are addressed as 0 (from), 1 (main) and 2 (to), and each has an editing copy that is re-cloned
 * after a label drag ends or its text is set.
 */
using System;
using System.Drawing;
using BraroBex.Extenral.DrawingLibrary;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using BraroBex.BraroBex.Relationships;

namespace BraroBex.BraroBex.Diagrams
{
    /// <summary>
    /// Clone copies the link with a BinaryFormatter round trip, which needs this attribute here and
    /// on every field's type.
    /// </summary>
    [Serializable]
    public class Link
    {
        /// <summary>
        /// Normal is an alias of None, since both have the value 0, so comparisons cannot tell them
        /// apart.
        /// </summary>
        public enum State
        {
            None,
            Normal = None,
            Editing,
            Selected,
            Dragging
        }
        private uint id;
        /// <summary>
        /// The constructor sets this to Dragging. The select, unselect and drag methods move it
        /// between None, Selected and Dragging, and Edit sets Editing.
        /// </summary>
        protected State state;
        /// <summary>
        /// Free end used when no end location resolves. Its default, Point.Empty at (0,0), counts
        /// as "no end" in GetLinkPoints.
        /// </summary>
        protected Point endPoint;
        /// <summary>
        /// Bend points between the start and end. Public indices address these as index - 1; see
        /// GetScaledLinkPointIndex.
        /// </summary>
        protected List<LinkPoint> middlePoints;
        /// <summary>
        /// Main label, addressed as index 1 by the label methods.
        /// </summary>
        private LinkText linkText;
        /// <summary>
        /// Label at the start end, addressed as index 0.
        /// </summary>
        private LinkText linkFromText;
        /// <summary>
        /// Label at the finish end, addressed as index 2.
        /// </summary>
        private LinkText linkToText;
        /// <summary>
        /// Only stored by SetEditTextIndex and returned by GetEditingTextIndex.
        /// </summary>
        private int editingTextIndex;
        private Point dragPoint;
        /// <summary>
        /// The editing copies are clones of the three labels flagged with SetIsEditText(true).
        /// SynchronizeEditingTextFromLinkText replaces them each time the matching label changes.
        /// </summary>
        private LinkText linkEditingText;
        private LinkText linkFromEditingText;
        private LinkText linkToEditingText;

        /// <summary>
        /// Copies this link's state into link for subclasses that build their own copies. Lists get
        /// new instances and LinkPoint/LinkText values are cloned, so later edits to one link do
        /// not reach the other. A null text field here is skipped, so the target keeps whatever it
        /// already held in that slot.
        /// </summary>
        protected void FillLinkField(Link link)
        {
            link.id = id;
            link.state = state;
            link.endPoint = new Point(endPoint.X, endPoint.Y);
            link.middlePoints = new List<LinkPoint>();
            if (linkText != null)
            {
                link.linkText = linkText.Clone();
            }
            if (linkEditingText != null)
            {
                link.linkEditingText = linkEditingText.Clone();
            }
            foreach (LinkPoint linkPoint in middlePoints)
            {
                link.middlePoints.Add(linkPoint.Clone());
            }
            link.dragPoint = new Point(dragPoint.X, dragPoint.Y);
            if (linkFromText != null)
            {
                link.linkFromText = linkFromText.Clone();
            }
            if (linkToText != null)
            {
                link.linkToText = linkToText.Clone();
            }
            if (linkFromEditingText != null)
            {
                link.linkFromEditingText = linkFromEditingText.Clone();
            }
            if (linkToEditingText != null)
            {
                link.linkToEditingText = linkToEditingText.Clone();
            }
            link.relationshipID = relationshipID;
            link.startLocationID = startLocationID;
            link.endLocationID = endLocationID;
            link.diagramID = diagramID;
            link.type = type;
            link.isValid = isValid;
            link.dependentLocations = new List<uint>();
            foreach (uint locationID in dependentLocations)
            {
                link.dependentLocations.Add(locationID);
            }
        }
        /// <summary>
        /// IDs are resolved lazily: GetRelationship, GetDiagram and the location getters look them
        /// up on every call, so a deleted object shows up as a failed lookup.
        /// </summary>
        private uint relationshipID;
        private uint diagramID;
        private uint startLocationID;
        /// <summary>
        /// Stays 0 until SetEndLocation assigns an end location.
        /// </summary>
        protected uint endLocationID;
        protected Type type;
        /// <summary>
        /// Only stored and returned through SetIsValid/IsValid; the constructor starts it as true.
        /// </summary>
        private bool isValid;
        /// <summary>
        /// IDs of locations in this link's diagram. GetDependLocations turns them back into
        /// objects.
        /// </summary>
        private List<uint> dependentLocations;

        /// <summary>
        /// Checks ContainDiagram first, so a missing diagram gives null instead of whatever
        /// GetDiagramByID does with an unknown ID.
        /// </summary>
        public Diagram GetDiagram()
        {
            if (DiagramDatabase.GetInstance().ContainDiagram(diagramID))
            {
                return DiagramDatabase.GetInstance().GetDiagramByID(diagramID);
            }
            return null;
        }

        /// <summary>
        /// Makes a deep copy by serializing into a MemoryStream and reading it back. Position is
        /// reset to 0 first, because the reader would otherwise start at the end of the written
        /// data. The copy has the same runtime type as this, including subclasses.
        /// </summary>
        public virtual Link Clone()
        {
            Stream stream = new MemoryStream();
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Serialize(stream, this);
            stream.Position = 0;
            return (Link)formatter.Deserialize(stream);
        }

        /// <summary>
        /// startLocation and relationship may be null; their IDs then stay 0. diagram must not be
        /// null. A new link starts in Dragging with no end location and empty middlePoints and
        /// dependentLocations lists.
        /// </summary>
        public Link(Diagram diagram, Location startLocation, Relationship relationship)
        {
            this.diagramID = diagram.GetID();
            if (startLocation != null)
            {
                this.startLocationID = startLocation.GetID();
            }
            if (relationship != null)
            {
                this.relationshipID = relationship.GetID();
            }
            type = Type.Link;
            isValid = true;
            state = State.Dragging;
            this.middlePoints = new List<LinkPoint>();
            this.dependentLocations = new List<uint>();
        }

        public void SetID(uint id)
        {
            this.id = id;
        }

        public uint GetID()
        {
            return id;
        }

        public Point GetEndPoint()
        {
            return this.endPoint;
        }

        /// <summary>
        /// Looked up on every call; the relationship object is not cached.
        /// </summary>
        public Relationship GetRelationship()
        {
            return RelationshipDatabase.GetInstance().GetRelationshipByID(relationshipID);
        }

        public uint GetStartLocationID()
        {
            return this.startLocationID;
        }

        public uint GetEndLocationID()
        {
            return this.endLocationID;
        }

        /// <summary>
        /// Returns null only for the "location not found in diagram" exception. Any other exception
        /// from the lookup is rethrown to the caller.
        /// </summary>
        public Location GetStartLocation()
        {
            Location location = null;
            Diagram diagram = DiagramDatabase.GetInstance().GetDiagramByID(diagramID);
            try
            {
                location = diagram.GetLocationByID(this.startLocationID);
            }
            catch (Exception e)
            {
                // The comparison is by reference against the object Exceptions returns for that
                // type, so only that exact instance is treated as "not found".
                if (e == Exceptions.GetInstance().GetException(Exceptions.Type.LocationNotFoundInDiagram))
                {
                    location = null;
                }
                else
                {
                    throw e;
                }
            }
            return location;
        }
        /// <summary>
        /// Same lookup as GetStartLocation, applied to endLocationID.
        /// </summary>
        public Location GetEndLocation()
        {
            Location location = null;
            Diagram diagram = DiagramDatabase.GetInstance().GetDiagramByID(diagramID);
            try
            {
                location = diagram.GetLocationByID(this.endLocationID);
            }
            catch (Exception e)
            {
                if (e == Exceptions.GetInstance().GetException(Exceptions.Type.LocationNotFoundInDiagram))
                {
                    location = null;
                }
                else
                {
                    throw e;
                }
            }
            return location;
        }

        public State GetState()
        {
            return this.state;
        }

        /// <summary>
        /// Editing, like None and Normal, maps to LinkPoint.State.None through the default branch.
        /// </summary>
        protected LinkPoint.State ConvertLinkStateToLinkPointState(State state)
        {
            switch (state)
            {
                case State.Selected:
                    return LinkPoint.State.Selected;
                case State.Dragging:
                    return LinkPoint.State.Dragging;
                case State.None:
                default:
                    return LinkPoint.State.None;
            }
        }

        protected void PrintLinkPoints(List<LinkPoint> linkPoints) {
            foreach(LinkPoint point in linkPoints) {
            }
        }

        /// <summary>
        /// A path is drawable with three or more points. With exactly two, the points must differ
        /// and neither may be (0,0). Example: start (10,20) and end (0,0) is rejected, and a single
        /// point is always rejected.
        /// </summary>
        private bool IsValidLinkToDraw(List<LinkPoint> linkPoints) {
            bool isValid = false;
            if (linkPoints.Count >= 3)
            {
                isValid = true;
            }
            else if (linkPoints.Count >= 2 && linkPoints[0].GetPoint() != linkPoints[1].GetPoint())
            {
                Point point0 = linkPoints[0].GetPoint();
                if (!point0.IsEmpty)
                {
                    if(!linkPoints[1].GetPoint().IsEmpty)
                    {
                        isValid = true;
                    }
                }
            }
            return isValid;
        }

        /// <summary>
        /// Returns an empty list when the start location is missing, or when there is neither an
        /// end location nor a non-(0,0) endPoint. The middle points are added as the same
        /// instances, not copies, so changing a returned middle point changes the link. A path that
        /// fails IsValidLinkToDraw also gives an empty list.
        /// </summary>
        public virtual List<LinkPoint> GetLinkPoints()
        {
            List<LinkPoint> linkPoints = new List<LinkPoint>();
            if((GetEndLocation() == null && endPoint.IsEmpty) || GetStartLocation() == null)
            {
                return linkPoints;
            }
            Point startIntersectionPoint = GetStartIntersection();
            // A (0,0) start intersection is treated as "no intersection" and left out, so the list
            // then begins with the first middle point.
            if (startIntersectionPoint.X != 0 || GetStartIntersection().Y != 0 )
            {
                linkPoints.Add(new LinkPoint(GetStartIntersection(), this.ConvertLinkStateToLinkPointState(state)));
            }
            if (middlePoints != null)
            {
                foreach (LinkPoint point in middlePoints)
                {
                    linkPoints.Add(point);
                }
            }
            // With an end location, the path ends on that location's border; otherwise it ends at
            // the free endPoint.
            Location endLocation = GetEndLocation();
            if (endLocation != null)
            {
                linkPoints.Add(new LinkPoint(GetEndIntersection(), this.ConvertLinkStateToLinkPointState(state)));
            }
            else
            {
                linkPoints.Add(new LinkPoint(endPoint, this.ConvertLinkStateToLinkPointState(state)));
            }
            PrintLinkPoints(linkPoints);
            if (IsValidLinkToDraw(linkPoints))
            {
                return linkPoints;
            }
            return new List<LinkPoint>();
        }

        /// <summary>
        /// Builds the same sequence as GetLinkPoints, but ends at the centre of the end location's
        /// rectangle instead of its border intersection. It has no early return for missing
        /// locations.
        /// </summary>
        public virtual List<LinkPoint> GetAbsoluteLinkPoints()
        {
            List<LinkPoint> linkPoints = new List<LinkPoint>();
            Point startIntersectionPoint = GetStartIntersection();
            if (startIntersectionPoint.X != 0 || GetStartIntersection().Y != 0)
            {
                linkPoints.Add(new LinkPoint(GetStartIntersection(), this.ConvertLinkStateToLinkPointState(state)));
            }
            if (middlePoints != null)
            {
                foreach (LinkPoint point in middlePoints)
                {
                    linkPoints.Add(point);
                }
            }
            Location endLocation = GetEndLocation();
            if (endLocation != null)
            {
                linkPoints.Add(new LinkPoint(Utils.CenterOfRectangle(endLocation.GetRectangle()), this.ConvertLinkStateToLinkPointState(state)));
            }
            else
            {
                linkPoints.Add(new LinkPoint(endPoint, this.ConvertLinkStateToLinkPointState(state)));
            }
            PrintLinkPoints(linkPoints);
            if (IsValidLinkToDraw(linkPoints))
            {
                return linkPoints;
            }
            return new List<LinkPoint>();
        }

        public virtual void SetEndPoint(Point endPoint)
        {
            this.endPoint = endPoint;
        }

        /// <summary>
        /// A location with the same ID as the start is ignored, so a link cannot end where it
        /// starts. Otherwise the ID is recorded and state returns to None.
        /// </summary>
        public virtual void SetEndLocation(Location endLocation)
        {
            if( endLocation.GetID() == startLocationID)
            {
                return;
            }
            endLocationID = endLocation.GetID();
            state = State.None;
        }

        /// <summary>
        /// The probe is a 6x6 box around point; for example, (100,50) gives (97,47,6,6). The first
        /// segment that crosses the box returns its crossing point; with no hit, or fewer than two
        /// points, the result is Point.Empty.
        /// </summary>
        public virtual Point GetNearestPoint(Point point)
        {
            Rectangle rectangle = new Rectangle(point.X - 3, point.Y - 3, 6, 6);
            List<LinkPoint> linkPoints = GetLinkPoints();
            for (int i = 0; i < linkPoints.Count - 1; ++i)
            {
                Point intError = Utils.CalculateIntersection(new Line(linkPoints[i].GetPoint(), linkPoints[i + 1].GetPoint()), rectangle);
                if (!intError.IsEmpty)
                {
                    return intError;
                }
            }
            return Point.Empty;
        }

        /// <summary>
        /// Tests only interior list entries (1 to Count - 2), so the start and end points never
        /// count as hits. When the list begins with the start intersection, the result is a public
        /// 1-based middle-point index; -1 means no hit.
        /// </summary>
        public virtual int GetHitIndex( Point point )
        {
            Rectangle rectangle = new Rectangle( point.X - 3 , point.Y - 3 , 6 , 6 );
            List<LinkPoint> linkPoints = GetLinkPoints();
            for ( int i = 1 ; i < linkPoints.Count - 1 ; ++i )
            {
                if ( rectangle.Contains( linkPoints[ i ].GetPoint() ) )
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns i + 1 for the first segment i to i + 1 that crosses an 8x8 box around point, or
        /// -1. That value is the index AddPoint needs to split the segment. Example: a hit on the
        /// start-to-first-middle segment returns 1, which inserts at middlePoints[0].
        /// </summary>
        public virtual int GetHitLineNo( Point point )
        {
            Rectangle rectangle = new Rectangle( point.X - 4 , point.Y - 4 , 8 , 8 );
            List<LinkPoint> linkPoints = GetLinkPoints();
            for ( int i = 0 ; i < linkPoints.Count - 1 ; ++i )
            {
                if ( !Utils.CalculateIntersection( new Line( linkPoints[ i ].GetPoint() , linkPoints[ i + 1 ].GetPoint() ) , rectangle ).IsEmpty )
                {
                    return i + 1;
                }
            }
            return -1;
        }

        /// <summary>
        /// Calls Select on every middle point; the link's own state and labels are not touched.
        /// </summary>
        public void ResetAllStates()  
        {
            foreach ( LinkPoint point in this.middlePoints )
            {
                point.Select();
            }
        }

        /// <summary>
        /// Accepts public indices 1 to Count + 1. Index Count + 1 maps to middlePoints.Count, so
        /// Insert appends. The new point starts in LinkPoint.State.None.
        /// </summary>
        private void InsertPoint( int index , Point point )
        {
            if ( !IsValidLinkPointIndex( index ) )
            {
                return;
            }
            int scaledIndex = GetScaledLinkPointIndex( index );
            this.middlePoints.Insert( scaledIndex , new LinkPoint( point , LinkPoint.State.None ) );
        }

        /// <summary>
        /// The relationship's string followed directly by its ID, with no separator.
        /// </summary>
        public override string ToString()
        {
            return this.GetRelationship().ToString() + this.GetRelationship().GetID();
        }
        /// <summary>
        /// Unselects only the middle points; the link state and labels keep theirs.
        /// </summary>
        public void ResetAllLinkPointState()
        {
            foreach (LinkPoint point in this.middlePoints)
            {
                point.UnSelect();
            }
        }

        public void Edit()
        {
            state = State.Editing;
        }
        /// <summary>
        /// Finds the first middle point already in the Dragging state. It returns
        /// middlePoints.Count as a "none" sentinel, which every caller tests with index &lt; Count.
        /// </summary>
        private int GetDragLinkPointIndex()
        {
            for (int i = 0; i < this.middlePoints.Count; ++i)
            {
                if (this.middlePoints[i].GetState() == LinkPoint.State.Dragging)
                {
                    return i;
                }
            }
            return this.middlePoints.Count;
        }

        /// <summary>
        /// Only a middle point already marked Dragging is started. If none is, neither the points
        /// nor the link state change.
        /// </summary>
        public void StartDrag(Point point)
        {
            int index = GetDragLinkPointIndex();
            if (index < this.middlePoints.Count)
            {
                LinkPoint linkPoint = this.middlePoints[index];
                linkPoint.BeginDrag(point);
                state = State.Dragging;
            }
        }

        public void DragLinkPoint(Point point)
        {
            int index = GetDragLinkPointIndex();
            if (index < this.middlePoints.Count)
            {
                LinkPoint linkPoint = this.middlePoints[index];
                linkPoint.Drag(point);
            }
        }

        /// <summary>
        /// The link state goes back to None only when a dragging middle point was found.
        /// </summary>
        public void EndDragLinkPoint()
        {
            int index = GetDragLinkPointIndex();
            if (index < this.middlePoints.Count)
            {
                LinkPoint linkPoint = this.middlePoints[index];
                linkPoint.EndDrag();
                state = State.None;
            }
        }
        private Point GetIntersect(Rectangle rectangle, Point startPoint, Point endPoint)
        {
            Point intersection = Utils.CalculateIntersection(new Line(startPoint, endPoint), rectangle);
            return intersection;
        }

        /// <summary>
        /// Checks each segment against the rectangle, then whether either endpoint of the segment
        /// lies inside it. The second check catches segments that sit entirely within the
        /// rectangle. With fewer than two points the result is false.
        /// </summary>
        public bool IntersectsWith(Rectangle rectangle)
        {
            List<LinkPoint> linkPoints = GetLinkPoints();
            for (int i = 0; i < linkPoints.Count - 1; ++i)
            {
                if (!Utils.CalculateIntersection(new Line(linkPoints[i].GetPoint(), linkPoints[i + 1].GetPoint()), rectangle).IsEmpty)
                {
                    return true;
                }
                else if (rectangle.Contains(linkPoints[i].GetPoint())
                         || rectangle.Contains(linkPoints[i + 1].GetPoint()))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// When at least one middle point lies in the rectangle, the whole link is selected. Select
        /// then marks every middle point and label, not only the points inside.
        /// </summary>
        public void SelectInRectangle(Rectangle rectangle)
        {
            bool select = false;
            foreach (LinkPoint point in this.middlePoints)
            {
                if (rectangle.Contains(point.GetPoint()))
                {
                    point.Select();
                    select = true;
                }
            } 
            if(select)
            {
                this.Select();
            }
        }

        /// <summary>
        /// Index 0 is the from label, 1 the main label and 2 the to label; other values are
        /// ignored. The chosen label must exist, because it is dereferenced without a null check.
        /// </summary>
        public void BeginDragName(Point point, int index )
        {
            switch (index)
            {
                case 0:
                    this.linkFromText.BeginDrag(point);
                    break;
                case 1:
                    this.linkText.BeginDrag(point);
                    break;
                case 2:
                    this.linkToText.BeginDrag(point);
                    break;
            }
        }

        public void DragName(Point point, int index)
        {
            switch (index)
            {
                case 0:
                    this.linkFromText.Drag(point);
                    break;
                case 1:
                    this.linkText.Drag(point);
                    break;
                case 2:
                    this.linkToText.Drag(point);
                    break;
            }
        }

        /// <summary>
        /// Replaces the editing copy with a fresh clone of the label and flags it as edit text. The
        /// source label for index must not be null.
        /// </summary>
        private void SynchronizeEditingTextFromLinkText(int index)
        {
            switch (index)
            {
                case 0:
                    linkFromEditingText = this.linkFromText.Clone();
                    linkFromEditingText.SetIsEditText(true);
                    break;
                case 1:
                    linkEditingText = this.linkText.Clone();
                    linkEditingText.SetIsEditText(true);
                    break;
                case 2:
                    linkToEditingText = this.linkToText.Clone();
                    linkToEditingText.SetIsEditText(true);
                    break;
            }
        }

        /// <summary>
        /// The editing copy is re-cloned after the drag, so it matches the label's state once the
        /// drag has ended.
        /// </summary>
        public void EndDragName( int index )
        {
            switch ( index )
            {
                case 0:
                    this.linkFromText.EndDrag();
                    break;
                case 1:
                    this.linkText.EndDrag();
                    break;
                case 2:
                    this.linkToText.EndDrag();
                    break;
            }
            SynchronizeEditingTextFromLinkText(index);
        }

        /// <summary>
        /// A public index of Count + 1 passes IsValidLinkPointIndex but fails the bounds check. In
        /// that case no point is started, yet the state still becomes Dragging.
        /// </summary>
        public virtual void BeginDrag(int index, Point point)
        {
            if (!IsValidLinkPointIndex(index))
            {
                return;
            }
            int scaledIndex = GetScaledLinkPointIndex(index);
            if (scaledIndex >= 0 && scaledIndex < this.middlePoints.Count)
            {
                this.middlePoints[scaledIndex].BeginDrag(point);
            }
            state = State.Dragging;
        }
        /// <summary>
        /// Moves the middle point at public index; indices outside 1 to Count do nothing.
        /// </summary>
        public virtual void Drag(int index, Point point)
        {
            if (!IsValidLinkPointIndex(index))
            {
                return;
            }
            int scaledIndex = GetScaledLinkPointIndex(index);
            if (scaledIndex >= 0 && scaledIndex < this.middlePoints.Count)
            {
                this.middlePoints[scaledIndex].Drag(point);
            }
        }

        /// <summary>
        /// Same index handling as BeginDrag(int, Point). The state returns to None whenever the
        /// index passes IsValidLinkPointIndex.
        /// </summary>
        public virtual void EndDrag(int index)
        {
            if (!IsValidLinkPointIndex(index))
            {
                return;
            }
            int scaledIndex = GetScaledLinkPointIndex(index);
            if (scaledIndex >= 0 && scaledIndex < this.middlePoints.Count)
            {
                this.middlePoints[scaledIndex].EndDrag();
            }
            state = State.None;
        }

        /// <summary>
        /// Moves the whole link's shape: every middle point begins a drag from the same point. A
        /// null middlePoints list leaves everything unchanged.
        /// </summary>
        public void BeginDrag( Point point )
        {
            if (middlePoints == null || this.middlePoints.Count <= -1) return;

            foreach ( LinkPoint linkPoint in this.middlePoints ) {
                linkPoint.BeginDrag( point );
            }
            state = State.Dragging;
        }

        /// <summary>
        /// Ends the drag on every middle point and returns the link state to None.
        /// </summary>
        public void EndDrag()
        {
            foreach (LinkPoint linkPoint in this.middlePoints)
            {
                linkPoint.EndDrag();
            }
            state = State.None;
        }

        public void Drag(Point point)
        {
            foreach ( LinkPoint linkPoint in this.middlePoints )
            {
                linkPoint.Drag(point);
            }
        }

        /// <summary>
        /// Aims from the start location's centre toward the next point on the path. That point is
        /// the first middle point, or else the end location's centre, or else the free endPoint. It
        /// returns where that line meets the start rectangle. The start location must exist, since
        /// its rectangle is read without a null check.
        /// </summary>
        protected Point GetStartIntersection()
        {
            Point point;
            Location endLocation = this.GetEndLocation();
            if (middlePoints == null || this.middlePoints.Count < 1)
            {
                if (endLocation != null)
                    point = endLocation.GetCentre();
                else
                    point = endPoint;
            }
            else {
                point = middlePoints[0].GetPoint();
            }
            Location startLocation = this.GetStartLocation();
            Point intError = this.GetIntersect(startLocation.GetRectangle(), startLocation.GetCentre(),
                point);
            return intError;
        }

        /// <summary>
        /// Aims from the end location's centre toward the last middle point, or the start centre
        /// when there are none. If no intersection is reported, the aim point itself is returned.
        /// Both locations must exist.
        /// </summary>
        protected Point GetEndIntersection()
        {
            Point point;
            Location startLocation = this.GetStartLocation();
            Location endLocation = this.GetEndLocation();
            if (middlePoints == null || this.middlePoints.Count < 1)
            {
                point = startLocation.GetCentre();
            }
            else {
                point = middlePoints[this.middlePoints.Count - 1].GetPoint();
            }
            Point intError = this.GetIntersect(endLocation.GetRectangle(), endLocation.GetCentre(),
                point);
            if (intError.IsEmpty)
            {
                intError = point;
            }
            return intError;
        }

        /// <summary>
        /// index is public and 1-based, so 1 selects middlePoints[0]. Index 0 (the start) and
        /// indices past the last middle point are ignored.
        /// </summary>
        public void SelectIndex(int index)
        {
            if (index - 1 < 0 || index - 1 >= middlePoints.Count)
            {
                return;
            }
            middlePoints[index - 1].Select();
        }
        /// <summary>
        /// Marks the link, all of its middle points and each non-null label as selected.
        /// </summary>
        public void Select()
        {
            state = State.Selected;
            foreach (LinkPoint point in this.middlePoints)
            {
                point.Select();
            }
            if (linkText != null)
            {
                linkText.Select();
            }
            if (linkFromText != null)
            {
                linkFromText.Select();
            }
            if (linkToText != null)
            {
                linkToText.Select();
            }
        }

        /// <summary>
        /// Clears the selection on the link, its middle points and its labels, and sets the state
        /// to None.
        /// </summary>
        public void UnSelect()
        {
            state = State.None;
            foreach (LinkPoint point in this.middlePoints)
            {
                point.UnSelect();
            }
            UnSelectText();
        }

        /// <summary>
        /// A negative index, such as the -1 GetHitLineNo returns on a miss, inserts nothing. The
        /// index is returned unchanged even when InsertPoint rejects it.
        /// </summary>
        public virtual int AddPoint( Point point , int index )
        {
            if ( index >= 0 )
            {
                this.InsertPoint( index , point );
            }
            return index;
        }

        /// <summary>
        /// Removes the middle point at public index; only 1 to Count removes anything.
        /// </summary>
        public virtual void RemovePointAt(int index)
        {
            if (!IsValidLinkPointIndex(index))
            {
                return;
            }
            int scaledIndex = GetScaledLinkPointIndex(index); 
            if (scaledIndex >= 0 && scaledIndex < this.middlePoints.Count)
            {
                this.middlePoints.RemoveAt(scaledIndex);
            }
        }

        /// <summary>
        /// Converts a public link-point index to a middlePoints index; position 0 in GetLinkPoints
        /// is the start point. Example: 3 addresses middlePoints[2].
        /// </summary>
        protected int GetScaledLinkPointIndex(int index)
        {
            return index - 1;
        }
        /// <summary>
        /// Accepts 1 to Count + 1 inclusive. For example, with 2 middle points, 1, 2 and 3 pass.
        /// The extra slot lets InsertPoint append, so methods that read an existing point repeat
        /// the check against Count.
        /// </summary>
        private bool IsValidLinkPointIndex(int index)
        {
            int scaledIndex = index - 1;
            if (scaledIndex >= 0 && scaledIndex <= this.middlePoints.Count)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns null both when the label is missing and when the link has no drawable path, so
        /// degenerate links expose no label.
        /// </summary>
        public LinkText GetLinkText()
        {
            if(this.linkText != null && IsValidLinkToDraw())
                return this.linkText;
            return null;
        }

        public LinkText GetLinkFromText()
        {
            if (this.linkFromText != null && IsValidLinkToDraw())
                return this.linkFromText;
            return null;
        }

        public LinkText GetLinkToText()
        {
            if (this.linkToText != null && IsValidLinkToDraw())
                return this.linkToText;
            return null;
        }

        /// <summary>
        /// Creates the main label on first use, then refreshes its editing copy (index 1).
        /// </summary>
        public void SetLinkText(string text)
        {
            if (this.linkText == null)
            {
                this.linkText = new LinkText(relationshipID, 0);
            }
            this.linkText.SetText(text);
            SynchronizeEditingTextFromLinkText(1);
        }

        /// <summary>
        /// Creates the from label on first use, then refreshes its editing copy (index 0).
        /// </summary>
        public void SetLinkFromText(string text)
        {
            if (this.linkFromText == null)
            {
                this.linkFromText = new LinkText(relationshipID, 1);
            }
            this.linkFromText.SetText(text);
            SynchronizeEditingTextFromLinkText(0);
        }

        /// <summary>
        /// Creates the to label on first use, then refreshes its editing copy (index 2).
        /// </summary>
        public void SetLinkToText(string text)
        {
            if (this.linkToText == null)
            {
                this.linkToText = new LinkText(relationshipID, 2);
            }
            this.linkToText.SetText(text);
            SynchronizeEditingTextFromLinkText(2);
        }
        /// <summary>
        /// linkText must not be null, because the following synchronization clones it.
        /// </summary>
        public void SetLinkText(LinkText linkText)
        {
            this.linkText = linkText;
            SynchronizeEditingTextFromLinkText(1);
        }

        /// <summary>
        /// Tests the main, from and to labels in that order; the first hit wins and sets index to
        /// that label's number. On a miss, index is reset to 0 and false is returned. Each
        /// rectangle recomputes the link path.
        /// </summary>
        public bool GetHitText(Point point, out int index)
        {
            bool hit = false;
            index = 0;
            if (this.linkText != null)
            {            
                Rectangle hitRectangle = GetTextRectangle();
                hit = hitRectangle.Contains(point);
                index = 1;
            }
            if (hit)
                return true;
            if (this.linkFromText != null)
            {
                Rectangle hitRectangle = GetFromTextRectangle();
                hit = hitRectangle.Contains(point);
                index = 0;
            }
            if (hit)
                return true;
            if (this.linkToText != null)
            {
                hit = GetToTextRectangle().Contains(point);
                index = 2;
            }
            if (hit)
                return true;
            index = 0;
            return false;
        }

        /// <summary>
        /// Same order and result as GetHitText, but labels whose text is empty or whitespace are
        /// skipped. GetText must not return null, because Trim is called on it.
        /// </summary>
        public bool GetHitIndexIgnoreNullText(Point point, out int index)
        {
            bool hit = false;
            index = 0;
            if (this.linkText != null && this.linkText.GetText().Trim() != "")
            {
                Rectangle hitRectangle = GetTextRectangle();
                hit = hitRectangle.Contains(point);
                index = 1;
            }
            if (hit)
                return true;
            if (this.linkFromText != null && this.linkFromText.GetText().Trim() != "")
            {
                Rectangle hitRectangle = GetFromTextRectangle();
                hit = hitRectangle.Contains(point);
                index = 0;
            }
            if (hit)
                return true;
            if (this.linkToText != null && this.linkToText.GetText().Trim() != "")
            {
                hit = GetToTextRectangle().Contains(point);
                index = 2;
            }
            if (hit)
                return true;
            index = 0;
            return false;
        }

        public bool IsEditable()
        {
            return GetRelationship().IsEditable();
        }

        /// <summary>
        /// The base constructor sets Link; GetLinkType returns the stored value.
        /// </summary>
        public enum Type
        {
            Link,
            LinkYOnly,
            
            LinkCShape,
            LinkYOnlyObjectCreation,
            LinkYOnlyObjectDestruction,
            LinkYOnlyMessage,
            LinkYOnlyLostMessage,
            LinkYOnlyFoundMessage,
            
            LinkTime,
            LinkXOnly,
            LinkNullLocation

        }

        /// <summary>
        /// Returns the live list, not a copy, so changes made by callers change the link directly.
        /// </summary>
        public List<LinkPoint> GetMiddlePoints()
        {
            return this.middlePoints;
        }

        /// <summary>
        /// GetLinkPoints already returns an empty list for paths that fail this test. In effect,
        /// this reports whether GetLinkPoints is non-empty.
        /// </summary>
        public bool IsValidLinkToDraw()
        {
            List<LinkPoint> linkPoints = GetLinkPoints();
            bool isValid = false;
            if (linkPoints.Count >= 3)
            {
                isValid = true;
            }
            else if (linkPoints.Count >= 2 && linkPoints[0].GetPoint() != linkPoints[1].GetPoint())
            {
                Point point0 = linkPoints[0].GetPoint();
                if (!point0.IsEmpty)
                {
                    if (!linkPoints[1].GetPoint().IsEmpty)
                    {
                        isValid = true;
                    }
                }
            }
            return isValid;
        }

        /// <summary>
        /// Passes the path as plain points to Utils, which returns the anchor and the angle in
        /// degree.
        /// </summary>
        public Point GetMiddlePointPosition(out double degree)
        {
            List<LinkPoint> linkPoints = GetLinkPoints();
            List<Point> points = new List<Point>();
            foreach (LinkPoint linkPoint in linkPoints)
            {
                points.Add(linkPoint.GetPoint());
            }
            return Utils.GetMiddlePointPosition(points, out degree);
        }
        public Point GetBeginPointPosition(out double degree)
        {
            List<LinkPoint> linkPoints = GetLinkPoints();
            List<Point> points = new List<Point>();
            foreach (LinkPoint linkPoint in linkPoints)
            {
                points.Add(linkPoint.GetPoint());
            }
            return Utils.GetBeginPointPosition(points, out degree);
        }
        public Point GetEndPointPosition(out double degree)
        {
            List<LinkPoint> linkPoints = GetLinkPoints();
            List<Point> points = new List<Point>();
            foreach (LinkPoint linkPoint in linkPoints)
            {
                points.Add(linkPoint.GetPoint());
            }
            return Utils.GetEndPointPosition(points, out degree);
        }

        /// <summary>
        /// The label is centred horizontally on the path midpoint plus its offsets, and normally
        /// sits with its bottom on the anchor. For angles in (45,135), below -45 or above 225, it
        /// is centred vertically instead. Example: anchor (100,100), zero offsets, size 40x20 gives
        /// (80,80,40,20), or (80,90,40,20) at those angles. A non-drawable path gives an empty
        /// rectangle.
        /// </summary>
        public Rectangle GetTextRectangle()
        {
            if (IsValidLinkToDraw())
            {
                double degree;
                Point middlePoint = GetMiddlePointPosition(out degree);
                Size size = linkText.GetSize();
                int posX = middlePoint.X + linkText.GetXOffset() - size.Width / 2;
                int posY = middlePoint.Y + linkText.GetYOffset() - size.Height;
                if ((degree > 45 && degree < 135) || (degree < -45 || degree > 225))
                {
                    posX = middlePoint.X + linkText.GetXOffset() - size.Width / 2;
                    posY = middlePoint.Y + linkText.GetYOffset() - size.Height / 2;
                }
                return new Rectangle(posX, posY, size.Width, size.Height);
            }
            else
            {
                return new Rectangle(0, 0, 0, 0);
            }
        }

        /// <summary>
        /// Same layout as GetTextRectangle, anchored at the path's begin position and using the
        /// from label.
        /// </summary>
        public Rectangle GetFromTextRectangle()
        {
            if (IsValidLinkToDraw())
            {
                double degree;
                Point beginPoint = GetBeginPointPosition(out degree);
                Size size = linkFromText.GetSize();
                int posX = beginPoint.X + linkFromText.GetXOffset() - size.Width / 2;
                int posY = beginPoint.Y + linkFromText.GetYOffset() - size.Height;
                if ((degree > 45 && degree < 135) || (degree < -45 || degree > 225))
                {
                    posX = beginPoint.X + linkFromText.GetXOffset() - size.Width / 2;
                    posY = beginPoint.Y + linkFromText.GetYOffset() - size.Height / 2;
                }
                return new Rectangle(posX, posY, size.Width, size.Height);
            }
            else
            {
                return new Rectangle(0, 0, 0, 0);
            }
        }

        /// <summary>
        /// Same layout as GetTextRectangle, anchored at the path's end position and using the to
        /// label.
        /// </summary>
        public Rectangle GetToTextRectangle()
        {
            if (IsValidLinkToDraw())
            {
                double degree;
                Point endPoint = GetEndPointPosition(out degree);
                Size size = linkToText.GetSize();
                int posX = endPoint.X + linkToText.GetXOffset() - size.Width / 2;
                int posY = endPoint.Y + linkToText.GetYOffset() - size.Height;
                if ((degree > 45 && degree < 135) || (degree < -45 || degree > 225))
                {
                    posX = endPoint.X + linkToText.GetXOffset() - size.Width / 2;
                    posY = endPoint.Y + linkToText.GetYOffset() - size.Height / 2;
                }
                return new Rectangle(posX, posY, size.Width, size.Height);
            }
            else
            {
                return new Rectangle(0, 0, 0, 0);
            }
        }
 
        /// <summary>
        /// Maps 0, 1 and 2 to the from, main and to labels; any other value falls back to the main
        /// label.
        /// </summary>
        private LinkText GetLinkTextByIndex(int index)
        {
            LinkText text = null;

            switch (index)
            {
                case 0:
                    text = this.linkFromText;
                    break;
                case 1:
                    text = this.linkText;
                    break;
                case 2:
                    text = this.linkToText;
                    break;
                default:
                    text = this.linkText;
                    break;
            }
            return text;
        }

        /// <summary>
        /// Same mapping as GetLinkTextByIndex, applied to the editing copies.
        /// </summary>
        private LinkText GetLinkEditingTextByIndex(int index)
        {
            LinkText text = null;

            switch (index)
            {
                case 0:
                    text = this.linkFromEditingText;
                    break;
                case 1:
                    text = this.linkEditingText;
                    break;
                case 2:
                    text = this.linkToEditingText;
                    break;
                default:
                    text = this.linkEditingText;
                    break;
            }
            return text;
        }

        /// <summary>
        /// Sets the text of the editing copy selected by index (0 from, 1 main, 2 to, others main).
        /// </summary>
        public void SetEditingText(string text, int index)
        {
            LinkText editingText = GetLinkEditingTextByIndex(index);
            if(editingText == null)
            {
                editingText = new LinkText(relationshipID, 0);
            }
            editingText.SetText(text);
        }
        /// <summary>
        /// Creates and stores the from editing copy if needed; the from label itself is left
        /// unchanged.
        /// </summary>
        public void SetLinkFromEditingText(string text)
        {
            if (this.linkFromEditingText == null)
            {
                this.linkFromEditingText = new LinkText(relationshipID, 1);
            }
            this.linkFromEditingText.SetText(text);
        }
        /// <summary>
        /// Creates and stores the to editing copy if needed; the to label itself is left unchanged.
        /// </summary>
        public void SetLinkToEditingText(string text)
        {
            if (this.linkToEditingText == null)
            {
                this.linkToEditingText = new LinkText(relationshipID, 2);
            }
            this.linkToEditingText.SetText(text);
        }

        /// <summary>
        /// Matches by ID at either end. Before SetEndLocation, endLocationID is 0, so a location
        /// whose ID is 0 also matches.
        /// </summary>
        public bool HasLocation(Location location)
        {
            if ( location.GetID() == startLocationID ||
                    location.GetID() == endLocationID )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Unlike InsertPoint, public index Count + 1 is rejected here. Only existing middle points
        /// are moved.
        /// </summary>
        public void SetLinkPoint(int index, Point point)
        {
            int scaledIndex = GetScaledLinkPointIndex(index);
            if (scaledIndex >= 0 && scaledIndex < this.middlePoints.Count)
            {
                this.middlePoints[scaledIndex].SetPoint(point);
            }
        }

        public LinkText GetEditingText(int index)
        {
            return GetLinkEditingTextByIndex(index);
        }

        /// <summary>
        /// Same layout as GetTextRectangle, computed from the main editing copy. linkEditingText
        /// must exist when the path is drawable.
        /// </summary>
        public Rectangle GetEditingTextRectangle()
        {
            if ( IsValidLinkToDraw() )
            {
                double degree;
                Point middlePoint = GetMiddlePointPosition( out degree );
                Size size = this.linkEditingText.GetSize();
                int posX = middlePoint.X + this.linkEditingText.GetXOffset() - size.Width / 2;
                int posY = middlePoint.Y + this.linkEditingText.GetYOffset() - size.Height;
                if ( ( degree > 45 && degree < 135 ) || ( degree < -45 || degree > 225 ) )
                {
                    posX = middlePoint.X + this.linkEditingText.GetXOffset() - size.Width / 2;
                    posY = middlePoint.Y + this.linkEditingText.GetYOffset() - size.Height / 2;
                }
                return new Rectangle( posX , posY , size.Width , size.Height );
            }
            return new Rectangle( 0 , 0 , 0 , 0 );
        }

        /// <summary>
        /// Same layout as GetFromTextRectangle, using the from editing copy.
        /// </summary>
        public Rectangle GetFromEditingTextRectangle()
        {
            if ( IsValidLinkToDraw() )
            {
                double degree;
                Point startPoint = GetBeginPointPosition( out degree );
                Size size = this.linkFromEditingText.GetSize();
                int posX = startPoint.X + this.linkFromEditingText.GetXOffset() - size.Width / 2;
                int posY = startPoint.Y + this.linkFromEditingText.GetYOffset() - size.Height;
                if ( ( degree > 45 && degree < 135 ) || ( degree < -45 || degree > 225 ) )
                {
                    posX = startPoint.X + this.linkFromEditingText.GetXOffset() - size.Width / 2;
                    posY = startPoint.Y + this.linkFromEditingText.GetYOffset() - size.Height / 2;
                }
                return new Rectangle( posX , posY , size.Width , size.Height );
            }
            return new Rectangle( 0 , 0 , 0 , 0 );
        }

        /// <summary>
        /// Same layout as GetToTextRectangle, using the to editing copy.
        /// </summary>
        public Rectangle GetToEditingTextRectangle()
        {
            if ( IsValidLinkToDraw() )
            {
                double degree;
                Point endPoint = GetEndPointPosition( out degree );
                Size size = this.linkToEditingText.GetSize();
                int posX = endPoint.X + this.linkToEditingText.GetXOffset() - size.Width / 2;
                int posY = endPoint.Y + this.linkToEditingText.GetYOffset() - size.Height;
                if ( ( degree > 45 && degree < 135 ) || ( degree < -45 || degree > 225 ) )
                {
                    posX = endPoint.X + this.linkToEditingText.GetXOffset() - size.Width / 2;
                    posY = endPoint.Y + this.linkToEditingText.GetYOffset() - size.Height / 2;
                }
                return new Rectangle( posX , posY , size.Width , size.Height );
            }
            return new Rectangle( 0 , 0 , 0 , 0 );
        }

        public void SetIsValid(bool isValid)
        {
            this.isValid = isValid;
        }

        public bool IsValid()
        {
            return isValid;
        }

        /// <summary>
        /// Unlike SetEndLocation, this does not compare against the other end's ID.
        /// </summary>
        public void SetStartLocation(Location location)
        {
            this.startLocationID = location.GetID();
        }

        /// <summary>
        /// Identical in effect to SetID.
        /// </summary>
        public void SetLinkID(uint id)
        {
            this.id = id;
        }

        public Type GetLinkType()
        {
            return type;
        }

        /// <summary>
        /// Clears only the main label; its editing copy stays until RemoveEditingText is called.
        /// </summary>
        public void RemoveLinkText() {
            this.linkText = null;
        }
        public void RemoveEditingText()
        {
            this.linkEditingText = null;
        }
        /// <summary>
        /// Returns the bounding box of the GetLinkPoints path; the first point seeds all four
        /// edges. Example: (10,40), (60,20) and (30,90) give (10,20,50,70). An empty path gives
        /// (0,0,0,0), and labels are not included.
        /// </summary>
        public Rectangle GetRectangle()
        {
            int left = 0;
            int right = 0;
            int top = 0;
            int bottom = 0;
            bool flag = false;
            List<LinkPoint> linkPoints = GetLinkPoints();
            foreach (LinkPoint point in linkPoints)
            {
                Point p = point.GetPoint();
                if (!flag)
                {
                    left = p.X;
                    right = p.X;
                    top = p.Y;
                    bottom = p.Y;
                    flag = true;
                }
                else
                {
                    if (p.X < left)
                    {
                        left = p.X;
                    }
                    if (p.X > right)
                    {
                        right = p.X;
                    }
                    if (p.Y < top)
                    {
                        top = p.Y;
                    }
                    if (p.Y > bottom)
                    {
                        bottom = p.Y;
                    }
                }
            }
            return new Rectangle(left, top, right - left, bottom - top);
        }
        /// <summary>
        /// Returns the extra unit needed to round up when the remainder is more than half the unit;
        /// an exact half rounds down. Example with unit 10: 27 gives 10 and 25 gives 0. Negative
        /// coordinates have negative remainders in C#, so they get 0.
        /// </summary>
        private int GetNearestPointOffset(int originalPoint, int guidelineUnit)
        {
            if (originalPoint % guidelineUnit > guidelineUnit / 2)
                return guidelineUnit;
            else
                return 0;
        }

        /// <summary>
        /// Does nothing in this class; subclasses may override it.
        /// </summary>
        public virtual void AlignGuidelineEndPoint(int unit)
        {
            return;
        }

        /// <summary>
        /// Snaps the middle point at public index to the nearest multiple of guidelineUnit. A
        /// coordinate that rounds to 0 is pushed to one unit. Example with unit 10: (27,33) becomes
        /// (30,30), and (3,4) becomes (10,10). Callers need an index from 1 to Count and a non-zero
        /// unit.
        /// </summary>
        public virtual void AlignGuideline(int index, int guidelineUnit)
        {
            if (!IsValidLinkPointIndex(index))
            {
                return;
            }
            int scaledIndex = GetScaledLinkPointIndex(index);
            int oriX, oriY, toX, toY;
  
            oriX = middlePoints[scaledIndex].GetPoint().X;
            oriY = middlePoints[scaledIndex].GetPoint().Y;
            toX = oriX / guidelineUnit * guidelineUnit;
            toY = oriY / guidelineUnit * guidelineUnit;

            toX += GetNearestPointOffset(oriX, guidelineUnit);
            toY += GetNearestPointOffset(oriY, guidelineUnit);

            if (toX == 0)
                toX += guidelineUnit;
            if (toY == 0)
                toY += guidelineUnit;

            middlePoints[scaledIndex].SetPoint(new Point(toX, toY));
        }

        /// <summary>
        /// Does nothing in this class; subclasses may override it.
        /// </summary>
        public virtual void AjustStartEndLocationHeightIfNeed()
        {
            return;
        }

        /// <summary>
        /// True only when both lists have the same length and every pair passes LinkPoint.Compare.
        /// The loop continues after a mismatch, but the result stays false. linkPoints must not be
        /// null.
        /// </summary>
        public bool CompareLinkPoints(List<LinkPoint> linkPoints)
        {
            bool sameLinkPoint = true;
            List<LinkPoint> thisLinkPoints = GetLinkPoints();
            if (thisLinkPoints.Count == linkPoints.Count)
            {
                int count = 0;
                foreach (LinkPoint linkPoint in thisLinkPoints)
                {
                    if (!linkPoint.Compare(linkPoints[count]))
                    {
                        sameLinkPoint = false;
                    }
                    count++;
                }
            }
            else
            {
                sameLinkPoint = false;
            }
            return sameLinkPoint;
        }

        /// <summary>
        /// Stores clones, so the caller's list and points are not shared with the link.
        /// </summary>
        public void SetMiddlePoints(List<LinkPoint> linkPoints)
        {
            middlePoints = new List<LinkPoint>();
            foreach (LinkPoint point in linkPoints)
            {
                middlePoints.Add(point.Clone());
            }
        }

        /// <summary>
        /// Clears the selection on the labels only; the link state and middle points are not
        /// changed.
        /// </summary>
        public void UnSelectText()
        {
            if (this.linkText != null)
            {
                this.linkText.UnSelect();
            }
            if (this.linkFromText != null)
            {
                this.linkFromText.UnSelect();
            }
            if (this.linkToText != null)
            {
                this.linkToText.UnSelect();
            }
        }

        /// <summary>
        /// Selects one label by index (0 from, 1 main, 2 to) and leaves the others as they are;
        /// missing labels and other indices are ignored.
        /// </summary>
        public void SelectText(int index)
        {
            switch (index)
            {
                case 0:
                    if (this.linkFromText != null)
                    {
                        this.linkFromText.Select();
                    }
                    break;
                case 1:
                    if (this.linkText != null)
                    {
                        this.linkText.Select();
                    }
                    break;
                case 2:
                    if (this.linkToText != null)
                    {
                        this.linkToText.Select();
                    }
                    break;
            }
        }

        public void SetEditTextIndex(int linkTextIndex)
        {
            editingTextIndex = linkTextIndex;
        }

        public int GetEditingTextIndex()
        {
            return editingTextIndex;
        }

        /// <summary>
        /// List.Remove drops only the first matching ID. AddDependentLocation allows duplicates, so
        /// an ID added twice needs two removals.
        /// </summary>
        public void RemoveDependentLocation(Location location) {
            dependentLocations.Remove(location.GetID());
        }
        public void AddDependentLocation(Location location)
        {
            dependentLocations.Add(location.GetID());
        }
        /// <summary>
        /// Resolves each stored ID through GetDiagram. That diagram must exist, and a not-found
        /// exception from GetLocationByID is not caught here, unlike in GetStartLocation.
        /// </summary>
        public List<Location> GetDependLocations()
        {
            List<Location> locations = new List<Location>();
            foreach (uint id in dependentLocations)
            {
                locations.Add(GetDiagram().GetLocationByID(id));
            }
            return locations;
        }
    }
}
