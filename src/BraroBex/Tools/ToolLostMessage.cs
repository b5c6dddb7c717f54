/*
 * Lets the user draw a lost message on a sequence diagram. Pressing the mouse on a lifeline
 * creates a message link that starts there, plus a free end marker placed at the cursor by the
 * sequence diagram. Dragging moves the message end and the marker together and shows roll-over
 * feedback. Releasing records a command for the new link and hands it to the text-editing tool.
 * The link, start and end fields are shared across these three mouse handlers, so they rely on
 * being called in press, move, release order.
 */
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Diagrams.Links;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Relationships;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BraroBex.BraroBex.Tools
{
    class ToolLostMessage : ToolRelationship
    {
        /// <summary>
        /// Set on every press and cleared on every release. It lets OnMouseMove tell a press that
        /// missed a lifeline, which built no link, apart from plain hovering with the button up.
        /// </summary>
        private bool hasMouseDown;

        public ToolLostMessage(Editor editor)
            : base(editor)
        {
            this.type = Tool.Type.LostMessage;
        }

        /// <summary>
        /// Only a lifeline can be the sender of a lost message.
        /// </summary>
        protected override bool IsValidStartLocation(Location location)
        {
            if (location is LocationLifeline) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// While hovering, only lifelines are highlighted as valid; anything else is marked invalid
        /// in OnMouseMove.
        /// </summary>
        protected override bool IsValidRollOverLocation(Location location)
        {
            if (location is LocationLifeline) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// The end is valid only while a link is being drawn, its start is known, and the target is
        /// another lifeline, so a message cannot end on the lifeline it started from.
        /// </summary>
        protected override bool IsValidEndLocation(Location location)
        {
            if (this.link == null) {
                return false;
            }

            Location startLocation = this.link.GetStartLocation();
            if (startLocation != null && location != startLocation && location is LocationLifeline) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The start location is already passed to the link constructor in OnMouseDown.
        /// </summary>
        protected override void AddStartLocation(Location location)
        {
            //don't need add
        }

        /// <summary>
        /// Fixes the message height at the release point, snaps the end to a guideline when needed,
        /// and then attaches the end. The cast assumes the link is a LinkYOnly, as the one built in
        /// OnMouseDown is.
        /// </summary>
        protected override void AddEndLocation(Location location)
        {
            LinkYOnly message = (LinkYOnly)link;
            message.SetPointY(mouseUpPoint);
            this.AlignEndPointToGuidelineIfNeed();
            this.link.SetEndLocation(location);

            //add to lifeline link
            LocationLifeline startLocationLifeline = (LocationLifeline)link.GetStartLocation();
            // The message is registered with both the start lifeline and the end lifeline, so each
            // of them holds a reference to it.
            startLocationLifeline.AddLink(message);
            ((LocationLifeline)location).AddLink(message);

        }

        protected override void RemoveAddLink()
        {
            base.RemoveAddLink();
        }

        protected override void SetNextTool()
        {
            editor.SetTool(Tool.Type.EditText);
            editor.SetEditingLink(link);
            link = null;
        }

        /// <summary>
        /// When the press lands on a lifeline, a lost-message relationship and link are created and
        /// the link is added to the diagram right away. A press anywhere else creates nothing, but
        /// still sets hasMouseDown.
        /// </summary>
        public override void OnMouseDown(Editor editor, MouseEventArgs e)
        {
            this.diagram = editor.GetDiagram();
            Location startLocation = diagram.GetHitLocation(new Point(e.X, e.Y));
            if (startLocation != null && this.IsValidStartLocation(startLocation)) {
                Relationship relationship = RelationshipFactory.GetFactory().Factory(Relationship.Type.LostMessage);
                link = new LinkYOnlyLostMessage(this.diagram, startLocation, relationship);
                this.AddLinkTexts(link);
                this.diagram.AddNewLink(this.link);
                this.startLocation = startLocation;
                SequenceDiagram sequenceDiagram = (SequenceDiagram)diagram;
                // The cast assumes the tool only runs on a sequence diagram. The marker returned
                // here becomes the link's end and a dependent location of the link.
                this.endLocation = sequenceDiagram.AddFound(new Point(e.X, e.Y));
                this.link.AddDependentLocation(this.endLocation);
                this.link.SetEndLocation(this.endLocation);
            }
            this.hasMouseDown = true;
        }

        public override void OnMouseMove(Editor editor, MouseEventArgs e)
        {
            Point point = new Point(e.X, e.Y);
            Diagram diagram = editor.GetDiagram();
            Location location = diagram.GetHitLocation(point);

            // A press that missed a lifeline has no link to drag, so the move is ignored until the
            // button is released.
            if (this.link == null && this.hasMouseDown) {
                return;
            }

            if (location != null) {
                if (this.IsValidRollOverLocation(location)) {
                    diagram.RollOver(location);
                } else {
                    diagram.RollOutAllLocations();
                    diagram.RollOverInvalid(location);
                }
            } else {
                diagram.RollOutAllLocations();
            }

            // Once a link exists, the hover highlight above is cleared again, so no location stays
            // highlighted during the drag.
            if (this.link != null) {//link has been built
                diagram.RollOutAllLocations();
                if (this.link is LinkYOnlyLostMessage) {
                    LinkYOnlyLostMessage message = (LinkYOnlyLostMessage)link;
                    message.SetEndPoint(point);
                    this.AlignEndPointToGuidelineIfNeed();
                    Rectangle endRec = this.endLocation.GetRectangle();
                    // Keeps the marker's size and puts its left edge at the cursor, centred
                    // vertically on the message line. For example, with a marker 20 high and the
                    // message at Y 100, the top becomes 90.
                    this.endLocation.SetRectangle(new Rectangle(point.X, message.GetY() - endRec.Height / 2, endRec.Width, endRec.Height));
                }
            }
            editor.ChangeDiagramPosition();
        }

        public override void OnMouseUp(Editor editor, MouseEventArgs e)
        {
            // Only a drag that built a link is committed. The release then switches to text
            // editing on that link and forgets it, so the next press starts fresh.
            if (this.diagram != null && this.link != null) {//already connected
                this.AddCommand();
                this.diagram.RollOutAllLocations();
                editor.SetTool(Tool.Type.EditText);
                editor.SetEditingLink(link);
                this.link = null;
            }
            this.hasMouseDown = false;
        }

        /// <summary>
        /// Editable links start with empty text for the user to fill in.
        /// </summary>
        protected override void AddLinkTexts(Link link)
        {
            if (link.IsEditable()) {
                link.SetLinkText("");
            }
        }
    }
}
