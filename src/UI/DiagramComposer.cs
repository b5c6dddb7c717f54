/*
 * Paints a diagram's locations and links onto a Graphics in layers. Background locations go first,
 * with frames only when the diagram shows them. Next come the link bodies, then the other
 * locations, then the link names, and last the dotted selection rectangle. Draw paints every valid
 * item, while DrawSelection paints only the selected ones and changes their selection state as it
 * goes. Both methods unfocus the panel's text box when no editing state was seen.
 */
using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;
using BraroBex.UI.Visibles;

namespace BraroBex.UI
{
    internal class DiagramComposer
    {
        private Diagram diagram;

        public DiagramComposer(Diagram diagram)
        {
            this.diagram = diagram;
        }

        /// <summary>
        /// Runs the same four layered passes as Draw, but only for items whose state is Selected.
        /// Each selected location is unselected before it is drawn and is not reselected here. A
        /// selected link is reselected after its body pass, then unselected in the name pass and
        /// left so.
        /// </summary>
        public void DrawSelection(System.Drawing.Graphics g, System.Windows.Forms.UserControl userControl)
        {
            bool editing = false;
            foreach (Location location in diagram.GetLocations())
            {
                if (location.GetState() == Location.State.Selected && location.IsValid())
                {
                    // Frame locations are skipped unless the diagram's frame is shown. Every other
                    // background location passes this check.
                    if (diagram.GetFrameIsShowed() || !(location is LocationFrame))
                    {
                        if (location.IsBackground())
                        {
                            Pen pen = new Pen(System.Drawing.Color.Black);
                            if (location.GetState() == Location.State.Editing)
                            {
                                editing = true;
                            }
                            // Unselecting before building the visible makes the factory draw the
                            // location as it looks when unselected.
                            location.Unselect();
                            Visible visible = VisibleFactory.GetFactory().Factory(location);
                            if (visible != null)
                            {
                                visible.Draw(g, userControl);
                            }
                        }
                    }
                }
            }
            // Link bodies are drawn after background locations and before ordinary ones, so lines
            // sit above background shapes but below nodes.
            foreach (Link link in diagram.GetLinks())
            {
                if (link.GetState() == Link.State.Selected && link.IsValid())
                {
                    if (link.GetState() == Link.State.Editing)
                    {
                        editing = true;
                    }
                    // The link and its points are reset before drawing so that the body is painted
                    // in its plain state. The link is then reselected so the name pass below still
                    // finds it Selected.
                    link.UnSelect();
                    link.ResetAllLinkPointState();
                    Visible visible = VisibleFactory.GetFactory().Factory(link);
                    if (visible != null)
                    {
                        visible.Draw(g, userControl);
                    }
                    link.Select();
                }
            }
            // This second location pass draws the non-background selected locations, so they
            // appear over the link bodies.
            foreach (Location location in diagram.GetLocations())
            {
                if (location.GetState() == Location.State.Selected && location.IsValid() && !location.IsBackground())
                {
                    Pen pen = new Pen(System.Drawing.Color.Black);
                    if (location.GetState() == Location.State.Editing)
                    {
                        editing = true;
                    }
                    if (location.HasEditTool() && location.GetState() != Location.State.Selected && location.GetState() != Location.State.Editing)
                    {
                        location.GetState();
                    }
                    location.Unselect();
                    Visible visible = VisibleFactory.GetFactory().Factory(location);
                    if (visible != null)
                    {
                        visible.Draw(g, userControl);
                    }
                }
            }
            // Names are drawn in a separate final pass so they lie on top of every location and
            // link body. The editing name is drawn only for links whose state is Editing.
            foreach (Link link in diagram.GetLinks())
            {
                if (link.GetState() == Link.State.Selected && link.IsValid())
                {
                    if (link.GetState() == Link.State.Editing)
                    {
                        editing = true;
                    }
                    link.UnSelect();
                    link.ResetAllLinkPointState();
                    Visible visible = VisibleFactory.GetFactory().Factory(link);
                    if (visible != null)
                    {
                        visible.DrawName(g, userControl);
                    }
                    if (visible != null && link.GetState() == Link.State.Editing)
                    {
                        visible.DrawEditingName(g, userControl);
                    }
                }
            }
            if (!editing)
            {
                // The cast throws InvalidCastException if the control is not a DiagramPanel, but
                // it runs only when no editing state was found.
                DiagramPanel diagramPanel = (DiagramPanel)userControl;
                diagramPanel.UnfocusEditableTextBox();
            }
            Rectangle selectRectangle = diagram.GetSelectionRectangle();
            Pen selectionRectanglePen = new Pen(System.Drawing.Color.Black);
            selectionRectanglePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            // A rectangle with zero width and zero height is skipped. One with only one positive
            // side is still drawn as a dotted line.
            if (selectRectangle.Width > 0 || selectRectangle.Height > 0)
            {
                g.DrawRectangle(selectionRectanglePen, selectRectangle);
            }
        }

