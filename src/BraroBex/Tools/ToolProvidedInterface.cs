/*
 * Draws a provided interface from a subsystem, component or name-only class to a lollipop.
 * Mouse-down on a valid source creates the link at once and gives it a temporary provided lollipop
 * as its end. Mouse-move keeps that lollipop centred on the pointer and highlights lollipops as
 * valid targets. On mouse-up over a lollipop the temporary end is dropped: an existing plain
 * lollipop becomes the end as it is, and a required lollipop is swapped for a new plain one.
 * Whenever an end is in place the editor switches to text editing on the link; otherwise it
 * returns to the select tool.
 */
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Diagrams.Links;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Relationships;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BraroBex.BraroBex.Tools
{
    class ToolProvidedInterface : ToolRelationship
    {
        public ToolProvidedInterface(Editor editor)
            : base(editor)
        {
            this.type = Tool.Type.ProvidedInterface;
        }

        protected override bool IsValidStartLocation(Location location)
        {
            // The base start check is not consulted: these three location types are accepted
            // outright and every other type is refused.
            if (location is LocationSubsystem || location is LocationComponent || location is LocationNameOnlyClass) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Mouse-move uses this before any link exists, to highlight the same three kinds a drag
        /// may start from.
        /// </summary>
        protected override bool IsValidRollOverLocation(Location location)
        {
            if (location is LocationSubsystem || location is LocationComponent || location is LocationNameOnlyClass) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Only lollipops can end the link, and the base end check is not asked.
        /// </summary>
        protected override bool IsValidEndLocation(Location location)
        {
            if (IsLollipop(location)) {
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

        private Boolean IsLollipop(Location location)
        {
            // Both required and plain lollipops count here; mouse-up handles the two kinds
            // differently.
            if (location is LocationRequiredLollipop || location is LocationLollipop) {
                return true;
            }

            return false;
        }

        protected override void RemoveAddLink()
        {
            base.RemoveAddLink();
        }

        /// <summary>
        /// Hands the link to the text editor and then clears the field, so this tool holds no link
        /// afterwards.
        /// </summary>
        protected override void SetNextTool()
        {
            editor.SetTool(Tool.Type.EditText);
            editor.SetEditingLink(link);
            link = null;
        }

        /// <summary>
        /// Only the to-text is set, and only on an editable link; it is set to an empty string.
        /// </summary>
        protected override void AddOneLinkText(Link link)
        {
            if (link.IsEditable()) {
                link.SetLinkToText("");
            }
        }

        public override void OnMouseDown(Editor editor, MouseEventArgs e)
        {
            // The diagram is stored so that mouse-up can return early while this field is still
            // null.
            this.diagram = editor.GetDiagram();
            Location startLocation = diagram.GetHitLocation(new Point(e.X, e.Y));
            // A press on empty space or on an unsupported location does nothing and leaves link
            // null. Mouse-move then only shows roll-over feedback, and mouse-up skips its first
            // branch.
            if (startLocation != null && this.IsValidStartLocation(startLocation)) {
                Relationship relationship = RelationshipFactory.GetFactory().Factory(Relationship.Type.ProvidedInterface);
                link = new Link(this.diagram, startLocation, relationship);
                this.AddOneLinkText(link);
                this.diagram.AddNewLink(this.link);
                this.startLocation = startLocation;
                ComponentDiagram componentDiagram = (ComponentDiagram)diagram;
                // A provided lollipop is created at the press point as a temporary end, so the
                // link is drawn to the pointer during the drag. It is registered as a dependent of
                // the link and set as the link's end.
                this.endLocation = componentDiagram.AddLocationProvidedLollipop(new Point(e.X, e.Y));
                this.link.AddDependentLocation(this.endLocation);
                this.link.SetEndLocation(this.endLocation);
            }
        }

        public override void OnMouseMove(Editor editor, MouseEventArgs e)
        {
            Point point = new Point(e.X, e.Y);
            Diagram diagram = editor.GetDiagram();
            // The temporary end sits under the pointer, so it is left out of the hit test; without
            // this it would always be the location hit.
            Location location = diagram.GetHitLocationIgnoreLocations(new Point(e.X, e.Y), new List<Location>() { endLocation });
            if (location != null) {
                // Once a link exists only lollipops are valid targets. Anything else clears the
                // earlier highlights and is shown as invalid.
                if (this.link != null) {//link has been built                    
                    if (this.IsLollipop(location)) {
                        diagram.RollOver(location);
                    } else {
                        diagram.RollOutAllLocations();
                        diagram.RollOverInvalid(location);
                    }
                } else if (this.IsValidRollOverLocation(location)) {
                    diagram.RollOver(location);
                } else {
                    diagram.RollOutAllLocations();
                    diagram.RollOverInvalid(location);
                }
            } else {
                diagram.RollOutAllLocations();
            }

            if (this.link != null) {
                // This centres the temporary end on the pointer and keeps its size. Example: a
                // 20x20 lollipop with the pointer at (100, 60) gets its top-left corner at (90,
                // 50).
                Size endLocationSize = this.endLocation.GetRectangle().Size;
                Point endStartPoint = new Point(point.X - endLocationSize.Width / 2, point.Y - endLocationSize.Height / 2);
                this.endLocation.SetRectangle(new Rectangle(endStartPoint, endLocationSize));
            }
            editor.ChangeDiagramPosition();
        }

        public override void OnMouseUp(Editor editor, MouseEventArgs e)
        {
            if (this.diagram == null) {
                return;
            }

            // The temporary end is skipped again so that the hit test finds what lies beneath it.
            Location location = diagram.GetHitLocationIgnoreLocations(new Point(e.X, e.Y), new List<Location>() { endLocation });
            if (location != null && this.link != null && this.IsValidEndLocation(location)) {
                // The temporary lollipop is removed from both the diagram and the link's
                // dependents before the real target takes its place.
                this.diagram.RemoveLocation(this.endLocation);
                this.link.RemoveDependentLocation(this.endLocation);
                this.endLocation = location;
                // An existing plain lollipop is reused as the end without any change.
                if (location is LocationLollipop) {
                    this.link.SetEndLocation(this.endLocation);
                } else {
                    Rectangle endRectangle = location.GetRectangle();
                    // The new lollipop is offset 5 pixels up and to the left of the required one.
                    // Example: a required lollipop at (200, 120) gives a new one at (195, 115).
                    // ReplaceLocation puts the new lollipop in place before the old one is
                    // removed.
                    Point endPoint = new Point(endRectangle.X - 5, location.GetRectangle().Y - 5);
                    ComponentDiagram componentDiagram = (ComponentDiagram)diagram;
                    this.endLocation = componentDiagram.AddLocationLollipop(endPoint);
                    diagram.ReplaceLocation(location, endLocation);
                    diagram.RemoveLocation(location);
                    this.link.SetEndLocation(this.endLocation);
                }

                // Whichever lollipop ends up as the end becomes a dependent of the link, as the
                // temporary one was.
                this.link.AddDependentLocation(this.endLocation);
                this.diagram.RollOutAllLocations();
                editor.SetTool(Tool.Type.EditText);
                editor.SetEditingLink(link);
            } else if (this.endLocation != null) {
                this.diagram.RollOutAllLocations();
                editor.SetTool(Tool.Type.EditText);
                editor.SetEditingLink(link);
            } else {
                // No end was ever made, so the select tool takes over.
                editor.SetTool(Tool.Type.Select);
            }
            // With link cleared, the next mouse-move behaves as it does before a press.
            this.link = null;
        }
    }
}
