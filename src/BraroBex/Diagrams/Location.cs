/*
 * Holds the geometry and interaction state of a shape placed on a diagram. It keeps a current
 * rectangle, a minimum rectangle that sizes are floored to or restored from, and a single State
 * value that the select, edit, drag, resize and roll-over calls overwrite. Dragging runs in three
 * steps: BeginDrag records the cursor offset and starts each dependent link's drag, Drag moves the
 * rectangle and passes its new corner to those links, and EndDrag ends them and resets the state.
 * The owning diagram and the dependent links are kept as numeric IDs and looked up through the
 * diagram database on each use. Subclasses override the virtual hooks for hit testing, aspect
 * ratio, editability and cloning.
 */
namespace BraroBex.BraroBex.Diagrams
{
	using System;
	using System.Drawing;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Runtime.Serialization.Formatters.Binary;
	using System.IO;
	using global::BraroBex.BraroBex;
	using global::BraroBex.BraroBex.ModelElements;
	using global::BraroBex.BraroBex.Relationships;
	using global::BraroBex.BraroBex.Diagrams.TextSetters;
	
	/// <summary>
	/// Base class for all Location objects which represents any objects that
	/// take up physical space of the diagram.
	/// </summary>
	[Serializable()]
	public abstract class Location
	{
		public enum Alignment
		{
			TopLeft = 0,
			TopRight = 1,
			MiddleCentre = 2,
			BottomLeft = 3,
			BottomRight = 4
		}
		
		/// <summary>
		/// A location holds exactly one of these at a time, and every state-setting call replaces
		/// the previous one; IsRolledOver treats both roll-over values as rolled over.
		/// </summary>
		public enum State
		{
			None = 0,
			Editing = 1,
			Selected = 2,
			Dragging = 3,
			Resizing = 4,
			RollOver = 5,
			RollOverInvalid = 6,
			EditingPopUp = 7
		}
		
		/// <summary>
		/// Starts as a copy of the construction rectangle; ResizeTo uses its width and height as a
		/// floor, and RestoreDefaultSize copies it back whole, position included.
		/// </summary>
		protected Rectangle minimumRectangle; // Minimum size that the rectangle is allowed to sit in
		protected Rectangle rectangle;
		protected State state;
		/// <summary>
		/// Offset from the rectangle's top-left corner to the cursor, taken in BeginDrag so that
		/// Drag keeps the grabbed spot under the cursor.
		/// </summary>
		protected Point dragPoint;
		/// <summary>
		/// Handle number in the 1 to 8 scheme of GetHandle; it is only stored and returned here.
		/// </summary>
		private int resizeHandle;
		private string editingText; // The text that will manipulate during editing activity
		private uint id;         // Keep a copy of it's own id.
		/// <summary>
		/// ID of the owning diagram, resolved through the diagram database on every GetDiagram
		/// call.
		/// </summary>
		protected uint d;
		/// <summary>
		/// IDs of links that move with this location during drags and guideline alignment;
		/// duplicates are not rejected.
		/// </summary>
		private List<uint> dependentLinkIDs;
		
