/*
 * Draws a found message: a horizontal link that starts at a new found marker placed where the
 * mouse goes down and ends on a lifeline. Mouse-down adds the marker and a LinkYOnlyFoundMessage
 * to the sequence diagram. Each move makes the link end follow the pointer and keeps the marker
 * centred on the link's Y. Mouse-up over a lifeline other than the start attaches the link,
 * records a command and switches the editor to text editing on the link; otherwise the link and
 * marker are removed. The link, startLocation, endLocation, diagram and mouseUpPoint fields come
 * from ToolRelationship and carry state from mouse-down to mouse-up.
 */
using System;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.ModelElements;
using BraroBex.BraroBex.Commands;
using System.Windows.Forms;
using System.Drawing;
using BraroBex.BraroBex.Diagrams.Links;
using BraroBex.BraroBex.Relationships;

namespace BraroBex.BraroBex.Tools
{
    class ToolFoundMessage : ToolRelationship
    {
        public ToolFoundMessage(Editor editor) : base(editor)
        {
            type = Tool.Type.FoundMessage;
        }

        protected override bool IsValidStartLocation(Location location)
        {
            if (location is LocationLifeline)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// OnMouseMove uses this to highlight lifelines and mark any other hit location as invalid.
        /// </summary>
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
            // With no link in progress nothing is a valid end, and the end must differ from the
            // link's start.
            if (link == null)
            {
                return false;
            }

            Location startLocation = link.GetStartLocation();
            if (startLocation != null && location != startLocation
                && location is LocationLifeline)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Left empty because OnMouseDown creates the start marker and link itself.
        /// </summary>
        protected override void AddStartLocation(Location location)
        {
        }


        /// <summary>
        /// Sets the link height from mouseUpPoint, attaches the end and registers the link with
        /// both ends as lifelines. OnMouseUp does its own attach and registers only with the end
        /// lifeline.
        /// </summary>
        protected override void AddEndLocation(Location location)
        {
            LinkYOnly lyoLink = (LinkYOnly)link;
            lyoLink.SetPointY(mouseUpPoint);
            link.SetEndLocation(location);

            LocationLifeline linkStartLocation = (LocationLifeline)link.GetStartLocation();
            linkStartLocation.AddLink(lyoLink);
            LocationLifeline linkEndLocation = (LocationLifeline)location;
            linkEndLocation.AddLink(lyoLink);
        }

        protected override void RemoveAddLink()
        {
            base.RemoveAddLink();
        }
        /// <summary>
        /// Hands the finished link to the text editing tool, then clears link so later mouse events
        /// leave it alone.
        /// </summary>
        protected override void SetNextTool()
        {
            editor.SetTool(Tool.Type.EditText);
            editor.SetEditingLink(link);
            link = null;
        }

        public override void OnMouseDown(Editor editor, MouseEventArgs e)
        {
            // Storing the diagram here is what lets OnMouseUp know a mouse-down happened; until
            // then it returns early.
            diagram = editor.GetDiagram();
            // The cast throws InvalidCastException when the current diagram is not a
            // SequenceDiagram.
            SequenceDiagram sDiagram = (SequenceDiagram)diagram;
            startLocation = sDiagram.AddFound(new Point(e.X, e.Y));
            
            Relationship relationship = RelationshipFactory.GetFactory().Factory(Relationship.Type.FoundMessage);
            link = new LinkYOnlyFoundMessage(diagram, startLocation, relationship);
            link.AddDependentLocation(startLocation);
            // Uses the override below, which gives an editable link an empty label.
            AddLinkTexts(link);

            // The link is added now so it is drawn while the pointer is dragged.
            diagram.AddNewLink(link);
        }

        public override void OnMouseMove(Editor editor, MouseEventArgs e)
        {
            Point point = new Point(e.X, e.Y);
            Diagram diagram = editor.GetDiagram();
            Location hitLocation = diagram.GetHitLocation(point);
            if (hitLocation != null)
            {
                if (IsValidRollOverLocation(hitLocation))
                {
                    diagram.RollOver(hitLocation);
                }
                else
                {
                    diagram.RollOutAllLocations();
                    diagram.RollOverInvalid(hitLocation);
                }
            }
            else
            {
                diagram.RollOutAllLocations();
            }

            if (link != null)
            {
                link.SetEndPoint(point);
                AlignEndPointToGuidelineIfNeed();

                LinkYOnly linkYOnly = (LinkYOnly)link;

                // also move start location rectangle
                Rectangle startRectangle = startLocation.GetRectangle();
                // Centres the marker on the link height. With a 20-pixel-tall marker and a link Y
                // of 150, the marker's top becomes 140.
                startLocation.SetRectangle(new Rectangle(startRectangle.X, linkYOnly.GetY() - startRectangle.Height / 2,
                                            startRectangle.Width, startRectangle.Height));
            }

            editor.ChangeDiagramPosition();
        }

        public override void OnMouseUp(Editor editor, MouseEventArgs e)
        {
            if (diagram == null)
            {
                return;
            }

            Location hitLocation = diagram.GetHitLocation(new Point(e.X, e.Y));
            if (hitLocation != null && IsValidEndLocation(hitLocation))
            {
                endLocation = hitLocation;

                // The height comes from the mouse-up point, clamped by the link's SetPointY, and
                // is then aligned to a guideline if one applies.
                SetMouseUpPoint(new Point(e.X, e.Y));
                LinkYOnly lyoLink = (LinkYOnly)link;
                lyoLink.SetPointY(mouseUpPoint);
                AlignEndPointToGuidelineIfNeed();

                link.SetEndLocation(endLocation);
                LocationLifeline linkEndLocation = (LocationLifeline)endLocation;
                linkEndLocation.AddLink(lyoLink);

                // The command is recorded only after the end is attached and registered with the
                // lifeline.
                AddCommand();
                diagram.RollOutAllLocations();
                
                editor.SetTool(Tool.Type.EditText);
                editor.SetEditingLink(link);
                // Clearing link ends this drawing; the editor now holds the link for text editing.
                link = null;
            }
            else
            {
                // On a miss or an invalid target, both the partly built link and the marker
                // created on mouse-down are removed.
                RemoveAddLink();
                diagram.RemoveLocation(startLocation);
            }
        }

        protected override void AddLinkTexts(Link link)
        {
            // Only editable links get the empty label that the text editing tool then fills.
            if (link.IsEditable())
            {
                link.SetLinkText("");
            }
        }
    }
}
