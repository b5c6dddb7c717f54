/*
 * Lets the user draw a control flow link. Partitions and notes are refused as start, hover and end
 * targets, and all other checks are left to the base tool.
 */
using System;
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Commands;
using BraroBex.BraroBex.Relationships;
using BraroBex.BraroBex.Editors;

namespace BraroBex.BraroBex.Tools
{
	class ToolControlFlow : ToolRelationship
	{
		public ToolControlFlow(Editor editor)
			: base(editor)
		{
            type = Type.ControlFlow;
		}

		protected override bool IsValidStartLocation(Location location)
		{
			if (location is LocationPartition)
			{
				return false;
			}
			if (location is LocationNote)
			{
				return false;
			}

			return base.IsValidStartLocation(location);
		}

		protected override bool IsValidRollOverLocation(Location location)
		{
			if (location is LocationPartition)
			{
				return false;
			}
			if (location is LocationNote)
			{
				return false;
			}

			return base.IsValidRollOverLocation(location);
		}

		protected override bool IsValidEndLocation(Location location)
		{
			if (location is LocationPartition)
			{
				return false;
			}
			if (location is LocationNote)
			{
				return false;
			}
			return base.IsValidEndLocation(location);
		}

		/// <summary>
		/// Clears the text whether or not the link is editable.
		/// </summary>
		protected override void AddLinkTexts(Link link)
		{
			link.SetLinkText("");
		}

		/// <summary>
		/// Builds the link from a new control flow relationship at the pressed location, clears its
		/// text and adds it to the diagram before any end is known.
		/// </summary>
		protected override void AddStartLocation(Location location)
		{
			relationship = RelationshipFactory.GetFactory().Factory(Relationship.Type.ControlFlow);

			link = new Link(diagram, location, relationship);

			AddLinkTexts(link);
			diagram.AddNewLink(link);

		}
		/// <summary>
		/// Sets the end on the link created by AddStartLocation, so it must run after it.
		/// </summary>
		protected override void AddEndLocation(Location location)
		{
			link.SetEndLocation(location);
		}
	}
}