        /// <summary>
        /// Paints every valid location and link in four layers: background locations, link bodies,
        /// other locations, then link names and editing names. If nothing was in the Editing state,
        /// the panel's editable text box is unfocused. Finally, any non-empty selection rectangle
        /// is outlined in dots.
        /// </summary>
        public void Draw(System.Drawing.Graphics g, System.Windows.Forms.UserControl userControl)
        {
            bool editing = false;
            foreach (Location location in diagram.GetLocations())
            {
                if (location.IsValid())
                {
                    if (diagram.GetFrameIsShowed() || !(location is LocationFrame))
                    {
                        if (location.IsBackground())
                        {
                            Pen pen = new Pen(System.Drawing.Color.Black);
                            if (location.GetState() == Location.State.Editing)
                            {
                                editing = true;
                            }
                            Visible visible = VisibleFactory.GetFactory().Factory(location);
                            if (visible != null)
                            {
                                // A null visible from the factory means the item is skipped
                                // without drawing.
                                visible.Draw(g, userControl);
                            }
                        }
                    }
                }
            }
            foreach (Link link in diagram.GetLinks())
            {
                if (link.IsValid())
                {
                    if (link.GetState() == Link.State.Editing)
                    {
                        editing = true;
                    }
                    Visible visible = VisibleFactory.GetFactory().Factory(link);
                    if (visible != null)
                    {
                        visible.Draw(g, userControl);
                    }
                }
            }
            // Non-background locations are drawn after the link bodies, so nodes cover line ends
            // that run under them.
            foreach (Location location in diagram.GetLocations())
            {
                if (location.IsValid() && !location.IsBackground())
                {
                    Pen pen = new Pen(System.Drawing.Color.Black);
                    if (location.GetState() == Location.State.Editing)
                    {
                        editing = true;
                    }
                    if (location.HasEditTool() && location.GetState() != Location.State.Selected && location.GetState() != Location.State.Editing)
                    {
                        location.GetState();
                    }
                    Visible visible = VisibleFactory.GetFactory().Factory(location);
                    if (visible != null)
                    {
                        visible.Draw(g, userControl);
                    }
                }
            }
            // Link names come last so labels stay on top of nodes. An editing link also gets its
            // editing name drawn over its plain name.
            foreach (Link link in diagram.GetLinks())
            {
                if (link.IsValid())
                {
                    if (link.GetState() == Link.State.Editing)
                    {
                        editing = true;
                    }
                    Visible visible = VisibleFactory.GetFactory().Factory(link);
                    if (visible != null)
                    {
                        visible.DrawName(g, userControl);
                    }
                    if (visible != null && link.GetState() == Link.State.Editing)
                    {
                        visible.DrawEditingName(g, userControl);
                    }
                }
            }
            if (!editing)
            {
                DiagramPanel diagramPanel = (DiagramPanel)userControl;
                diagramPanel.UnfocusEditableTextBox();
            }
            // The selection rectangle is drawn after all items, so its dotted outline lies on top
            // of everything.
            Rectangle selectRectangle = diagram.GetSelectionRectangle();
            Pen selectionRectanglePen = new Pen(System.Drawing.Color.Black);
            selectionRectanglePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            if (selectRectangle.Width > 0 || selectRectangle.Height > 0)
            {
                g.DrawRectangle(selectionRectanglePen, selectRectangle);
            }
        }
    }
}
