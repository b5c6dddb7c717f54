/*
 * A tool that draws a synchronous message between lifelines. A press on a lifeline creates a
 * straight message link at the press height and adds it to the diagram. While the pointer is over
 * the start lifeline, mouse moves rebuild the link as a C-shaped self-message, and elsewhere as a
 * straight message, then track the end point. A release on a lifeline fixes the end, registers a
 * straight message with both lifelines, records a command and switches to text editing. A release
 * anywhere else removes the pending link.
 */
using System;
using BraroBex.BraroBex.Diagrams;
using BraroBex.Extenral.DrawingLibrary;
using BraroBex.BraroBex.Editors;
using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams.Links;

namespace BraroBex.BraroBex.Tools
{
	class ToolSynchronousMessage : ToolRelationship
	{
		/// <summary>
		/// Supplies the vertical position of each newly created link; it is reset whenever the link
		/// type changes.
		/// </summary>
		Point mouseDownPoint;

		public ToolSynchronousMessage(Editor editor)
			: base(editor)
		{
			type = Type.SynchronousMessage;
		}

		/// <summary>
		/// Only lifelines can start, be rolled over or end a message.
		/// </summary>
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
			// Without a link in progress there is nothing to end, so no location is valid.
			if (link == null)
			{
				return false;
			}

			Location startLocation = link.GetStartLocation();

			if (location is LocationLifeline)
			{
				return true;
			}

			return false;
		}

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
			// Editable links start with empty text, which the user fills in once the tool switches
			// to text editing.
			if (link.IsEditable())
			{
				link.SetLinkText("");
			}
		}

		public override void OnMouseDown(Editor editor, MouseEventArgs e)
		{
			diagram = editor.GetDiagram();
			Location location = diagram.GetHitLocation(new Point(e.X, e.Y));

			if (location != null && IsValidStartLocation(location))
			{
				mouseDownPoint = new Point(e.X, e.Y);
				startLocation = location;
				// The first link is always the straight kind; OnMouseMove swaps its type when
				// needed.
				link = CreateLink(Link.Type.LinkYOnlyMessage, diagram, location);
				AddLinkTexts(link);
				diagram.AddNewLink(link);
			}
		}

		/// <summary>
		/// Sets the relationship and link fields and returns the link, placed at mouseDownPoint.Y;
		/// a C-shape takes the height in its constructor, a straight message through SetY.
		/// </summary>
		private Link CreateLink(Link.Type linkType, Diagram diagram, Location startLocation)
		{
			relationship = Relationships.RelationshipFactory.GetFactory().Factory(Relationships.Relationship.Type.SynchronousMessage);
			link = null;
			if (linkType == Link.Type.LinkCShape)
			{
				link = new LinkCShape(diagram, startLocation, relationship, mouseDownPoint.Y);
			}
			else
			{
				link = new LinkYOnlyMessage(diagram, startLocation, relationship);
				LinkYOnlyMessage lym = (LinkYOnlyMessage)link;
				lym.SetY(mouseDownPoint.Y);
			}
			return link;
		}

		private Link.Type GetLinkType(Location startLocation, Location endLocation)
		{
			// The same lifeline at both ends gives a self-message; a null end gives a straight
			// one.
			if (endLocation == startLocation)
			{
				return Link.Type.LinkCShape;
			}
			else
			{
				return Link.Type.LinkYOnlyMessage;
			}
		}

		public override void OnMouseMove(Editor editor, MouseEventArgs e)
		{
			Point point = new Point(e.X, e.Y);
			Diagram diagram = editor.GetDiagram();
			Location location = diagram.GetHitLocation(point);

			if (location != null)
			{
				if (IsValidRollOverLocation(location))
					diagram.RollOver(location);
				else
				{
					diagram.RollOutAllLocations();
					diagram.RollOverInvalid(location);
				}
			}
			else
				diagram.RollOutAllLocations();

			if (link != null)
			{
				Link.Type linkType = GetLinkType(startLocation, location);
				// On a type change the old link is replaced and the new one starts at the
				// pointer's height: press A at (50,100), move over A at (52,130) gives a C-shape
				// at Y 130, and moving on to lifeline B gives a straight link at Y 130.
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
			// A null diagram means no press has been handled yet.
			if (diagram == null)
				return;

			Location location = diagram.GetHitLocation(new Point(e.X, e.Y));

			if (location != null && IsValidEndLocation(location))
			{
				endLocation = location;
				Link.Type linkType = GetLinkType(startLocation, endLocation);

				SetMouseUpPoint(new Point(e.X, e.Y));
				if (linkType == Link.Type.LinkYOnlyMessage)
				{
					// Only the straight message takes its height from the release point and is
					// added to both lifelines; the C-shape only gets its end location.
					LinkYOnlyMessage message = (LinkYOnlyMessage)link;
					message.SetPointY(mouseUpPoint);
					AlignEndPointToGuidelineIfNeed();

					link.SetEndLocation(endLocation);

					((LocationLifeline)startLocation).AddLink(message);
					((LocationLifeline)endLocation).AddLink(message);
				}
				else
				{
					link.SetEndLocation(endLocation);
				}

				AddCommand();
				diagram.RollOutAllLocations();
				editor.SetTool(Tool.Type.EditText);
				editor.SetEditingLink(link);
				// Clearing the field stops later moves from changing the finished link.
				link = null;
			}
			else
			{
				RemoveAddLink();
			}		
		}
	}
} // End name space
