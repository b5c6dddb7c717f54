/*
 * Base tool for drawing a relationship between two model elements, plus the Realization variant. A
 * drag starts only on a location carrying a model element: AddStartLocation builds the
 * relationship from the factory using the subclass's type, wraps it in a new link, registers it as
 * a contained relationship of the start element and adds the link to the diagram. On mouse up the
 * hit location must be a different location with a model element; if so the end element registers
 * the relationship as referred, the link gets its end and the next tool is selected. Any other
 * release undoes the contained registration, removes the link and returns to the Select tool.
 */
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.ModelElements;
using BraroBex.BraroBex.Relationships;
using System.Windows.Forms;
using System;
using System.Drawing;

namespace BraroBex
{
    namespace BraroBex
    {
        namespace Tools
        {
            abstract class ToolModelElementRelationship : ToolRelationship
            {
                /// <summary>
                /// Start element of the current drag, kept so a cancelled drag can remove the
                /// relationship it was given.
                /// </summary>
                private ModelElement containedModelElement;
                /// <summary>
                /// End element of the last completed link.
                /// </summary>
                private ModelElement referredModelElement;

                public ToolModelElementRelationship(Editor editor)
                    : base(editor)
                {
                }

                protected override bool IsValidStartLocation(Location location)
                {
                    if (location.GetModelElement() != null)
                    {
                        return true;
                    }

                    return false;
                }

                protected override bool IsValidRollOverLocation(Location location)
                {
                    if (location.GetModelElement() != null)
                    {
                        return true;
                    }

                    return false;
                }

                /// <summary>
                /// Valid only while a drag is in progress: there must be a link with a start, the
                /// target must not be that start location, and it must carry a model element.
                /// </summary>
                protected override bool IsValidEndLocation(Location location)
                {
                    // No link means AddStartLocation has not run, so there is nothing to finish.
                    if (link == null)
                    {
                        return false;
                    }

                    Location startLocation = link.GetStartLocation();
                    if (startLocation != null && location != startLocation && location.GetModelElement() != null)
                    {
                        return true;
                    }

                    return false;
                }

                protected override void AddStartLocation(Location location)
                {
                    // Start locations without a model element are ignored, so no relationship or
                    // link is created for them.
                    ModelElement modelElement = location.GetModelElement();
                    if (modelElement == null)
                    {
                        return;
                    }

                    // The relationship type comes from the subclass, so every subclass shares this
                    // start logic.
                    relationship = RelationshipFactory.GetFactory().Factory(GetRelationshipType());
                    link = new BraroBex.Diagrams.Link(diagram, location, relationship);
                    AddLinkTexts(link);
                    // The start element owns the relationship from the moment the drag begins;
                    // RemoveAddLink reverses this if the drag is cancelled.
                    modelElement.AddContainedRelationship(relationship);
                    containedModelElement = modelElement;
                    diagram.AddNewLink(link);
                }

                /// <summary>
                /// No null check on the model element: this is reached from OnMouseUp only after
                /// IsValidEndLocation has confirmed the location has one.
                /// </summary>
                protected override void AddEndLocation(Location location)
                {
                    ModelElement modelElement = location.GetModelElement();
                    modelElement.AddReferredRelationship(relationship);
                    referredModelElement = modelElement;
                    link.SetEndLocation(location);
                }

                protected override void RemoveAddLink()
                {
                    if (containedModelElement != null)
                    {
                        // Undo the contained registration before the base class discards the link,
                        // otherwise the start element would keep a relationship with no link.
                        containedModelElement.RemoveContainedRelationship(relationship);
                    }

                    base.RemoveAddLink();
                }

                public override void OnMouseUp(Editor editor, System.Windows.Forms.MouseEventArgs e)
                {
                    // A release with no diagram or no drag in progress is ignored.
                    if (diagram == null || link == null)
                    {
                        return;
                    }
                    Location location = diagram.GetHitLocation(new Point(e.X, e.Y));
                    if (location != null && IsValidEndLocation(location))
                    {
                        // The end location and release point are recorded before the end is
                        // attached and the post-add hook runs with the link.
                        endLocation = location;
                        SetMouseUpPoint(new Point(e.X, e.Y));
                        AddEndLocation(location);
                        PerformActionAfterAddLink(link);
                        diagram.RollOutAllLocations();
                        SetNextTool();
                    }
                    else
                    {
                        // Releasing on empty space, on the start location or on a location without
                        // a model element cancels the drag and switches to the Select tool.
                        RemoveAddLink();
                        editor.SetTool(Tool.Type.Select);
                    }
                }

                /// <summary>
                /// Subclasses choose the relationship type that AddStartLocation asks the factory
                /// for.
                /// </summary>
                abstract protected Relationship.Type GetRelationshipType();
            }


            /// <summary>
            /// Realization tool: uses the shared drag logic with the Realization relationship type.
            /// </summary>
            class  ToolRealization:
                ToolModelElementRelationship
            {
                public ToolRealization(Editor editor)
                    : base(editor)
                {
                    this.type = Tool.Type.Realization; 
                }


                override protected void AddLinkTexts(Link link)
                {
                    // Realization links start with empty text.
                    link.SetLinkText("");
                }

                override protected Relationship.Type GetRelationshipType()
                {
                    return Relationship.Type.Realization;
                }
            }
        }
    }
}
