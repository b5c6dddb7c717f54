/*
 * Holds several editor tools. Four of them add a location: each AddLocation passes the click point
 * to a diagram method and returns the new location, and GetCursor turns a bitmap resource into a
 * cursor. ToolAddEditableLocation and ToolAddNonEditableLocation bases decide what follows
 * placement. The interaction occurrence and combined fragment tools cast the current diagram to
 * their specific diagram type, which throws InvalidCastException on any other diagram. The use
 * case tool checks the type and returns null instead. ToolHand pans the view by remembering where
 * the button went down and passing that point and the current point to the editor on every move
 * until release.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;


using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.ModelElements;

namespace BraroBex
{
    namespace BraroBex
    {
        namespace Tools
        {
            public class ToolHorizontalForkJoinNode : ToolAddNonEditableLocation
            {
                public ToolHorizontalForkJoinNode(Editor editor)
                    : base(editor)
                {
                    this.type = Tool.Type.HorizontalForkJoinNode;
                }


                /// <summary>
                /// Uses the general Diagram method, so it does not depend on a particular diagram
                /// subclass.
                /// </summary>
                public override Location AddLocation(Point point)
                {
                    Diagram stateMachineDiagram = editor.GetDiagram();
                    Location newLocation = stateMachineDiagram.AddHorizontalForkJoinNode(new Point(point.X, point.Y));
                    return newLocation;
                }

                public override Cursor GetCursor()
                {
                    // Each call copies the resource bitmap and makes a new icon handle, wrapped in
                    // a new Cursor.
                    Bitmap bitmap = new Bitmap(Resource1.horizontalForkJoinNode);
                    Graphics graphics = Graphics.FromImage(bitmap);
                    IntPtr icp = bitmap.GetHicon();
                    Cursor cursor = new Cursor(icp);

                    return cursor;
                }
            }
            
            class ToolInteractionOccurence : ToolAddEditableLocation
            {
                public ToolInteractionOccurence(Editor editor)
                    : base(editor)
                {
                    this.type = Tool.Type.InteractionOccurence; 
                }

                
                public override Location AddLocation(Point point)
                {

                    // The direct cast assumes the editor is showing an interaction overview
                    // diagram.
                    InteractionOverviewDiagram interactionOverviewDiagram = (InteractionOverviewDiagram)editor.GetDiagram();
                    Location newLocation = interactionOverviewDiagram.AddInteractionOccurence(new Point(point.X, point.Y));

                    return newLocation;
                }

                public override Cursor GetCursor()
                {
                    Bitmap bitmap = new Bitmap(Resource1.interactionOccurence);
                    Graphics graphics = Graphics.FromImage(bitmap);
                    IntPtr icp = bitmap.GetHicon();
                    Cursor cursor = new Cursor(icp);

                    return cursor;
                }
            }

            /// <summary>
            /// Pans the view while the mouse is held down.
            /// </summary>
            public class ToolHand : Tool
            {            
                /// <summary>
                /// True only between a mouse down and the next mouse up; moves outside that span
                /// are ignored.
                /// </summary>
                bool hasDown;
                /// <summary>
                /// Fixed at the press point and not updated during moves, so each MoveWindow call
                /// gets the offset from the original press.
                /// </summary>
                System.Drawing.Point downPoint;


                public ToolHand(Editor editor)
                    : base(editor)
                {
                    this.type = Tool.Type.Hand;
                    hasDown = false;
                }


                public override void OnMouseDown(Editor editor, System.Windows.Forms.MouseEventArgs e)
                {
                    hasDown = true;
                    downPoint = new System.Drawing.Point(e.X, e.Y);
                    // Resets editor states at the start of a pan.
                    editor.ResetAllStates();
                }

                public override void OnMouseMove(Editor editor, System.Windows.Forms.MouseEventArgs e)
                {
                    if (hasDown)
                    {
                        editor.MoveWindow(downPoint, new System.Drawing.Point(e.X, e.Y));
                    }
                }

                public override void OnMouseUp(Editor editor, System.Windows.Forms.MouseEventArgs e)
                {
                    hasDown = false;
                }

                public override Cursor GetCursor()
                {
                    Bitmap bitmap = new Bitmap(Resource1.hand);
                    Graphics graphics = Graphics.FromImage(bitmap);
                    IntPtr icp = bitmap.GetHicon();
                    Cursor cursor = new Cursor(icp);

                    return cursor;
                }
            }




            class ToolCombinedFragment : ToolAddEditableLocation
            {
                public ToolCombinedFragment(Editor editor)
                    : base(editor)
                {
                    this.type = Tool.Type.CombinedFragment;
                }



                public override Location AddLocation(Point point)
                {
                    // The direct cast assumes the editor is showing a sequence diagram.
                    SequenceDiagram sequenceDiagram = (SequenceDiagram)editor.GetDiagram();
                    Location newLocation = sequenceDiagram.AddCombinedFragment(new Point(point.X, point.Y));

                    return newLocation;
                }

                                
                public override Cursor GetCursor()
                {
                    Bitmap bitmap = new Bitmap(Resource1.combinedFragment);
                    Graphics graphics = Graphics.FromImage(bitmap);
                    IntPtr icp = bitmap.GetHicon();
                    Cursor cursor = new Cursor(icp);

                    return cursor;
                }
            }


            class ToolUseCase : ToolAddEditableLocation
            {
                public ToolUseCase(Editor editor)
                    : base(editor)
                {
                    this.type = Tool.Type.UseCase; 
                }

                
                public override Location AddLocation(Point point)
                {
                    Location newLocation = null;
                    BraroBex.Diagrams.Diagram diagram = editor.GetDiagram();
                    // On any other diagram type nothing is added and null is returned.
                    if (diagram is UseCaseDiagram)
                    {
                        UseCaseDiagram useCaseDiagram = (UseCaseDiagram)diagram;
                        newLocation = useCaseDiagram.AddUseCase(new Point(point.X, point.Y));
                    }

                    return newLocation;
                }

                public override Cursor GetCursor()
                {
                    Bitmap bitmap = new Bitmap(Resource1.useCase);
                    Graphics graphics = Graphics.FromImage(bitmap);
                    IntPtr icp = bitmap.GetHicon();
                    Cursor cursor = new Cursor(icp);

                    return cursor;
                }
            }

        }
    }
}