		/// <summary>
		/// Both rectangles are separate copies of the argument, so the minimum size equals the
		/// initial size until SetMinimumRectangle changes it; diagram must be non-null because its
		/// ID is read here.
		/// </summary>
		public Location(Rectangle rectangle, uint id, Diagram diagram)
		{
			this.id = id;
			this.rectangle = new Rectangle(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
			this.minimumRectangle = new Rectangle(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
			this.d = diagram.GetID();
			this.dependentLinkIDs = new List<uint>();
		}
		
		private Location()
		{
		}

		public System.Drawing.Rectangle GetMinRectangle()
		{
			return minimumRectangle;
		}

		public void SetMinimumRectangle(System.Drawing.Rectangle rectangle)
		{
			minimumRectangle = new Rectangle(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
		}
		
		public void SetState(State state)
		{
			this.state = state;
		}
		
		public void Resize()
		{
			state = State.Resizing;
		}
		
		/// <summary>
		/// Only width and height change, and each is raised to at least the minimum rectangle's;
		/// for example, 10x80 with a 24x24 minimum becomes 24x80 at the same position.
		/// </summary>
		public void ResizeTo(Size size)
		{
			int width = (size.Width > minimumRectangle.Width)?size.Width : minimumRectangle.Width;
			int height = (size.Height > minimumRectangle.Height)?size.Height : minimumRectangle.Height;
			
			rectangle = new Rectangle(rectangle.X,
									  rectangle.Y,
									  width,
									  height);
		}
		
		public void Select()
		{
			state = State.Selected;
		}
		
		public void Edit()
		{
			state = State.Editing;
		}
		
		public void EditPopUp()
		{
			state = State.EditingPopUp;
		}
		
		public void Unselect()
		{
			state = State.None;
		}
		
		public State GetState()
		{
			return state;
		}
		
		/// <summary>
		/// Same assignment as the base SetRectangle, but non-virtual, so any subclass override of
		/// SetRectangle is bypassed.
		/// </summary>
		public void SetRectangleWithoutValidation(Rectangle rectangle)
		{
			this.rectangle.X = rectangle.X;
			this.rectangle.Y = rectangle.Y;
			this.rectangle.Width = rectangle.Width;
			this.rectangle.Height = rectangle.Height;
		}

		public virtual void SetRectangle(Rectangle rectangle)
		{
			this.rectangle.X = rectangle.X;
			this.rectangle.Y = rectangle.Y;
			this.rectangle.Width = rectangle.Width;
			this.rectangle.Height = rectangle.Height;
		}
		
		public void SetID(uint id)
		{
			this.id = id;
		}
		
		public virtual Rectangle GetRectangle()
		{
			return rectangle;
		}
		
		public virtual bool HitTest(Point point)
		{
			return rectangle.Contains(point);
		}
		
		/// <summary>
		/// Defaults to HitTest; subclasses can override the two tests separately.
		/// </summary>
		public virtual bool ClickTest(Point point)
		{
			return HitTest(point);
		}

		/// <summary>
		/// Implement shadow behaviour for Location if they have dependent Link attached to them.
		/// </summary>
		private void BeginDragDependentLink(Point point)
		{
			foreach(uint linkID in dependentLinkIDs)
			{
				Link link = GetDiagram().GetLinkByID(linkID);
				link.BeginDrag(point);
			}
		}

		/// <summary>
		/// Example: a cursor at (130, 90) on a rectangle at (100, 80) stores the offset (30, 10).
		/// Links are given the rectangle's corner, not the cursor, and the offset stays stale until
		/// the next call here.
		/// </summary>
		public void BeginDrag(Point point)
		{
			dragPoint.X = point.X - rectangle.X;
			dragPoint.Y = point.Y - rectangle.Y;

			BeginDragDependentLink(new Point(rectangle.X, rectangle.Y));
			state = State.Dragging;
		}

		private void EndDragDependentLink()
		{
			foreach(uint linkID in dependentLinkIDs)
			{
				Link link = GetDiagram().GetLinkByID(linkID);
				link.EndDrag();
			}
		}

		public void EndDrag()
		{
			EndDragDependentLink();
			state = State.None;
		}
		
		/// <summary>
		/// Drag the dependent Link when its source Location is being dragged around.
		/// </summary>
		private void DragDependentLink(Point point)
		{
			foreach(uint linkID in dependentLinkIDs)
			{
				Link link = GetDiagram().GetLinkByID(linkID);
				link.Drag(point);
			}
		}

		/// <summary>
		/// Continuing the BeginDrag example, a cursor at (200, 150) puts the corner at (170, 140).
		/// Both coordinates are clamped to at least 5, and links receive the clamped corner.
		/// </summary>
		public virtual void Drag(Point point)
		{
			rectangle.X = point.X - dragPoint.X;
			rectangle.Y = point.Y - dragPoint.Y;

			rectangle.X = Math.Max(5, rectangle.X);
			rectangle.Y = Math.Max(5, rectangle.Y);
			DragDependentLink(new Point(rectangle.X, rectangle.Y));
		}
		
		/// <summary>
		/// Description	: Get the guide line which is the Nearest From the Original 
		///					Point. It can either be on the smaller side or larger side.
		/// Parameters	:
		///		- originalPoint		: The original point	
		///		- guidelineUnit		: The gap size between the grid.
		/// </summary>
		protected int GetNearestPointOffset(int originalPoint, int guidelineUnit)
		{
			if (originalPoint%guidelineUnit > guidelineUnit/2)
			{
				return guidelineUnit;
			}
			else
			{
				return 0;
			}
		}

		/// <summary>
		/// Snaps the chosen edge or centre to the nearest multiple of guideline and converts the
		/// result back to a top-left corner; guideline must be non-zero for the integer divisions.
		/// An unmatched alignment leaves that coordinate at 0, both coordinates are clamped at 0
		/// rather than 5, and dependent links then follow.
		/// </summary>
		public virtual void AlignGuideline(int guideline, Util.VerticalAlignment verticalAlignment, Util.HorizontalAlignment horizontalAlignment)
		{
			int newX = 0;
			int newY = 0;

			switch (verticalAlignment)
			{
				case Util.VerticalAlignment.Top:
					newY = (rectangle.Top/guideline)*guideline;
					newY += GetNearestPointOffset(rectangle.Top, guideline);
					break;
				case Util.VerticalAlignment.Middle:
					// Example: Y 40 and height 30 give centre 55, so 50 - 15 = 35; 55 % 10 is not
					// above 5, so Y stays 35 and the centre lands on 50.
					newY = ((rectangle.Y + rectangle.Height/2)/guideline)*guideline - rectangle.Height/2;
					newY += GetNearestPointOffset(rectangle.Y + rectangle.Height/2, guideline);
					break;
				case Util.VerticalAlignment.Bottom:
					newY = (rectangle.Bottom/guideline)*guideline - rectangle.Height;
					newY += GetNearestPointOffset(rectangle.Bottom, guideline);
					break;
				default:
					break;
			}

			switch (horizontalAlignment)
			{
				case Util.HorizontalAlignment.Left:
					newX = (rectangle.Left/guideline)*guideline;
					newX += GetNearestPointOffset(rectangle.Left, guideline);
					break;
				case Util.HorizontalAlignment.Centre:
					newX = ((rectangle.X + rectangle.Width/2)/guideline)*guideline - rectangle.Width/2;
					newX += GetNearestPointOffset(rectangle.X + rectangle.Width/2, guideline);
					break;
				case Util.HorizontalAlignment.Right:
					newX = (rectangle.Right/guideline)*guideline - rectangle.Width;
					newX += GetNearestPointOffset(rectangle.Right, guideline);
					break;
				default:
					break;
			}
			rectangle.X = Math.Max(0,newX);
			rectangle.Y = Math.Max(0, newY);
			
			DragDependentLink(new Point(rectangle.X, rectangle.Y));
		}

		/// <summary>
		/// Handles run clockwise from the top-left: 1 top-left, 2 top-middle, 3 top-right, 4
		/// right-middle, 5 bottom-right, 6 bottom-middle, 7 bottom-left, 8 left-middle. Any other
		/// number falls back to the top-left corner.
		/// </summary>
		public Point GetHandle(int handleNumber)
		{
			int x, y;
			int xcentre = rectangle.X + rectangle.Width/2;
			int ycentre = rectangle.Y + rectangle.Height/2;

			x = rectangle.X;
			y = rectangle.Y;

			switch (handleNumber)
			{
				case 1:
					x = rectangle.X;
					y = rectangle.Y;
					break;

				case 2:
					x = xcentre;
					y = rectangle.Y;
					break;
						
				case 3:
					x = rectangle.Right;
					y = rectangle.Y;
					break;
						
				case 4:
					x = rectangle.Right;
					y = ycentre;
					break;
						
				case 5:
					x = rectangle.Right;
					y = rectangle.Bottom;
					break;
						
				case 6:
					x = xcentre;
					y = rectangle.Bottom;
					break;
						
				case 7:
					x = rectangle.X;
					y = rectangle.Bottom;
					break;
						
				case 8:
					x = rectangle.X;
					y = ycentre;
					break;
			}
			return new Point(x, y);
		}

		public Rectangle GetHandleRectangle(int handleNumber)
		{
			Point point = GetHandle(handleNumber);
			// A 7x7 square, three pixels on each side of the handle point.
			return new Rectangle(point.X-3, point.Y-3, 7, 7);
		}

		/// <summary>
		/// Returns the first handle whose square contains the point, or 0 for none, so on small
		/// shapes with overlapping squares the lower number wins.
		/// </summary>
		public int GetHitHandle(Point point)
		{
			for (int i = 1; i <= 8; i++)
			{
				if (GetHandleRectangle(i).Contains(point))
				{
					return i;
				}
			}
			return 0;
		}
		
		/// <summary>
		/// Gives three points on row y, at the left edge, horizontal centre and right edge; y is
		/// not checked against the rectangle.
		/// </summary>
		public virtual List<Point> GetIntersactionPointAtY(int y)
		{
			List<Point> points = new List<Point>();
			points.Add(new Point(GetRectangle().X, y));
			points.Add(new Point(GetRectangle().X + GetRectangle().Width/2, y));
			points.Add(new Point(GetRectangle().X + GetRectangle().Width, y));
			return points;
		}
		
		public Point GetCentre()
		{	
			return new Point(rectangle.X + rectangle.Width/2, rectangle.Y + rectangle.Height/2);
		}
		
		/// <summary>
		/// Moves only the edges the handle controls and keeps the opposite edges fixed, never
		/// shrinking below minSize. Example: handle 5 on (10, 10, 50, 40) with minimum 20x20 and
		/// point (15, 100) gives right 30 and bottom 100, so the result is (10, 10, 20, 90). An
		/// unknown handle leaves the edges unchanged.
		/// </summary>
		public virtual void MoveHandleTo(Point point, int handleNumber, System.Drawing.Size minSize)
		{
			int left = rectangle.Left;
			int top = rectangle.Top;
			int right = rectangle.Right;
			int bottom = rectangle.Bottom;

			point.X = Math.Max(0, point.X);
			point.Y = Math.Max(0, point.Y);

			switch (handleNumber)
			{
				case 1:
					left = (point.X < right-minSize.Width) ? point.X : right - minSize.Width;
					top = (point.Y < bottom-minSize.Height) ? point.Y : bottom - minSize.Height;
					break;

				case 2:
					top = (point.Y < bottom-minSize.Height) ? point.Y : bottom - minSize.Height;
					break;
						
				case 3:
					right = (point.X > left + minSize.Width) ? point.X : left + minSize.Width;
					top = (point.Y < bottom-minSize.Height) ? point.Y : bottom - minSize.Height;
					break;
						
				case 4:
					right = (point.X > left + minSize.Width) ? point.X : left + minSize.Width;
					break;
						
				case 5:
					right = (point.X > left + minSize.Width) ? point.X : left + minSize.Width;
					bottom = (point.Y > top + minSize.Height) ? point.Y : top + minSize.Height;
					break;
						
				case 6:
					bottom = (point.Y > top + minSize.Height) ? point.Y : top + minSize.Height;
					break;
						
				case 7:
					left = (point.X < right-minSize.Width) ? point.X : right - minSize.Width;
					bottom = (point.Y > top + minSize.Height) ? point.Y : top + minSize.Height;
					break;
						
				case 8:
					left = (point.X < right-minSize.Width) ? point.X : right - minSize.Width;
					break;
			}

			// Update the Aspect Ratio for specific Location
			int width = right - left;
			int height = bottom - top;

			// Both sides become the larger of the two, so the shape ends up square.
			if (IsFixedAspectRatio() == true)
			{
				width = Math.Max(width, height);
				height = Math.Max(width, height);
			}

			Rectangle newRect = new Rectangle(left, top, width, height);
			// Goes through the virtual SetRectangle so that subclass overrides apply.
			SetRectangle(newRect);
		}
		
		public virtual bool IntersectsWith(Rectangle rectangle)
		{
			return this.rectangle.IntersectsWith(rectangle);
		}
		
		public void SetResizeHandle(int resizeHandle)
		{
			this.resizeHandle = resizeHandle;
		}
		
		public int GetResizeHandle()
		{
			return resizeHandle;
		}

		public void RollOver()
		{
			state = State.RollOver;
		}

		public void RollOut()
		{
			state = State.None;
		}

		public void RollOverInvalid()
		{
			state = State.RollOverInvalid;
		}
		
		public bool IsRolledOver()
		{
			if (state == State.RollOver || state == State.RollOverInvalid)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Shifts the rectangle with no clamping and without moving dependent links, unlike Drag.
		/// </summary>
		public void Translate(int x, int y)
		{
			rectangle.X = rectangle.X + x;
			rectangle.Y = rectangle.Y + y;
		}
		
		public void SetEditingText(string text)
		{
			editingText = text; 
		}
		
		public string GetEditingText()
		{
			return editingText;
		}
		
		/// <summary>
		/// Description	: Get the overall possible rectangle length which includes text.
		/// </summary>
		public Rectangle GetRectangleIncludeText()
		{
			int newX, newY, newWidth, newHeight, right, bottom;
			Rectangle location = GetRectangle();
			TextSetter textSetter = TextSetterFactory.GetFactory().Factory(this);
			Rectangle textRectangle = textSetter.GetTextRectangle();
			newX = Math.Min(location.X, textRectangle.X);
			newY = Math.Min(location.Y, textRectangle.Y);
			right = Math.Max(location.Right, textRectangle.Right);
			bottom = Math.Max(location.Bottom, textRectangle.Bottom);
			newWidth = right - newX;
			newHeight = bottom - newY;

			return new Rectangle(newX, newY, newWidth, newHeight);
		}

		/// <summary>
		/// Validation for each of the location object. 
		///
		/// Return true if object does not have validation and override
		/// for validation if needed.
		/// </summary>
		public virtual bool IsValid()
		{
			return true;
		}

		/// <summary>
		/// Description	: Cloned this Location.
		/// Returns		: New Cloned Location
		/// </summary>
		public virtual Location Clone()
		{
			Stream stream = new MemoryStream();
			BinaryFormatter objBinaryFormatter = new BinaryFormatter();
			objBinaryFormatter.Serialize(stream, this);
			stream.Position = 0;
			return ((Location)(objBinaryFormatter.Deserialize(stream)));
		}

		/// <summary>
		/// Copies all nine base fields into another location after a subclass has built it. The
		/// link ID list is rebuilt, so the two locations never share it.
		/// </summary>
		protected void FillLocationFields(Location location)
		{
			location.minimumRectangle = minimumRectangle;
			location.rectangle = rectangle;
			location.state = state;
			location.dragPoint = dragPoint;
			location.resizeHandle = resizeHandle;
			location.editingText = editingText;
			location.id = id;
			location.d = d;
			location.dependentLinkIDs = new List<uint>();
			foreach (uint id in dependentLinkIDs)
			{
				location.dependentLinkIDs.Add(id);
			}
		}
		
		public uint GetID()
		{
			return id;
		}
		
		public Diagram GetDiagram()
		{
			return DiagramDatabase.GetInstance().GetDiagramByID(d);
		}
		
		public virtual bool IsEditable()
		{
			return false;
		}
		
		public virtual bool HasMultipleText()
		{
			return false;
		}
		
		protected virtual bool IsFixedAspectRatio()
		{
			return false;
		}
		
		protected virtual float GetHeightToWidthAspectRatio()
		{
			return 1.0f;
		}
		
		public virtual bool IsMovable()
		{
			return true;
		}
		
		public virtual bool IsBackground()
		{
			return false;
		}

		public virtual ModelElement GetModelElement()
		{
			return null;
		}
		
		public void SetRectangleHeight(int newHeight)
		{
			int x = GetRectangle().X;
			int y = GetRectangle().Y;
			int width = GetRectangle().Width;
			int height = GetRectangle().Height;
			SetRectangle(new Rectangle(x, y, width, newHeight));
		}
		
		public void SetRectangleWidth(int newWidth)
		{
			int x = GetRectangle().X;
			int y = GetRectangle().Y;
			int width = GetRectangle().Width;
			int height = GetRectangle().Height;
			SetRectangle(new Rectangle(x, y, newWidth, height));
		}
		
		public virtual bool HasEditTool()
		{
			return false;
		}
		
		public virtual Rectangle GetEditToolRectangle()
		{
			return new Rectangle(0,0,0,0);
		}
		
		public virtual System.Drawing.Rectangle GetPopupRectangle()
		{
			return new Rectangle(0,0,0,0);
		}
		
		public void AddDependentLink(Link link)
		{
			dependentLinkIDs.Add(link.GetID());
		}
		
		/// <summary>
		/// Returns the live list, so a caller's changes alter which links follow drags.
		/// </summary>
		public List<uint> GetDependentLink()
		{
			return dependentLinkIDs;
		}
		
		/// <summary>
		/// Also restores the position stored in the minimum rectangle, which is the construction
		/// position unless SetMinimumRectangle changed it.
		/// </summary>
		public void RestoreDefaultSize()
		{
			rectangle = new Rectangle(
				minimumRectangle.X, 
				minimumRectangle.Y, 
				minimumRectangle.Width, 
				minimumRectangle.Height);
		}
		
		public virtual string GetTypeName()
		{
			return "Location";
		}
		
		public virtual bool CanCopyPaste()
		{
			return true;
		}
		
		public virtual bool CanResize()
		{
			return true;
		}
	}
}
