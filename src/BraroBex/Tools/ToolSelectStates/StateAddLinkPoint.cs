/*
 * A select-tool state that inserts a new bend point on a link where the user pressed and lets the
 * user drag it. The constructor adds the point at the nearest spot on the hit segment and takes an
 * editor snapshot. Mouse moves drag the point, and real dragging starts only once the pointer has
 * left a small radius around the press. Mouse up either ends the drag and records a snapshot
 * command, or removes the point again if it never moved, and then hands control back to the
 * single-link state.
 */
using System;
using System.Collections.Generic;
using BraroBex.BraroBex.Diagrams;
using BraroBex.Extenral.DrawingLibrary;
using System.Drawing;
using BraroBex.BraroBex.Editors;

namespace BraroBex.BraroBex.Tools.ToolSelectStates
{
	class StateAddLinkPoint : State
	{
		Link selectedLink;
		int index;
		bool hasBegun;
		bool hasMoved;
		/// <summary>
		/// Distance in pixels the pointer must pass before dragging begins; a press at (10,10)
		/// moved to (13,13) is about 4.24 away, so BeginDrag is not called yet.
		/// </summary>
		readonly int MIN_DISTANCE_FOR_ADDLINK = 5;
		Point firstPoint;

		public StateAddLinkPoint(ToolSelect toolSelect, Link link, Point point)
			: base(toolSelect)
		{
			this.selectedLink = link;
			
			Point locationPoint = link.GetNearestPoint(point);
			// Point.Empty is the miss value from GetNearestPoint; on a miss no point is added and
			// the state goes straight back to the single-link state.
			if (locationPoint != Point.Empty) // It hit the line
			{
				int lineNo = link.GetHitLineNo(point);
				// The returned index names the new point in the later Drag, EndDrag and
				// RemovePointAt calls.
				index = selectedLink.AddPoint(locationPoint, lineNo);
				firstPoint = locationPoint;
				// The snapshot is taken after the point is inserted and before any drag; OnMouseUp
				// pairs it with AddSnapShotCommand when the point moved.
				toolSelect.GetEditor().TakeSnapShot();
			}
			else
			{
				SetState(new StateOneLink(this.toolSelect, this.toolSelect.GetEditor().GetDiagram(), selectedLink));
			}
		}

		public override void OnMouseMove(Editor editor, System.Windows.Forms.MouseEventArgs e)
		{
			Point point = new Point(e.X, e.Y);
			if (!hasBegun && (Utils.Distance(firstPoint, point) > MIN_DISTANCE_FOR_ADDLINK))
			{
				selectedLink.BeginDrag(index, point);
				hasBegun = true;
				hasMoved = true;
			}

			// Drag runs on every move, including moves before the threshold is crossed.
			selectedLink.Drag(index, point);
			if (BraroBexProperties.GetInstance().GetIsSnappedToGuideline())
				selectedLink.AlignGuideline(index, BraroBexProperties.GetInstance().GetGuidelineUnit());

			editor.ChangeDiagramPosition();

		}

		public override void OnMouseUp(Editor editor, System.Windows.Forms.MouseEventArgs e)
		{
			if (index != -1)
			{
				if (hasMoved)
				{
					selectedLink.EndDrag(index);
					editor.AddSnapShotCommand();

					List<LinkPoint> points = selectedLink.GetLinkPoints();
					if (index < points.Count)
					{
						Point point = points[index].GetPoint();
					}
				}
				else
				{
					// A click without a drag removes the inserted point, so the link keeps its
					// earlier shape.
					selectedLink.RemovePointAt(index);
				}
			}
			SetState(new StateOneLink(toolSelect, editor.GetDiagram(), selectedLink));
		}

		// Override methods

		public override void Validate(Editor editor)
		{
			// If the link has become invalid, for example after being removed, the tool falls back
			// to the no-selection state.
			if (selectedLink != null && !selectedLink.IsValid())
			{
				SetState(new StateNone(toolSelect, editor.GetDiagram()));
			}
		}
	} // End class State-AddLinkPoint
} // End namespace
