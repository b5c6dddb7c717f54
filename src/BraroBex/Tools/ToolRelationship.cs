/*
 * Base for tools that draw a link by dragging from one element to another. Mouse down hit-tests a
 * start element and, if it is valid, lets the subclass create the link. Mouse move marks hovered
 * elements as valid or invalid and drags the link's free end. Mouse up either attaches the end,
 * records the command and returns to selection, or removes the half-built link. The fields carry
 * this state between the three mouse events, so they are meaningful only in that order.
 */
using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Relationships;

namespace BraroBex.BraroBex.Tools
{
    abstract class ToolRelationship : Tool
    {
        /// <summary>
        /// Set on mouse down and reused on mouse up; while it is null, mouse up does nothing.
        /// </summary>
        protected Diagram diagram;
        /// <summary>
        /// Created by the subclass in AddStartLocation; a non-null value means a drag is in
        /// progress.
        /// </summary>
        protected Link link;
        protected Location startLocation;
        protected Location endLocation;
        protected Relationship relationship;
        /// <summary>
        /// Point where the link was dropped on a valid end; it is set before AddEndLocation runs.
        /// </summary>
        protected Point mouseUpPoint;

        public ToolRelationship(Editor editor)
            : base(editor)
        {
        }

        protected void SetMouseUpPoint(Point point)
        {
            mouseUpPoint = new Point(point.X, point.Y);
        }

        public override void OnMouseDown(Editor editor, MouseEventArgs e)
        {
            diagram = editor.GetDiagram();
            Location location = diagram.GetHitLocation(new Point(e.X, e.Y));
            // A click on empty space or on an invalid element creates no link.
            if (location != null && IsValidStartLocation(location))
            {
                PerformActionBeforeAddLink();

                // startLocation is set before the subclass builds the link, so hover checks switch
                // to end-location rules during the drag.
                startLocation = location;
                AddStartLocation(location);
            }
        }

        protected virtual bool IsValidStartLocation(Location location)
        {
            if (location is LocationFrame)
            {
                return false;
            }
            return true;
        }

        protected virtual bool IsValidEndLocation(Location location)
        {
            if (location is LocationFrame)
            {
                return false;
            }

            // Rejects linking an element to itself.
            if (location == startLocation)
            {
                return false;
            }

            return true;
        }

        protected virtual bool IsValidRollOverLocation(Location location)
        {
            if (location is LocationFrame)
            {
                return false;
            }

            // Before a start is chosen, hovering follows the start rules. Afterwards it follows
            // the end rules, so the start element shows as invalid.
            if (startLocation == null)
            {
                return IsValidStartLocation(location);
            }
            else
            {
                return IsValidEndLocation(location);
            }
        }

        public override void OnMouseMove(Editor editor, MouseEventArgs e)
        {
            Point point = new Point(e.X, e.Y);
            Diagram diagram = editor.GetDiagram();
            Location location = diagram.GetHitLocation(point);
            if (location != null)
            {
                // A valid target is highlighted. An invalid one clears all highlights and is
                // marked invalid, and empty space clears them all.
                if (IsValidRollOverLocation(location))
                {
                    diagram.RollOver(location);
                }
                else
                {
                    diagram.RollOutAllLocations();
                    diagram.RollOverInvalid(location);
                }
            }
            else
            {
                diagram.RollOutAllLocations();
            }

            if (link != null)
            {
                // While dragging, the free end follows the cursor and may snap to the guideline
                // grid.
                link.SetEndPoint(point);
                AlignEndPointToGuidelineIfNeed();
            }

            editor.ChangeDiagramPosition();
            base.OnMouseMove(editor, e);
        }

        protected virtual void SetNextTool()
        {
            // Clearing link ends the drag state before the editor switches back to selection.
            link = null;
            editor.SetTool(Tool.Type.Select);
        }

        public override void OnMouseUp(Editor editor, MouseEventArgs e)
        {
            if (diagram == null || link == null)
            {
                return;
            }

            Location location = diagram.GetHitLocation(new Point(e.X, e.Y));
            // A valid drop completes the link in order: record the end, let the subclass attach
            // it, run the after hook and record the command. Then highlights are cleared and the
            // tool moves on.
            if (location != null && IsValidEndLocation(location))
            {
                endLocation = location;
                SetMouseUpPoint(new Point(e.X, e.Y));
                AddEndLocation(location);

                PerformActionAfterAddLink(link);

                AddCommand();

                diagram.RollOutAllLocations();
                SetNextTool();
            }
            else
            {
                // An invalid drop removes the link that AddStartLocation already put on the
                // diagram.
                RemoveAddLink();
                editor.SetTool(Tool.Type.Select);
            }
        }

        protected virtual void RemoveAddLink()
        {
            diagram.RemoveLink(link);
            link = null;
        }

        /// <summary>
        /// Empty in the base; it runs after the link is completed and before the tool changes.
        /// </summary>
        protected virtual void AddCommand()
        {
        }

        protected virtual void AddLinkTexts(Link link)
        {
            // Non-editable links get no text; editable ones start with empty from, middle and to
            // labels.
            if (link.IsEditable())
            {
                link.SetLinkFromText("");
                link.SetLinkText("");
                link.SetLinkToText("");
            }
        }

        protected virtual void AddOneLinkText(Link link)
        {
            if (link.IsEditable())
            {
                // Sets only the middle label, for links that carry one text.
                link.SetLinkText("");
            }
        }

        protected abstract void AddStartLocation(Location location);

        protected abstract void AddEndLocation(Location location);

        protected virtual void AlignEndPointToGuidelineIfNeed()
        {
            if (BraroBexProperties.GetInstance().GetIsSnappedToGuideline())
            {
                // The snapping unit is read from the global properties on each move, so a settings
                // change applies on the next move.
                int unit = BraroBexProperties.GetInstance().GetGuidelineUnit();
                link.AlignGuidelineEndPoint(unit);
            }
        }
    }
}
