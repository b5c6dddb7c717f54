/*
 * A select-tool state for when exactly one location is selected. OnMouseDown records the editor
 * and the press point, and then the base class dispatches the press to the OnClicked overrides
 * here. Shift-clicks on locations or links go to the multi-selection state. A press on a resize
 * handle starts a resize, and a press on another location starts moving it. A double-click on the
 * selected editable location switches the editor to text editing. Mouse moves update a cursor
 * field that GetCursor returns, showing resize arrows over handles.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Commands;
using BraroBex.BraroBex.Editors;

namespace BraroBex.BraroBex.Tools.ToolSelectStates
{
	class StateOneLocation : State
	{
		Location selectedLocation;
		/// <summary>
		/// Set in OnMouseDown; the click helpers read editor and hitPoint, so they rely on a mouse
		/// down having run first.
		/// </summary>
		Editor editor;
		Point hitPoint;
		System.Windows.Forms.Cursor cursor;

		public StateOneLocation(ToolSelect toolSelect, Diagram diagram, Location location)
			: base(toolSelect)
		{
			this.selectedLocation = location;
			selectedLocation.Select();
			toolSelect.GetEditor().ChangeDiagramSelection();
		}

		/// <summary>
		/// Returns true when it handled the click by changing state or tool; false tells the caller
		/// to fall back to the base handling. The checks run in order: Shift, resize handle, a
		/// different location, then double-click.
		/// </summary>
		bool CheckSelectedLocationDoubleClickAndShiftClickChanged(Location location)
		{
			bool flag = true;
			// A handle above 0 means the press landed on a resize handle of the selected location.
			int handle = selectedLocation.GetHitHandle(hitPoint);
			Diagram diagram = editor.GetDiagram();

			if (toolSelect.IsShiftPressed())
			{
				List<Location> locations = diagram.GetSelectedLocations();
				// Shift-click toggles membership: a location already in the selection is
				// unselected and dropped from the list passed to the new state.
				if (locations.Contains(location))
				{
					location.Unselect();
					locations.Remove(location);
				}
				else
				{
					locations.Add(location);
				}
				List<Link> links = diagram.GetSelectedLinks();
				SetState(new StateMultipleObjects(toolSelect, diagram, locations, links));
			}
			else if (handle > 0)
			{
				SetState(new StateResize(toolSelect, selectedLocation, handle));
			}
			else if (location != selectedLocation)
			{
				// The old selection is cleared before moving the newly clicked location.
				selectedLocation.Unselect();
				SetState(new StateMoveLocation(toolSelect, location));
			}
			else if (IsDoubleClick() && location.IsEditable())
			{
				// For a location holding several texts, the text under the press point is chosen
				// before editing starts.
				if (selectedLocation is MultipleTextsLocation)
				{
					MultipleTextsLocation temp = (MultipleTextsLocation)selectedLocation;
					temp.SelectTextAtPoint(hitPoint);
				}
				editor.SetTool(Tool.Type.EditText);
				editor.SetEditingLocation(selectedLocation);
			}
			else
			{
				flag = false;
			}

			return flag;
		}

		/// <summary>
		/// Toggles the link in the selected-links list, keeping the selected locations, and moves
		/// to the multi-selection state with both lists.
		/// </summary>
		void AddLinkAndSetStateToStateMultipleObjects(Link link)
		{
			Diagram diagram = editor.GetDiagram();
			List<Location> locations = diagram.GetSelectedLocations();
			List<Link> links = diagram.GetSelectedLinks();

			if (links.Contains(link))
			{
				link.UnSelect();
				links.Remove(link);
			}
			else
			{
				links.Add(link);
			}

			SetState(new StateMultipleObjects(toolSelect, diagram, locations, links));
		}

		/// <summary>
		/// All three link-click overrides behave the same way: Shift adds or removes the link from
		/// the selection; otherwise the location is unselected and the base class handles the
		/// click.
		/// </summary>
		protected override void OnClickedOnLinkText(Link link, int index)
		{
			if (toolSelect.IsShiftPressed())
			{
				AddLinkAndSetStateToStateMultipleObjects(link);
			}
			else
			{
				selectedLocation.Unselect();
				base.OnClickedOnLinkText(link, index);
			}
		}

		protected override void OnClickedOnLinkPoint(Link link, int index)
		{
			if (toolSelect.IsShiftPressed())
			{
				AddLinkAndSetStateToStateMultipleObjects(link);
			}
			else
			{
				selectedLocation.Unselect();
				base.OnClickedOnLinkPoint(link, index);
			}
		}

		protected override void OnClickedOnLink(Link link, Point hitPoint)
		{
			if (toolSelect.IsShiftPressed())
			{
				AddLinkAndSetStateToStateMultipleObjects(link);
			}
			else
			{
				selectedLocation.Unselect();
				base.OnClickedOnLink(link, hitPoint);
			}
		}

		protected override void OnClickedOnMovableLocation(Location location)
		{
			if (!CheckSelectedLocationDoubleClickAndShiftClickChanged(location))
			{
				base.OnClickedOnMovableLocation(location);
			}
		}

		// Override methods
		protected override void OnClickedOnLocation(Diagram diagram, Location location)
		{
			if (!CheckSelectedLocationDoubleClickAndShiftClickChanged(location))
			{
				base.OnClickedOnLocation(diagram, location);
			}
		}

		protected override void OnClickedOnNothing(Point hitPoint)
		{
			// A press that hits no object can still land on a handle of the selected location,
			// which starts a resize; otherwise the selection is cleared.
			int handle = selectedLocation.GetHitHandle(hitPoint);
			if (handle > 0)
			{
				SetState(new StateResize(toolSelect, selectedLocation, handle));
			}
			else
			{
				selectedLocation.Unselect();
				base.OnClickedOnNothing(hitPoint);
			}
		}

		public override void OnMouseDown(Editor editor, System.Windows.Forms.MouseEventArgs e)
		{
			// Both values are stored before the base call because the click handlers it dispatches
			// to read them.
			hitPoint = new System.Drawing.Point(e.X, e.Y);
			this.editor = editor;
			base.OnMouseDown(editor, e);
		}

		public override void OnMouseUp(Editor editor,
			System.Windows.Forms.MouseEventArgs e)
		{
		}

		/// <summary>
		/// Maps handle numbers 1 to 8 to resize cursors; handles that share an axis share a cursor
		/// (1 and 5, 2 and 6, 3 and 7, 4 and 8), and any other value gives the arrow.
		/// </summary>
		System.Windows.Forms.Cursor GetCursorByHandle(int resizeHandle)
		{
			System.Windows.Forms.Cursor cursor;
			switch (resizeHandle)
			{
				case 1:
					cursor = System.Windows.Forms.Cursors.SizeNWSE;
					break;

				case 2:
					cursor = System.Windows.Forms.Cursors.SizeNS;
					break;

				case 3:
					cursor = System.Windows.Forms.Cursors.SizeNESW;
					break;

				case 4:
					cursor = System.Windows.Forms.Cursors.SizeWE;
					break;

				case 5:
					cursor = System.Windows.Forms.Cursors.SizeNWSE;
					break;

				case 6:
					cursor = System.Windows.Forms.Cursors.SizeNS;
					break;

				case 7:
					cursor = System.Windows.Forms.Cursors.SizeNESW;
					break;

				case 8:
					cursor = System.Windows.Forms.Cursors.SizeWE;
					break;

				default:
					cursor = System.Windows.Forms.Cursors.Arrow;
					break;
			}
			return cursor;
		}

		public override void OnMouseMove(Editor editor, System.Windows.Forms.MouseEventArgs e)
		{
			Point point = new Point(e.X, e.Y);
			if (selectedLocation.CanResize())
			{
				int resizeHandle = selectedLocation.GetHitHandle(point);
				// Over a handle, the resize cursor is kept and base move handling is skipped.
				if (resizeHandle > 0)
				{
					cursor = GetCursorByHandle(resizeHandle);
					return;
				}
			}

			base.OnMouseMove(editor, e);

			// Otherwise the cursor comes from the base state after its own move handling.
			System.Windows.Forms.Cursor temp = base.GetCursor();
			cursor = temp;
		}

		public override System.Windows.Forms.Cursor GetCursor()
		{
			return cursor;
		}

		public override void Validate(Editor editor)
		{
			if (selectedLocation != null && !selectedLocation.IsValid())
			{
				SetState(new StateNone(toolSelect, editor.GetDiagram()));
			}
		}
	}
}
