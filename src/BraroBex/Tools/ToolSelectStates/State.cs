/*
 * Provides the shared behaviour of the selection tool's states. On mouse down, hit-tests run in a
 * fixed priority order and the first hit is handed to a virtual handler. By default, each handler
 * moves the tool into the state that fits the click, and subclasses override these handlers to act
 * on their own selection. Mouse moves only choose a cursor, and mouse up returns the tool to
 * StateNone. Every state change goes through ToolSelect.SetState, so subscribers hear about each
 * one.
 */
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BraroBex.BraroBex.Tools.ToolSelectStates
{
    public abstract class State
    {
        protected ToolSelect toolSelect;
        /// <summary>
        /// Private to this class; subclasses that track their own cursor read it through
        /// base.GetCursor.
        /// </summary>
        private Cursor currentCursor;

        /// <summary>
        /// Compares the current time with the first-click time held by the tool. A first click at 0
        /// ms and a second at 250 ms counts as a double click; a second click at 300 ms or later
        /// does not.
        /// </summary>
        protected bool IsDoubleClick()
        {
            double diff = DateTime.Now.Subtract(this.toolSelect.GetFirstClickedTime()).TotalMilliseconds;
            return diff < 300;
        }

        public State(ToolSelect toolSelect)
        {
            this.toolSelect = toolSelect;
            this.currentCursor = Cursors.Arrow;
        }

        /// <summary>
        /// Returns the link only when its hit index is a point: for a LinkTime, index 0 counts,
        /// while for any other link the index must be above 0. On a miss, index is -1 and the
        /// result is null.
        /// </summary>
        protected Link ClickedOnLinkPoint(Diagram diagram, Point point, out int index)
        {
            Link link = this.ClickedOnLink(diagram, point);
            if (link != null) {
                index = link.GetHitIndex(point);
                if (link is LinkTime) {
                    if (index >= 0) {
                        return link;
                    }
                } else if (index > 0) {
                    return link;
                }
            }
            index = -1;
            return null;
        }

        protected Link ClickedOnLink(Diagram diagram, Point point)
        {
            return diagram.GetHitLink(point);
        }

        protected Location ClickedOnLocationEditTool(Diagram diagram, Point point)
        {
            return diagram.GetHitLocationEditTool(point);
        }

        protected Location ClickedOnLocation(Diagram diagram, Point point)
        {
            return diagram.GetClickLocation(point);
        }

        protected Location ClickedOnMovableLocation(Diagram diagram, Point point)
        {
            return diagram.GetMovableLocationAt(point);
        }

        /// <summary>
        /// Scans the links from the last to the first, so the link latest in the list wins when
        /// texts overlap. Links in the Normal state use the check that ignores null texts, while
        /// links in any other state use GetHitText. On a miss, index is 0.
        /// </summary>
        protected Link ClickedOnLinkText(Diagram diagram, Point point, out int index)
        {
            List<Link> links = diagram.GetLinks();
            for (int i = links.Count - 1; i >= 0; i--) {
                if (links[i].GetState() == Link.State.Normal) {
                    if (links[i].GetHitIndexIgnoreNullText(point, out index)) {
                        return links[i];
                    }
                } else if (links[i].GetHitText(point, out index)) {
                    return links[i];
                }
            }
            index = 0;
            return null;
        }

        protected virtual void OnClickedOnLinkText(Link link, int index)
        {
            this.SetState(new StateMoveLinkText(this.toolSelect, link, index));
        }

        protected virtual void OnClickedOnLinkPoint(Link link, int index)
        {
            this.SetState(new StateMoveLinkPoint(this.toolSelect, link, index));
        }

        protected virtual void OnClickedOnLink(Link link, Point hitPoint)
        {
            this.SetState(new StateAddLinkPoint(this.toolSelect, link, hitPoint));
        }

        protected virtual void OnClickedOnLocationEditTool(Editor editor, Diagram diagram, Location location)
        {
            editor.SetEditPopupLocation(location);
            this.SetState(new StateEditPopup(this.toolSelect, location));
        }

        protected virtual void OnClickedOnMovableLocation(Location location)
        {
            this.SetState(new StateMoveLocation(this.toolSelect, location));
        }

        protected virtual void OnClickedOnLocation(Diagram diagram, Location location)
        {
            this.SetState(new StateOneLocation(this.toolSelect, diagram, location));
        }

        protected virtual void OnClickedOnNothing(Point hitPoint)
        {
            this.SetState(new StateNetSelect(this.toolSelect, hitPoint));
        }

        /// <summary>
        /// The order of the checks decides which object wins when several overlap: edit tool, link
        /// text, movable location, link point, link body, plain location, then empty space. For
        /// example, a click on a link's label starts moving the text instead of adding a bend point
        /// to the link under it.
        /// </summary>
        public virtual void OnMouseDown(Editor editor, MouseEventArgs e)
        {
            Point point = new Point(e.X, e.Y);
            Diagram diagram = editor.GetDiagram();

            Location location;
            if ((location = this.ClickedOnLocationEditTool(diagram, point)) != null) {
                this.OnClickedOnLocationEditTool(editor, diagram, location);
                return;
            }

            Link link;
            int index;
            if ((link = this.ClickedOnLinkText(diagram, point, out index)) != null) {
                this.OnClickedOnLinkText(link, index);
                return;
            }

            if ((location = this.ClickedOnMovableLocation(diagram, point)) != null) {
                this.OnClickedOnMovableLocation(location);
                return;
            }

            if ((link = this.ClickedOnLinkPoint(diagram, point, out index)) != null) {
                this.OnClickedOnLinkPoint(link, index);
                return;
            }

            if ((link = this.ClickedOnLink(diagram, point)) != null) {
                this.OnClickedOnLink(link, point);
                return;
            }

            if ((location = this.ClickedOnLocation(diagram, point)) != null) {
                this.OnClickedOnLocation(diagram, location);
                return;
            }

            this.OnClickedOnNothing(point);
        }

        /// <summary>
        /// Chooses the cursor with the same link-text and movable-location priority as a mouse
        /// down, but it never changes the state.
        /// </summary>
        public virtual void OnMouseMove(Editor editor, MouseEventArgs e)
        {
            Point point = new Point(e.X, e.Y);
            Diagram diagram = editor.GetDiagram();

            Link link;
            int linkTextIndex;
            if ((link = this.ClickedOnLinkText(diagram, point, out linkTextIndex)) != null) {
                this.currentCursor = Cursors.SizeAll;
                return;
            }

            if (this.ClickedOnMovableLocation(diagram, point) != null) {
                this.currentCursor = Cursors.SizeAll;
                return;
            }

            if ((link = this.ClickedOnLink(diagram, point)) != null) {
                int index = link.GetHitIndex(point);
                // A positive index is a point on the link. YOnly links move only vertically; on
                // C-shaped links, points 1 and 3 move vertically and the others move horizontally.
                if (index > 0) {
                    if (link is LinkYOnly) {
                        this.currentCursor = Cursors.SizeNS;
                    } else if (link is LinkCShape) {
                        if (index == 1 || index == 3) {
                            this.currentCursor = Cursors.SizeNS;
                        } else {
                            this.currentCursor = Cursors.SizeWE;
                        }
                    } else {
                        this.currentCursor = Cursors.SizeAll;
                    }
                } else if (link is LinkXOnly) {
                    this.currentCursor = Cursors.SizeWE;
                } else {
                    this.currentCursor = Cursors.Arrow;
                }
                return;
            }

            this.currentCursor = Cursors.Arrow;
        }

        /// <summary>
        /// By default, releasing the mouse ends any state and clears back to StateNone.
        /// </summary>
        public virtual void OnMouseUp(Editor editor, MouseEventArgs e)
        {
            this.SetState(new StateNone(this.toolSelect, editor.GetDiagram()));
        }

        protected void SetState(State state)
        {
            this.toolSelect.SetState(state);
        }

        public virtual Cursor GetCursor()
        {
            return this.currentCursor;
        }

        public virtual void Validate(Editor editor)
        {
        }

        public virtual void FinishPopup(Editor editor)
        {
        }
    }
}
