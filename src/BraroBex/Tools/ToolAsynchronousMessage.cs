/*
 * Lets the user draw an asynchronous message between lifelines by dragging the mouse. A press on a
 * lifeline builds a straight message at the press height and adds it to the diagram. Moving the
 * mouse updates the rollover highlights and the link's end point, and swaps in a C-shaped link
 * while the pointer is back on the start lifeline. A release on a lifeline sets the end, records
 * the command and hands the link to text editing; any other release discards it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Commands;
using BraroBex.BraroBex.Relationships;
using BraroBex.BraroBex.Editors;

namespace BraroBex.BraroBex.Tools
{
	class ToolAsynchronousMessage : ToolRelationship
	{
		/// <summary>
		/// Sets the link's vertical anchor. It is set on press and reset to the current pointer
		/// whenever OnMouseMove rebuilds the link as the other shape.
		/// </summary>
		private Point mouseDownPoint;

		public ToolAsynchronousMessage(Editor editor)
			: base(editor)
		{
            type = Type.AsynchronousMessage;
		}

		protected override bool IsValidStartLocation(Location location)
		{
			if (location is LocationLifeline)
			{
				return true;
			}
			return false;
		}

		protected override bool IsValidRollOverLocation(Location location)
		{
			if (location is LocationLifeline)
			{
				return true;
			}
			return false;
		}

		protected override bool IsValidEndLocation(Location location)
		{
			// A link only exists after a valid press, so a release with no drag in progress is
			// rejected.
			if (link == null)
			{
				return false;
			}

			if (location is LocationLifeline)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Does nothing, because this tool creates the link in OnMouseDown and sets its end in
		/// OnMouseUp.
		/// </summary>
		protected override void AddStartLocation(Location location)
		{
		}

		protected override void AddEndLocation(Location location)
		{
		}

		protected override void RemoveAddLink()
		{
			base.RemoveAddLink();
		}

		protected override void AddLinkTexts(Link link)
		{
			// Only editable links have their text cleared.
			if (link.IsEditable())
			{
				link.SetLinkText("");
			}
		}

		public override void OnMouseDown(Editor editor, MouseEventArgs e)
		{
			diagram = editor.GetDiagram();
			Location location = diagram.GetHitLocation(new Point(e.X, e.Y));
			if (location != null)
			{
				if (IsValidStartLocation(location))
				{
					mouseDownPoint = new Point(e.X, e.Y);

					startLocation = location;

					// A drag always starts as a straight message; OnMouseMove turns it into a C
					// shape if needed.
					link = CreateLink(Link.Type.LinkYOnlyMessage, diagram, location);
					AddLinkTexts(link);
					diagram.AddNewLink(link);
				}
			}
		}

		private Link CreateLink(Link.Type linkType, Diagram diagram, Location startLocation)
		{
			relationship = RelationshipFactory.GetFactory().Factory(Relationship.Type.AsynchronousMessage);
			link = null;
			// Both shapes are anchored at mouseDownPoint.Y: the C shape through its constructor,
			// the straight message through SetY.
			if (linkType == Link.Type.LinkCShape)
			{
				link = new LinkCShape(diagram, startLocation, relationship, mouseDownPoint.Y);
			}
			else
			{
				link = new Diagrams.Links.LinkYOnlyMessage(diagram, startLocation, relationship);
				Diagrams.Links.LinkYOnlyMessage linkMessage = (Diagrams.Links.LinkYOnlyMessage)link;
				linkMessage.SetY(mouseDownPoint.Y);
			}
			return link;
		}

		private Link.Type GetLinkType(Location startLocation, Location endLocation)
		{
			// Ending on the start lifeline gives a self message drawn as a C shape. Any other
			// location, including null when the pointer is over nothing, gives a straight message.
			if (endLocation == startLocation)
			{
				return Link.Type.LinkCShape;
			}
			return Link.Type.LinkYOnlyMessage;
		}

		public override void OnMouseMove(Editor editor, MouseEventArgs e)
		{
			Point point = new Point(e.X, e.Y);
			Diagram diagram = editor.GetDiagram();
			Location location = diagram.GetHitLocation(point);

			if (location == null)
			{
				diagram.RollOutAllLocations();
			}
			else
			{
				if (IsValidRollOverLocation(location))
				{
					diagram.RollOver(location);
				}
				else
				{
					// An invalid target is shown by clearing every highlight and then marking the
					// hovered location as invalid.
					diagram.RollOutAllLocations();
					diagram.RollOverInvalid(location);
				}
			}
			if (link != null)
			{
				Link.Type linkType = GetLinkType(startLocation, location);
				// A change of shape removes the old link and builds a new one. For example,
				// pressing at y 120 and dragging back onto the start lifeline at y 180 gives a C
				// shape anchored at y 180, because mouseDownPoint is reset first.
				if (linkType != link.GetLinkType())
				{
					mouseDownPoint = new Point(point.X, point.Y);

					diagram.RemoveLink(link);
					link = CreateLink(linkType, diagram, startLocation);
					AddLinkTexts(link);
					diagram.AddNewLink(link);

					link.SetEndPoint(point);
					AlignEndPointToGuidelineIfNeed();
				}
				else
				{
					link.SetEndPoint(point);
					AlignEndPointToGuidelineIfNeed();
				}
			}
			editor.ChangeDiagramPosition();
		}

		public override void OnMouseUp(Editor editor, MouseEventArgs e)
		{
			// The diagram field is only set by OnMouseDown, so a release with no earlier press is
			// ignored.
			if (diagram == null)
			{
				return;
			}
			Location location = diagram.GetHitLocation(new Point(e.X, e.Y));

			if (location == null)
			{
				RemoveAddLink();
			}
			else
			{
				if (IsValidEndLocation(location))
				{
					endLocation = location;

					Link.Type linkType = GetLinkType(startLocation, endLocation);
					SetMouseUpPoint(new Point(e.X, e.Y));
					// A straight message takes its second Y from the release point and is
					// registered with both lifelines; a C shape only gets its end location.
					if (linkType == Link.Type.LinkYOnlyMessage)
					{
						Diagrams.Links.LinkYOnlyMessage linkMessage = (Diagrams.Links.LinkYOnlyMessage)link;
						linkMessage.SetPointY(mouseUpPoint);
						AlignEndPointToGuidelineIfNeed();

						link.SetEndLocation(endLocation);
						((LocationLifeline)startLocation).AddLink(linkMessage);
						((LocationLifeline)endLocation).AddLink(linkMessage);
					}
					else
					{
						link.SetEndLocation(endLocation);
					}
					AddCommand();
					diagram.RollOutAllLocations();

					// After completion the editor switches to text editing of the new link.
					// Clearing link stops later moves from dragging it.
					editor.SetTool(Tool.Type.EditText);
					editor.SetEditingLink(link);

					link = null;
				}
				else
				{
					RemoveAddLink();
				}
			}
		}
	}
}
