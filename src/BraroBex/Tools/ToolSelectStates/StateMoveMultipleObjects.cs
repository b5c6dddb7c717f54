/*
 * Moves a group of selected locations and links together as a select-tool state. The constructor
 * takes an editor snapshot before anything moves. The first mouse move records the start point and
 * begins dragging each movable location and every link. Each move then drags them to a point that
 * may be snapped to the guideline grid. Mouse up ends the drags, adds the snapshot command and
 * returns to StateMultipleObjects with the same selection. In a sequence diagram editor the move
 * is horizontal only.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;

namespace BraroBex.BraroBex.Tools.ToolSelectStates
{
    class StateMoveMultipleObjects:State
    {
        private List<Location> selectedLocations;
        private List<Link> selectedLinks;
        /// <summary>
        /// Dragging begins on the first mouse move, not at construction. startPoint is only valid
        /// once this is true.
        /// </summary>
        private bool hasBegun = false;
        private Point startPoint;

        public StateMoveMultipleObjects(ToolSelect toolSelect, List<Location> locations, List<Link> links) :
            base(toolSelect)
        {

            selectedLocations = locations;
            selectedLinks = links;

            // must be called before move
            toolSelect.GetEditor().TakeSnapShot();
        }

        private Point GetAlignPoint(Point movePoint)
        {
            Point alignPoint;
            // Snapping rounds the offset from startPoint, not the absolute position, to the
            // guideline unit. The unit must be non-zero, because % and / would throw with 0.
            if ((BraroBexProperties.GetInstance().GetIsSnappedToGuideline()))
            {
                int guideline = BraroBexProperties.GetInstance().GetGuidelineUnit();
                int deltaX = movePoint.X - startPoint.X;
                int deltaY = movePoint.Y - startPoint.Y;
                int remainderX = deltaX % guideline;
                int remainderY = deltaY % guideline;


                deltaX = (deltaX / guideline) * guideline;
                deltaY = (deltaY / guideline) * guideline;
                // The offset rounds up only when the remainder is more than half a unit. With unit
                // 10, an offset of 27 gives 30 and 25 gives 20. A negative offset truncates toward
                // zero: −7 gives 0.
                if (remainderX > guideline/2)
                {
                    deltaX += guideline;
                }

                if (remainderY > guideline / 2)
                {
                    deltaY += guideline;
                }

                alignPoint = new Point(startPoint.X + deltaX, startPoint.Y + deltaY);

            }
            else
            {
                alignPoint = new Point(movePoint.X, movePoint.Y);
            }
            return alignPoint;
        }
        
        public override void OnMouseMove(Editor editor, MouseEventArgs e)
        {
            Point movePoint = new Point(e.X, e.Y);

            if (!hasBegun)
            {
                startPoint = new Point(movePoint.X, movePoint.Y);
                
                foreach (Location location in selectedLocations)
                {
                    // Only movable locations begin a drag, which matches the same filter in
                    // OnMouseUp.
                    if (location.IsMovable())
                    {
                        location.BeginDrag(movePoint);
                    }
                }

                foreach (Link link in selectedLinks)
                {
                    link.BeginDrag(movePoint);
                }

                hasBegun = true;
            }

            // In a sequence diagram editor, Y is pinned to the start point, so only the horizontal
            // offset applies.
            if (editor is SequenceDiagramEditor)
            {
                movePoint = new Point(movePoint.X, startPoint.Y);

            }
            
            Point alignPoint;
            foreach (Location location in this.selectedLocations)
            {
                if (location.IsMovable())
                {
                    // Every element gets the same aligned point, so the group keeps its layout.
                    alignPoint = GetAlignPoint(movePoint);
                    location.Drag(alignPoint);
                }
                
            }

            Point alignMovePoint;
            foreach (Link link in this.selectedLinks)
            {
                alignMovePoint = GetAlignPoint(movePoint);

                link.Drag(alignMovePoint);

            }
            // Runs after every move so the diagram's position reflects the dragged elements.
            editor.ChangeDiagramPosition();
        }

        public override void OnMouseUp(Editor editor, MouseEventArgs e)
        {
            foreach (Location location in this.selectedLocations)
            {
                if (location.IsMovable())
                {
                    location.EndDrag();
                }
            }

            foreach (Link link in this.selectedLinks)
            {
                link.EndDrag();
            }

            // Pairs with the snapshot taken in the constructor.
            editor.AddSnapShotCommand();

            this.SetState(new StateMultipleObjects(toolSelect, editor.GetDiagram(), this.selectedLocations, this.selectedLinks));

        }

        public override Cursor GetCursor()
        {
            return Cursors.SizeAll;
        }

        

        
    }
}
