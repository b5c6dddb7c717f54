/*
 * Handles rubber-band selection from the point where the drag began. Each mouse move updates the
 * diagram's selection rectangle. Mouse up computes the final rectangle, collects every location
 * and link that intersects it, removes the rectangle, and picks the next state from how many of
 * each were found.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;

namespace BraroBex.BraroBex.Tools.ToolSelectStates
{
    class StateNetSelect:State
    {
        private Point startPoint;

        public StateNetSelect(ToolSelect toolSelect,Point point):
            base(toolSelect)
        {
            startPoint = point;
        }
        
        /// <summary>
        /// A press while the band is active is ignored.
        /// </summary>
        public override void OnMouseDown(Editor editor, MouseEventArgs e)
        {
           
        }

        public override void OnMouseMove(Editor editor, MouseEventArgs e)
        {
            Diagram diagram = editor.GetDiagram();

            diagram.SetSelectionRectangle(startPoint, new Point(e.X, e.Y));
            editor.ChangeDiagramPosition();
            
        }

        /// <summary>
        /// Collects, in diagram order, every link that intersects the rectangle, even if only
        /// partly.
        /// </summary>
        private List<Link> GetSelectedLinks(Diagram diagram, Rectangle rectangle)
        {
            List<Link> selectedElements = new List<Link>();

            foreach (Link link in diagram.GetLinks())
            {
                if (link.IntersectsWith(rectangle))
                {
                    selectedElements.Add(link);
                }
            }
            return selectedElements;

        }

        private List<Location> GetSelectedLocations(Diagram diagram, Rectangle rectangle)
        {
            List<Location> selectedLocations =new List<Location>();

            foreach (Location location in diagram.GetLocations())
            {
                if (location.IntersectsWith(rectangle))
                {
                    selectedLocations.Add(location);
                }
            }

            return selectedLocations;
        }
        public override void OnMouseUp(Editor editor, MouseEventArgs e)
        {
            Diagram diagram = editor.GetDiagram();
            List<Location> locations;
            List<Link> links;

            int numberLocations;
            int numberLinks;

            // The rectangle is set again from the release point, so the result is right even if no
            // move event arrived. It is then read back from the diagram.
            diagram.SetSelectionRectangle(startPoint, new Point(e.X, e.Y));
            Rectangle selectionRectangle = diagram.GetSelectionRectangle();
            
            locations = GetSelectedLocations(diagram, selectionRectangle);
            links = GetSelectedLinks(diagram, selectionRectangle);

            numberLocations = locations.Count;
            numberLinks = links.Count;

            diagram.RemoveSelectionRectangle();
            // Nothing gives StateNone. Exactly one link and no locations gives StateOneLink.
            // Exactly one location and no links gives StateOneLocation. Any other mix, such as one
            // of each or two links, gives StateMultipleObjects.
            if (numberLocations < 1 && numberLinks < 1)
            {
                SetState(new StateNone(toolSelect, editor.GetDiagram()));

            }
            else if (numberLinks == 1 && numberLocations < 1)
            {
                SetState(new StateOneLink(toolSelect, diagram, links[0]));
            }
            else if (numberLocations == 1 && numberLinks < 1)
            {
                SetState(new StateOneLocation(toolSelect, diagram, locations[0]));
            }
            else 
            {
               SetState(new StateMultipleObjects(toolSelect, diagram, locations, links));
            }
        }
    }
}
