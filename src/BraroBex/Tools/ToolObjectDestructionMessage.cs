/*
 * Tool that draws an object destruction message from one lifeline to another. Only lifelines can
 * start or end it, and a target is refused if it already has a destruction link, or if it is the
 * lifeline whose destruction link already ends on the start lifeline, which stops two lifelines
 * destroying each other. Remaining checks are left to the base class. On completion the link takes
 * its height from the mouse-up point, may be aligned to a guideline, becomes the target lifeline's
 * destruction link and is added to the start lifeline's links. The editor then switches to text
 * editing on the new link and the tool drops its reference.
 */
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Diagrams.Links;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Relationships;
using System;

namespace BraroBex
{
    namespace BraroBex
    {
        namespace Tools
        {
            class ToolObjectDestructionMessage : ToolRelationship
            {
                public ToolObjectDestructionMessage(Editor editor)
                    : base(editor)
                {
                    this.type = Tool.Type.ObjectDestructionMessage;
                }


                /// <summary>
                /// Any lifeline can start the message; other locations are rejected.
                /// </summary>
                protected override bool IsValidStartLocation(Location location)
                {
                    if (location as LocationLifeline != null)
                        return true;

                    return false;
                }


                protected override bool IsValidRollOverLocation(Location location)
                {
                    if (location as LocationLifeline == null)
                        return false;

                    // Check lifeline is the source of a destruct message
                    if (link != null && link.GetStartLocation() != null)
                    {
                        // The cast cannot fail because the location was tested as a lifeline just
                        // above.
                        LocationLifeline newLifeLine = (LocationLifeline)location;
                        // A lifeline can be destroyed only once, so one already holding a
                        // destruction link is refused.
                        if (newLifeLine.GetDestructionLink() != null)
                        {
                            return false;
                        }
                        Location startLocation = link.GetStartLocation();
                        // The start is a lifeline because IsValidStartLocation accepted only
                        // lifelines.
                        LocationLifeline lifeLine = (LocationLifeline)startLocation;
                        // Example: if lifeline B already destroys lifeline A, A's destruction link
                        // starts at B, so dragging from A onto B is refused.
                        if (lifeLine.GetDestructionLink() != null && lifeLine.GetDestructionLink().GetStartLocation() == location)
                        {
                            return false;
                        }
                    }

                    return base.IsValidRollOverLocation(location);
                }

                /// <summary>
                /// Repeats the rollover checks for the drop target, but requires a link and does
                /// not skip them when there is none.
                /// </summary>
                protected override bool IsValidEndLocation(Location location)
                {
                    if (link == null)
                    {
                        return false;
                    }

                    if (location as LocationLifeline == null)
                    {
                        return false;
                    }

                    // Check lifeline is the source of a destruct message
                    LocationLifeline newLifeLine = (LocationLifeline)location;
                    if (newLifeLine.GetDestructionLink() != null)
                    {
                        return false;
                    }
                    Location startLocation = link.GetStartLocation();
                    LocationLifeline lifeLine = (LocationLifeline)startLocation;
                    if (lifeLine.GetDestructionLink() != null && lifeLine.GetDestructionLink().GetStartLocation() == location)
                    {
                        return false;
                    }


                    return base.IsValidEndLocation(location);
                }


                /// <summary>
                /// Unlike ToolModelElementRelationship, no model element is registered here; the
                /// link is only added to the diagram.
                /// </summary>
                override protected void AddStartLocation(Location location)
                {
                    relationship = RelationshipFactory.GetFactory().Factory(Relationship.Type.ObjectDestructionMessage);
                    link = new BraroBex.Diagrams.Links.LinkYOnlyObjectDestruction(diagram, location, relationship);
                    diagram.AddNewLink(link);
                }


                /// <summary>
                /// Uses mouseUpPoint, so the release point must already be stored when this runs.
                /// </summary>
                protected override void AddEndLocation(Location location)
                {
                    LinkYOnlyObjectDestruction linkObjectDestruction = (LinkYOnlyObjectDestruction)link;
                    // The link only takes a vertical position, so its height is set before any
                    // guideline alignment adjusts the end point.
                    linkObjectDestruction.SetPointY(mouseUpPoint);
                    AlignEndPointToGuidelineIfNeed();
                    AddLinkTexts(link);
                    link.SetEndLocation(location);

                    LocationLifeline lifeline = (LocationLifeline)location;
                    // Marking the target lifeline here is what makes later rollover and end checks
                    // refuse it.
                    lifeline.SetDestructionLink(linkObjectDestruction);
                    LocationLifeline startLifeline = (LocationLifeline)link.GetStartLocation();
                    // The start lifeline also records the link so it is kept with that lifeline's
                    // links.
                    startLifeline.AddLink(linkObjectDestruction);
                }

                override protected void RemoveAddLink()
                {
                    base.RemoveAddLink();
                }


                protected override void SetNextTool()
                {
                    // After a destruction message is placed, the editor switches to text editing
                    // on that link rather than to a drawing tool.
                    editor.SetTool(Tool.Type.EditText);
                    editor.SetEditingLink(link);
                    // With the link cleared, IsValidEndLocation returns false until a new start is
                    // added.
                    this.link = null;
                }

                override protected void AddLinkTexts(Link link)
                {
                    // Text is reset only for links that report themselves editable.
                    if (link.IsEditable())
                    {
                        link.SetLinkText("");
                    }
                }
            }
        }
    }
}
