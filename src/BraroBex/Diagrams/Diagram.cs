/*
 * Holds one diagram's contents as two ordered lists, locations (shapes) and links (connectors),
 * and answers hit tests, bounds, ID and ordering queries over them. List order acts as stacking
 * order: hit tests scan from the end so later entries win, and the send-to-back and bring-to-front
 * methods rebuild the list. The constructor always puts a frame location at index 0, and several
 * click tests skip that index when the frame is hidden. New IDs come from one more than the
 * current maximum, so they depend only on what is in the lists now. Removing a location first
 * removes the links that depend on it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using BraroBex.BraroBex.Diagrams.TextSetters;
using BraroBex.BraroBex.ModelElements;
using System.Collections.Generic;

namespace BraroBex.BraroBex.Diagrams
{
	[Serializable]
	public abstract class Diagram
	{
		/// <summary>
		/// Set directly only by SetNameNoCheck; SetName and the Name property pass the change to
		/// the owning package instead.
		/// </summary>
		private string name;
		private uint id;
		/// <summary>
		/// The package is kept as an ID, not a reference, so SetName has to look it up again
		/// through ModelElementDatabase.
		/// </summary>
		private uint packageID;
		
		/// <summary>
		/// Public and reassigned by the reorder methods, so a list reference taken earlier through
		/// GetLocations can go stale after a reorder.
		/// </summary>
		public List<Location> locations;
		public List<Link> links;
		
		/// <summary>
		/// Always normalized to non-negative width and height; an all-zero rectangle means no
		/// rubber-band selection is active.
		/// </summary>
		private Rectangle selectionRectangle;
		private string typeName;
		private Type type;
		private DiagramClipboard clipboard;	
		private bool frameIsShowed;
		private Point autoScrollPosition;		
		/// <summary>
		/// Zoom factor, starting at 1; this class only stores it.
		/// </summary>
		private float ratio;		
		
	    public Diagram(uint id, Package package)
 		{			
			locations = new List<Location>();
			links = new List<Link>();
			
			this.id = id;
			packageID = package.GetID();
			
			clipboard = new DiagramClipboard();			
			frameIsShowed = true;			
			autoScrollPosition = new Point(0,0);
			ratio = 1;			

			// The lists are empty at this point, so PopLocationID returns 1 and the frame gets ID
			// 1 at index 0, where GetClickLocation and GetMovableLocationAt expect it.
			LocationFrame frame = new LocationFrame(new Point(0,0), PopLocationID(), this);
			
			locations.Add(frame);
		}		
		public uint GetID()
		{
			return id;
		}
		/// <summary>
		/// Swaps coordinates so the result is the same whichever corner the drag started from; for
		/// example (10,30) to (4,5) becomes Rectangle(4,5,6,25).
		/// </summary>
		private Rectangle GetNormalizedRectangle(int x1, int y1, int x2, int y2)
		{
			if (x2 < x1)
			{
				int tmp = x2;
				x2 = x1;
				x1 = tmp;
			}

			if (y2 < y1)
			{
				int tmp = y2;
				y2 = y1;
				y1 = tmp;
			}

			return new Rectangle(x1, y1, x2-x1, y2-y1);
		}
		public void SetSelectionRectangle(Point startPoint, Point endPoint)
		{
			selectionRectangle = GetNormalizedRectangle(startPoint.X, startPoint.Y, endPoint.X, endPoint.Y);
		}
		public void RemoveSelectionRectangle()
		{
			selectionRectangle = new Rectangle(0,0,0,0);
		}
        public Rectangle GetSelectionRectangle()
        {
            return selectionRectangle;
        }
		public List<Location> GetLocations()
		{
			return locations;
		}
		public String GetName()
		{			
			return name;
		}
		public void SetNameNoCheck(string name)
		{			
			this.name = name;
		}
		/// <summary>
		/// Throws Unknown if the stored package ID no longer resolves to a Package. The field is
		/// not assigned here: the rename is handed to the package's RenameObject, with the current
		/// name and the new one.
		/// </summary>
		public void SetName(string name)
		{			
			ModelElement element = ModelElementDatabase.GetInstance().GetModelElementByID(packageID);
			if (element != null && element is Package)
			{
				Package package = (Package) element;
				package.RenameObject(this.name, name);
			}
			else
			{
				throw Exceptions.GetInstance().GetException(Exceptions.Type.Unknown);
			}			
		}
		/// <summary>
		/// Throws LinkNotFoundInDiagram instead of returning -1, so callers have to be sure the ID
		/// is present.
		/// </summary>
		public int GetLinkIndexByID(uint id)
		{
			for (int t=0; t<links.Count; t++)
			{
				if (links[t].GetID() == id)
				{
					return t;
				}
			}
			throw Exceptions.GetInstance().GetException(Exceptions.Type.LinkNotFoundInDiagram);
		}
		public int GetLocationIndexByID(uint id)
		{
			for (int t=0; t<locations.Count; t++)
			{
				if (locations[t].GetID() == id)
				{
					return t;
				}
			}
			throw Exceptions.GetInstance().GetException(Exceptions.Type.LocationNotFoundInDiagram);
		}
		/// <summary>
		/// Clears selection on every location and link, and also resets each link's point states.
		/// </summary>
		public void ResetAllStates()
		{
			foreach (Location location in locations)
			{				
				location.Unselect();
			}
			
			foreach (Link link in links)
			{
				link.UnSelect();
				link.ResetAllLinkPointState();
			}

		}		
		/// <summary>
		/// The base diagram supports no model elements and returns null; subclasses override this
		/// to create a location for the element.
		/// </summary>
		public virtual Location AddModelElement(Package package, ModelElement modelElement, Point point)
        {
            return null;
        }
		/// <summary>
		/// Scans from the end so the topmost entry wins; locations in ignoreLocations are skipped,
		/// which lets a caller look under the shape being dragged.
		/// </summary>
		public Location GetHitLocationIgnoreLocations(Point point, List<Location> ignoreLocations)
		{
			for (int i=locations.Count-1; i>=0; i--)
			{								
				if (!ignoreLocations.Contains(locations[i]) && locations[i].HitTest(point))
				{
					return locations[i];
				}				
			}
			return null;
		}
		public Location GetHitLocation(Point point)
		{
			for (int i=locations.Count-1; i>=0; i--)
			{								
				if (locations[i].HitTest(point))
				{
					return locations[i];
				}				
			}
			return null;
		}
		/// <summary>
		/// Only locations that report an edit tool are tested, and only against their edit-tool
		/// rectangle.
		/// </summary>
		public Location GetHitLocationEditTool(Point point)	// for check EditTool Only !
		{
			for (int i=locations.Count-1; i>=0; i--)
			{								
				if (locations[i].HasEditTool())
				{
					if (locations[i].GetEditToolRectangle().Contains(point))
					{
						return locations[i];
					}				
				}
			}
			return null;
		}

		/// <summary>
		/// Index 0 is skipped when the frame is hidden, so this relies on the frame staying first;
		/// inserting another location at index 0 would change which shape gets skipped.
		/// </summary>
		public Location GetClickLocation(Point point)	// for Resizing or Moving etc.
		{			
			int from = 1;		// 0 is frame
			if (frameIsShowed)
			{
				from = 0;
			}

			for (int i=locations.Count-1; i>=from; i--)
			{				
				if (locations[i].ClickTest(point))
				{
					return locations[i];
				}				
			}
			
			return null;
		}
		public Location GetMovableLocationAt(Point point)
		{			
			int from = 1;		// 0 is frame
			if (frameIsShowed)
			{
				from = 0;
			}

			// First pass: foreground locations only, so a movable shape lying over a background
			// location wins even when the background entry is later in the list.
			for (int i=locations.Count-1; i>=from; i--)
			{				
				if (!locations[i].IsBackground() && locations[i].ClickTest(point) && locations[i].IsMovable())
				{
					return locations[i];
				}				
			}

			// Second pass: background locations are picked only when no foreground location
			// matched.
			for (int i=locations.Count-1; i>=from; i--)
			{				
				if (locations[i].IsBackground() && locations[i].ClickTest(point) && locations[i].IsMovable())
				{
					return locations[i];
				}				
			}
			return null;
		}
		public Link GetHitLink(Point point)
		{			
			for (int i=links.Count-1; i>=0; i--)
			{
				Link link = links[i];
				// A line number of -1 means the point is on no segment of this link.
				if (link.GetHitLineNo(point) != -1)
				{
					return link;
				}				
			}
			return null;
		}
		public Location GetHitHandleLocation(Point point)
		{						
			// Unlike the other hit tests, this one scans front to back and returns the first
			// location with a handle under the point.
			foreach (Location location in locations)
			{
				if (location.GetHitHandle(point) != Locator.NONE)
				{
					return location;				
				}
			}
			return null;
		}		

		/// <summary>
		/// Gives the link a fresh ID before storing it; AddLink and AddLocation keep whatever ID
		/// the object already has, so the caller must keep those unique.
		/// </summary>
		public void AddNewLink(Link link)
		{
			link.SetID(this.PopLinkID());
			this.links.Add(link);
		}

		public void AddLink(Link link)
		{			
			this.links.Add(link);
		}

		public void AddLocation(Location location)
		{			
			this.locations.Add(location);
		}

		public List<Link> GetLinks() 
		{			
			return links;
		}

		public override String ToString()
		{			
			String returnValue = "Diagram ToString(A) name:" + GetName() + "\r\n";		

			return returnValue;
		}		
		public void RemoveLink(Link link)
		{									
			this.links.Remove(link);
		}

		/// <summary>
		/// The break is needed: removing from links while the foreach is still running would throw
		/// on the next step of the enumerator.
		/// </summary>
		public void RemoveLinkByID(uint id)
		{									
			foreach (Link link in links)
			{
				if (link.GetID() == id)
				{
					RemoveLink(link);					
					break;
				}
			}
		}

		public void SetDiagramTypeName(String type)
		{						
			typeName = type;
		}
		public String GetDiagramTypeName()
		{						
			return typeName;
		}
		public void SetDiagramType(Type type)
		{						
			this.type = type;
		}
		public Type GetDiagramType()
		{						
			return type;
		}

		private void Translate(int x, int y)
		{								
			foreach (Location location in locations)
			{				
				location.Translate(x, y);
			}			
		}		
		
		/// <summary>
		/// The first selected location that is not the frame sets the starting bounds, and later
		/// selected entries only widen them. With nothing selected the result is
		/// Rectangle(0,0,0,0).
		/// </summary>
		public Rectangle GetSelectedObjectsRectangle()
		{
			int left=0, top=0, right=0, bottom=0;
			bool first = false;								
			
			foreach (Location location in locations)
			{				
				if (!first)
				{	
					if (!(location is LocationFrame) && location.GetState() == Location.State.Selected)
					{					
						top = location.GetRectangle().Top;
						left = location.GetRectangle().Left;
						bottom = location.GetRectangle().Bottom;
						right = location.GetRectangle().Right;
						first = true;
					}
				}
				else 
				{
					// Once the bounds are set, this branch has no frame check.
					if (location.GetState() == Location.State.Selected)
					{											
						Rectangle r = location.GetRectangle();
						if (r.Top < top)
						{							
							top = location.GetRectangle().Top;
						}
						if (r.Left < left)
						{							
							left = location.GetRectangle().Left;
						}
						if (r.Bottom > bottom)
						{							
							bottom = location.GetRectangle().Bottom;
						}
						if (r.Right > right)
						{							
							right = location.GetRectangle().Right;
						}						
					}			
				}
			}

			return new Rectangle(left, top, right-left, bottom-top);
		}

		public Location GetResizeLocation()
		{						
			foreach (Location location in locations)
			{
				if (location.GetState() == Location.State.Resizing)
				{
					return location;				
				}
			}			
			return null;
		}		


		/// <summary>
		/// Each Add* method below builds the location with the next free location ID, appends it so
		/// that it is on top, and returns it.
		/// </summary>
		public Location AddObject(Point point)
		{			
			Location object1 = new LocationObject(point, PopLocationID(), this); 
						
			locations.Add(object1);			
			return object1;
		}

		public Location AddNote(Point point)
		{
			Location object1 = new LocationNote(point, PopLocationID(), this);						
			
			locations.Add(object1);
			return object1;
		}
		public Location AddInitialNode(Point point)
		{
			Location object1 = new LocationInitialNode(point, PopLocationID(), this);						
			
			locations.Add(object1);
			return object1;
		}

		public Location AddFinalNode(Point point)
		{
			Location object1 = new LocationFinalNode(point, PopLocationID(), this);						
			
			locations.Add(object1);
			return object1;
		}

		public Location AddMergeDecisionNode(Point point)
		{
			Location object1 = new LocationMergeDecisionNode(point, PopLocationID(), this);						
			
			locations.Add(object1);
			return object1;
		}

		public Location AddHorizontalForkJoinNode(Point point)
		{
			Location object1 = new LocationHorizontalForkJoinNode(point, PopLocationID(), this);						
			
			locations.Add(object1);
			return object1;
		}

		public Location AddVerticalForkJoinNode(Point point)
		{
			Location object1 = new LocationVerticalForkJoinNode(point, PopLocationID(), this);						
			
			locations.Add(object1);
			return object1;
		}
		
		/// <summary>
		/// Marks the given location as rolled over and rolls out any other location that was rolled
		/// over, so at most one stays highlighted. Passing null only rolls out.
		/// </summary>
		public void RollOver(Location rollOverlocation)
		{			
			foreach (Location location in locations)
			{
				// rolled over
				if (location == rollOverlocation)
				{
					location.RollOver();
				}
				// rolled out
				else if (location.IsRolledOver())
				{
					location.RollOut();
				}
			}
		}
		
		public void RollOverInvalid(Location rollOverInvalidLication)
		{			
			foreach (Location location in locations)
			{
				// rolled over invalid
				if (location == rollOverInvalidLication)
				{
					location.RollOverInvalid();
				}
				// rolled out
				else if (location.IsRolledOver())
				{
					location.RollOut();
				}
			}
		}

		public void RollOutAllLocations()
		{			
			foreach (Location location in locations)
			{				
				if (location.IsRolledOver())
				{
					location.RollOut();
				}								
			}
		}

		/// <summary>
		/// Finds the bounds of all content. The first location taken in (the frame only when it is
		/// shown) sets the starting bounds, with the text area included for editable locations.
		/// Link points and link text rectangles then only widen them. With no location taken in,
		/// the bounds start from 0,0.
		/// </summary>
		public Rectangle GetRectangle()
		{
			int top=0, left=0, bottom=0, right=0;
			bool first = false;								
            
            foreach (Location location in locations)
            {				
				if (GetFrameIsShowed() || !(location is LocationFrame))
				{
					Rectangle locationsrect;            
					if (location.IsEditable())
						locationsrect = location.GetRectangleIncludeText();
					else 
							locationsrect = location.GetRectangle();

					if (!first)
					{				
						// findout boundary								
						
						top = locationsrect.Top;
						left = locationsrect.Left;
						bottom = locationsrect.Bottom;
						right = locationsrect.Right;
						first = true;
					}
					else
					{
						if (locationsrect.Top < top)
						{							
							top = locationsrect.Top;
						}
						if (locationsrect.Left < left)
						{							
							left = locationsrect.Left;
						}
						if (locationsrect.Bottom > bottom)
						{							
							bottom = locationsrect.Bottom;
						}
						if (locationsrect.Right > right)
						{							
							right = locationsrect.Right;
						}
					}				
				}
			}
						
			foreach (Link link in links)
			{				
				foreach (LinkPoint linkPoint in link.GetLinkPoints())
				{
					Point p = linkPoint.GetPoint();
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
				
				LinkText linkText = link.GetLinkText();
				if (linkText != null)
				{
					// A text setter is built for each link that has text, to get where that text
					// is drawn.
					TextSetter textSetter = TextSetterFactory.GetFactory().Factory(link);
					Rectangle rectangle = textSetter.GetTextRectangle();
					if (rectangle.Top < top)
					{							
						top = rectangle.Top;
					}
					if (rectangle.Left < left)
					{							
						left = rectangle.Left;
					}
					if (rectangle.Bottom > bottom)
					{							
						bottom = rectangle.Bottom;
					}
					if (rectangle.Right > right)
					{							
						right = rectangle.Right;
					}
				}
			}
						
			return new Rectangle(left, top, right-left, bottom-top);
		}
		
		
		/// <summary>
		/// Same bounds method, but only over selected locations and selected links. Here a link
		/// point can also set the starting bounds when no selected location did; with nothing
		/// selected the result is all zero.
		/// </summary>
		public Rectangle GetSelectionLocationLinkRectangle()
		{
			int top=0, left=0, bottom=0, right=0;
			bool first = false;								
			
            foreach (Location location in locations)
            {				                
                if (GetFrameIsShowed() || !(location is LocationFrame))
                {   
                    if(location.GetState() == Location.State.Selected)
                    {                         
                        Rectangle locationsrect;            
				        if (location.IsEditable())
					        locationsrect = location.GetRectangleIncludeText();
				        else 
						        locationsrect = location.GetRectangle();
                        if (!first)
                        {              				                            
					        top = locationsrect.Top;
					        left = locationsrect.Left;
					        bottom = locationsrect.Bottom;
					        right = locationsrect.Right;
					        first = true;
                        }
                        else
                        {                        
							if (locationsrect.Top < top)
							{							
								top = locationsrect.Top;
							}
							if (locationsrect.Left < left)
							{							
								left = locationsrect.Left;
							}
							if (locationsrect.Bottom > bottom)
							{							
								bottom = locationsrect.Bottom;
							}
							if (locationsrect.Right > right)
							{							
								right = locationsrect.Right;
							}
						}	
					}			                
				}
			}
						
			foreach (Link link in links)
			{	
				if(link.GetState() == Link.State.Selected)
				{
					foreach (LinkPoint linkPoint in link.GetLinkPoints())
					{
						Point p = linkPoint.GetPoint();
						if (!first)
						{
							left = right = p.X;
							top = bottom = p.Y;
							first = true;
						}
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
				
					LinkText linkText = link.GetLinkText();
					if (linkText != null)
					{
						TextSetter textSetter = TextSetterFactory.GetFactory().Factory(link);
						Rectangle rectangle = textSetter.GetTextRectangle();
						if (rectangle.Top < top)
						{							
							top = rectangle.Top;
						}
						if (rectangle.Left < left)
						{							
							left = rectangle.Left;
						}
						if (rectangle.Bottom > bottom)
						{							
							bottom = rectangle.Bottom;
						}
						if (rectangle.Right > right)
						{							
							right = rectangle.Right;
						}
					}	
				}
			}
						
			return new Rectangle(left, top, right-left, bottom-top);
		}
	
		/// <summary>
		/// Bounds of everything except the frame, returned as a size measured from 0,0. For
		/// example, content from x=30 to x=200 gives width 200, not 170.
		/// </summary>
		public Size GetSizeFromOriginIgnoreFrame()
		{
			int top=0, left=0, bottom=0, right=0;
			bool first = false;								
			
			foreach (Location location in locations)
			{				
				if (!(location is LocationFrame))
                {
					Rectangle locationsrect;            
					if (location.IsEditable())
						locationsrect = location.GetRectangleIncludeText();
					else 
						locationsrect = location.GetRectangle();
					
					if (!first)
					{				
						// findout boundary								
						
						top = locationsrect.Top;
						left = locationsrect.Left;
						bottom = locationsrect.Bottom;
						right = locationsrect.Right;
						first = true;
					}
					else
					{
						if (locationsrect.Top < top)
						{							
							top = locationsrect.Top;
						}
						if (locationsrect.Left < left)
						{							
							left = locationsrect.Left;
						}
						if (locationsrect.Bottom > bottom)
						{							
							bottom = locationsrect.Bottom;
						}
						if (locationsrect.Right > right)
						{							
							right = locationsrect.Right;
						}
					}									
				}
			}
						
			foreach (Link link in links)
			{				
				foreach (LinkPoint linkPoint in link.GetLinkPoints())
				{
					Point p = linkPoint.GetPoint();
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
				
				LinkText linkText = link.GetLinkText();
				if (linkText != null)
				{
					TextSetter textSetter = TextSetterFactory.GetFactory().Factory(link);
					Rectangle rectangle = textSetter.GetTextRectangle();
					if (rectangle.Top < top)
					{							
						top = rectangle.Top;
					}
					if (rectangle.Left < left)
					{							
						left = rectangle.Left;
					}
					if (rectangle.Bottom > bottom)
					{							
						bottom = rectangle.Bottom;
					}
					if (rectangle.Right > right)
					{							
						right = rectangle.Right;
					}
				}
			}
						
			// Only right and bottom are used, so left and top are worked out but do not affect the
			// result.
			return new Size(right, bottom);
		}
    
	    /// <summary>
	    /// Width plus X equals the right edge, so this measures from 0,0 like the method above, but
	    /// through GetRectangle, which counts the frame when it is shown.
	    /// </summary>
	    public Size GetSizeFromOrigin()
	    {		    
		    Rectangle r = GetRectangle();		    
		    return new Size(r.Width + r.X, r.Height + r.Y);
	    }

		public void InsertLocation(int index, Location location)
		{
			locations.Insert(index, location);
		}

		/// <summary>
		/// Unlike InsertLocation, this replaces the link's ID with a fresh one.
		/// </summary>
		public void InsertLink(int index, Link link)
		{		
			link.SetID(this.PopLinkID());
			this.links.Insert(index, link);
		}

		/// <summary>
		/// Returns the index the location had before removal, or -1 if it was not in the list.
		/// Dependent links are removed first, by ID, so no link is left pointing at the removed
		/// location.
		/// </summary>
		public int RemoveLocation(Location location)
		{									
			int returnValue = locations.IndexOf(location);

			List<uint> linkIDs = location.GetDependentLink();
			foreach (uint id in linkIDs)
			{
				RemoveLinkByID(id);
			}
			bool result = locations.Remove(location);

			return returnValue;
		}
		
		/// <summary>
		/// One more than the largest location ID present; for IDs {1,3,2} it returns 4, and for an
		/// empty list 1. IDs freed by removal at the top can be handed out again.
		/// </summary>
		public uint PopLocationID()
	    {	
		    uint max = 0;
		
		    foreach (Location location in locations)			
		    {
			    if (location.GetID() >= max)
			    {
				    max = location.GetID();
				}
		    }
		
		    max++;

		    return max;
	    }

		public void RemoveLocationByID(uint id)
		{									
			foreach (Location location in locations)
			{
				if (location.GetID() == id)
				{
					RemoveLocation(location);					
					// Leaves the loop at once because RemoveLocation changes the list being
					// enumerated.
					break;
				}
			}
		}


		/// <summary>
		/// Same rule for links: for IDs {2,5} it returns 6, and with no links 1.
		/// </summary>
		public uint PopLinkID()
	    {	
		    uint max = 0;
		
		    foreach (Link link in links)			
		    {
			    if (link.GetID() >= max)
			    {
				    max = link.GetID();
				}
		    }
		
		    max++;

		    return max;
	    }

		public Link GetLinkByID(uint id)
		{			
			foreach (Link link in links)
			{
				if (link.GetID() == id)
				{
					return link;
				}
			}
			throw Exceptions.GetInstance().GetException(Exceptions.Type.LinkNotFoundInDiagram);
		}
		
		public Location GetLocationByID(uint id)
		{			
			foreach (Location location in locations)
			{
				if (location.GetID() == id)
				{
					return location;
				}
			}

			// An ID of 0 that is not found gives null instead of an exception, so 0 can stand for
			// no location.
			if(id == 0)
			{
				return null;
			}
			throw Exceptions.GetInstance().GetException(Exceptions.Type.LocationNotFoundInDiagram);
		}


		public void SetClipboard(DiagramClipboard clipboard) 
		{			
			this.clipboard = clipboard;
		}

		public DiagramClipboard GetClipboard() 
		{			
			return clipboard;
		}

		public Location GetEditingLocation() 
		{			
			foreach (Location location in GetLocations() )
			{
				if (location.GetState() == Location.State.Editing)
				{
					return location;
				}
			}
			return null;
		}

		public Link GetEditingLink() 
		{			
			foreach (Link link in GetLinks() )
			{
				if (link.GetState() == Link.State.Editing)
				{
					return link;
				}
			}
			return null;
		}

		public List<Location> GetSelectedLocations() 
		{			
			List<Location> selectedLocations = new List<Location>();

			foreach (Location location in GetLocations() )
			{
				if (location.GetState() == Location.State.Selected)
				{
					selectedLocations.Add(location);
				}
			}

			return selectedLocations;
		}	

		public List<Link> GetSelectedLinks() 
		{			
			List<Link> selectedLinks = new List<Link>();

			foreach (Link link in GetLinks() )
			{
				if (link.GetState() == Link.State.Selected)
				{
					selectedLinks.Add(link);
				}
			}
			return selectedLinks;
		}	

		/// <summary>
		/// Deep copy by binary serialization through a memory stream. Every object reachable from
		/// the diagram, including the clipboard, must be serializable, and the copy shares no
		/// references with the original.
		/// </summary>
		public virtual Diagram Clone()
		{			
			System.IO.Stream ms = new System.IO.MemoryStream();			
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = 
				new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
			
			bf.Serialize(ms, this);

			// The stream has to be rewound before reading back what was just written.
			ms.Position = 0;
			object obj = bf.Deserialize(ms);
			return (Diagram) obj;
		}
		public bool ContainLocation(Location location)
		{	
			if (locations.Contains(location))
			{							
				return true;
			}
			return false;
		}

		public bool ContainLocation(uint locationID)
		{	
			foreach(Location location in locations)
			{
				if(location.GetID() == locationID)
				{
					return true;
				}
			}
			return false;
		}

		public bool ContainLink(Link link)
		{	
			if (links.Contains(link))
			{							
				return true;
			}
			return false;
		}

		public bool ContainLink(uint id)
		{	
			foreach(Link link in links)
			{
				if(link.GetID() == id)
				{
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Builds a new list: frames and selected locations first, then all others, each group in
		/// its old order. The frame therefore stays ahead of the shapes moved back.
		/// </summary>
		public void SendSelectionToBack()
		{		
			List<Location> selectedLocations = new List<Location>();
			
			foreach (Location location in locations)
			{
				if (location is LocationFrame || location.GetState() == Location.State.Selected)
				{					
					selectedLocations.Add(location);
				}				
			}

			foreach (Location location in locations)
			{
				if (!(location is LocationFrame) && location.GetState() != Location.State.Selected)
				{					
					selectedLocations.Add(location);
				}				
			}
			// Replaces the list instance instead of reordering it in place.
			locations = selectedLocations;			
		}
		/// <summary>
		/// Unselected locations first, then selected ones; the hit tests scan from the end, so the
		/// selected ones become the topmost hits.
		/// </summary>
		public void BringSelectionToFront()
		{		
			List<Location> selectedLocations = new List<Location>();
			
			foreach (Location location in locations)
			{
				if (location.GetState() != Location.State.Selected)
				{					
					selectedLocations.Add(location);
				}				
			}

			foreach (Location location in locations)
			{
				if (location.GetState() == Location.State.Selected)
				{					
					selectedLocations.Add(location);
				}				
			}
			locations = selectedLocations;			
		}
		/// <summary>
		/// Only lifelines count; with none it returns 0.
		/// </summary>
		public int GetMaxBottom()
		{		
			int bottom = 0;
			foreach (Location location in GetLocations() )
			{
				if (location is LocationLifeline)
				{
					LocationLifeline lifeline = (LocationLifeline)location;
					if (lifeline.GetRectangle().Bottom > bottom)
					{
						bottom = lifeline.GetRectangle().Bottom;
					}
				}
			}
			return bottom;
		}
		public List<Link> GetLinkByStartLocation(Location location)
		{					
			List<Link> returnLinks = new List<Link>();
			List<Link> links = GetLinks();
			foreach (Link link in links)
			{
				if (link.GetStartLocation() == location)
				{
					returnLinks.Add(link);
				}
			}
			return returnLinks;
		}
		public List<Link> GetLinkByEndLocation(Location location)
		{					
			List<Link> returnLinks = new List<Link>();
			List<Link> links = GetLinks();
			foreach (Link link in links)
			{
				if (link.GetEndLocation() == location)
				{
					returnLinks.Add(link);
				}
			}
			return returnLinks;
		}
		public virtual int GetLinkDragTopBoundary(Link link)
		{
			return 0;
		}
		
		/// <summary>
		/// Links are repointed first, then each link's dependent locations are swapped, so no link
		/// keeps a reference to oldLocation.
		/// </summary>
		public void ReplaceLocation(Location oldLocation, Location newLocation)
		{						
			// first replace link
			foreach (Link link in links)
			{
				if (link.GetStartLocation() == oldLocation)
				{
					link.SetStartLocation(newLocation);
				}

				if (link.GetEndLocation() == oldLocation)
				{
					link.SetEndLocation(newLocation);
				}
			}


			//second replace dependent location
			foreach (Link link in links)
			{
				foreach (Location dependLocation in link.GetDependLocations())
				{
					if (dependLocation == oldLocation)
					{
						link.RemoveDependentLocation(oldLocation);
						link.AddDependentLocation(newLocation);
					}
				}				
			}
		}

		public bool GetFrameIsShowed()
		{
			return frameIsShowed;			
		}

		public void SetFrameIsShowed(bool frameIsShowed)
		{
			this.frameIsShowed = frameIsShowed;			
		}

		public Rectangle GetFrameRectangle()
		{	
			// 20 is origin;
			return new Rectangle(new Point(20,20), GetSizeFromOrigin());
		}

		public LocationFrame GetFrame()
		{		
			foreach (Location location in locations)
			{
				if (location is LocationFrame)
				{
					LocationFrame frame = (LocationFrame) location;
					return frame;
				}
			}

			return null;
		}

		/// <summary>
		/// Counts the background locations at the start of the list and returns the index just
		/// after them; for [background, background, object] it returns 2.
		/// </summary>
		public int PopBackgroundLocationIndex()
		{
			int returnValue = 0;
			foreach (Location location in locations)
			{
				if (!location.IsBackground())
				{
					break;
				}
				returnValue++;
			}

			return returnValue;
		}

		/// <summary>
		/// Marks every link valid, then marks invalid each non-dragging link that touches an
		/// invalid location. Returns true if any location is invalid, so it can be true even when
		/// no link changed.
		/// </summary>
		public bool ValidateDiagram()
		{
			bool returnValue = false;			
			foreach (Link link in links)
			{
				link.SetIsValid(true);
			}

			for (int i=locations.Count-1; i >= 0; i--)
			{			
				if (!locations[i].IsValid())
				{
					for (int j=links.Count-1; j >= 0; j--)
					{
						// A link being dragged is never marked invalid here.
						if (links[j].GetState() != Link.State.Dragging)
						{
							
							if (links[j].HasLocation(locations[i]))
							{										
								links[j].SetIsValid(false);
								returnValue = true;						
							}
						}
					}
					returnValue = true;						
				}
			}
			return returnValue;
		}

		
		public void RemoveInvalidLocationsAndLinks()
		{
			// Must run first so that links touching invalid locations are already flagged before
			// removal starts.
			ValidateDiagram();			
			
			// Runs backwards so removals do not shift entries still to be visited; RemoveLocation
			// also drops each removed location's dependent links.
			for (int i=locations.Count-1; i >= 0; i--)
			{			
				if (!locations[i].IsValid())
				{					
					RemoveLocationByID(locations[i].GetID());		
				}
			}

			
			// Removes the links still flagged invalid, again from the end, because the previous
			// loop may already have shortened the list.
			for (int i=links.Count-1; i >= 0; i--)
			{			
				if (!links[i].IsValid())
				{					
					RemoveLinkByID(links[i].GetID());						
				}
			}

		}
		public void SetAutoScrollPosition(Point position)
		{
			// Stores a copy of the point passed in.
			autoScrollPosition = new Point(position.X, position.Y);			
		}
		public Point GetAutoScrollPosition()
		{
			return autoScrollPosition;
		}

		public void SetZoomRatio(float ratio)
		{
			this.ratio = ratio;			
		}
		public float GetZoomRatio()
		{
			return ratio;
		}
		public Location AddFreeStyleText(Point point)
		{			
			Location freeStyleText = new LocationFreeStyleText(point, PopLocationID(), this);						
			locations.Add(freeStyleText);
			return freeStyleText;
		}
		public virtual String GetTypeName()
		{			
			return "Diagram";
		}
		public void SetPackage(Package package)
		{			
			packageID = package.GetID();
		}
		
		
		[Browsable(true), Description("Name of diagram"), Category("Core")]
		public String Name
		{
			get
			{				
				return name;
			}
			set
			{
				// The property grid goes through the same package rename path as SetName, so it
				// can throw when the package cannot be found.
				SetName(value);
			}
		}

		[Browsable(true), Description("Determines whether show the frame of diagram or not"), Category("Core")]
		public bool Show_Frame
		{
			get
			{				
				return frameIsShowed;
			}
			set
			{
				// Just sets the flag; the click tests and bounds methods read it the next time
				// they are called.
				frameIsShowed = value;
			}
		}
	}
}
