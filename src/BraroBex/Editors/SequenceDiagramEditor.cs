/*
 * An editor for sequence diagrams that offers message, lifeline, fragment and note tools and
 * starts with the Select tool. It keeps the sequence numbers of messages in top-to-bottom order,
 * renumbering them before validation and whenever the diagram position changes. Two alignment
 * routines give lifelines without a destruction link a common bottom: one uses the lowest message
 * plus a margin, the other uses the lowest existing lifeline end. Deleting a selection first
 * detaches selected LinkYOnly links from the lifelines, inside one TakeSnapShot and
 * AddSnapShotCommand pair.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using BraroBex.BraroBex.Tools;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Relationships;

namespace BraroBex.BraroBex.Editors
{
	public class SequenceDiagramEditor : Editor
    {
		/// <summary>
		/// Lists the tool types offered for sequence diagrams, then selects the Select tool.
		/// </summary>
		public SequenceDiagramEditor(Diagram diagram, BraroBexApplication application) : base(diagram, application)
        {
			validToolTypes.Add(Tool.Type.Select);
			validToolTypes.Add(Tool.Type.Hand);
			validToolTypes.Add(Tool.Type.ZoomIn);
			validToolTypes.Add(Tool.Type.ZoomOut);
            validToolTypes.Add(Tool.Type.Lifeline);
            validToolTypes.Add(Tool.Type.SynchronousMessage);
            validToolTypes.Add(Tool.Type.AsynchronousMessage);
            validToolTypes.Add(Tool.Type.MessageReturn);
            validToolTypes.Add(Tool.Type.ObjectCreationMessage);
            validToolTypes.Add(Tool.Type.ObjectDestructionMessage);
            validToolTypes.Add(Tool.Type.FoundMessage);
            validToolTypes.Add(Tool.Type.LostMessage);
            validToolTypes.Add(Tool.Type.CombinedFragment);
            validToolTypes.Add(Tool.Type.Note);
            validToolTypes.Add(Tool.Type.NoteAnchor);
            validToolTypes.Add(Tool.Type.EditText);
			SetTool(Tool.Type.Select);
        }

        /// <summary>
        /// Numbers are reordered first, so the base validation sees sequence numbers that follow
        /// vertical position.
        /// </summary>
        public override bool ValidateDiagram()
        {
            ReOrderLinkSequenceNos();
            return base.ValidateDiagram();
        }

        /// <summary>
        /// アライメントキー用
        /// ライフラインを下揃えして高さを最低にする
        /// </summary>
        public void AlignmentLifelineToMinHeight()
        {
            List<Location> locations = diagram.GetLocations();
            // Starts at 0, so with no messages the lifelines end TOP_BOTTOM_MARGIN below Y 0.
            int maxLinkBottomY = 0;
            int bottom = 0;

            // 制約線と最下端メッセージのマージンを考慮して、制約線最下端を取得
            foreach (Link link in diagram.GetLinks())
            {
                // Only LinkYOnly (by its Y) and LinkCShape (by its lower arm) count here; other
                // link types do not move the bottom.
                if (link is LinkYOnly)
                {
                    LinkYOnly yOnlyLink = (LinkYOnly)link;
                    if (yOnlyLink.GetY() > maxLinkBottomY)
                    {
                        maxLinkBottomY = yOnlyLink.GetY();
                    }
                }
                else if (link is LinkCShape)
                {
                    LinkCShape cShapeLink = (LinkCShape)link;
                    if (cShapeLink.GetBottomY() > maxLinkBottomY)
                    {
                        maxLinkBottomY = cShapeLink.GetBottomY();
                    }
                }
            }

            // For example, a lowest message at Y 300 gives a bottom of 300 + TOP_BOTTOM_MARGIN.
            bottom = maxLinkBottomY + LocationLifeline.TOP_BOTTOM_MARGIN;
            
            // ライフラインの底辺を最下端にする
            foreach (Location location in locations)
            {
                if (location is LocationLifeline)
                {
                    LocationLifeline lifeline = (LocationLifeline)location;
                    // Lifelines ended by a destruction link keep their own height in every pass.
                    if (lifeline.GetDestructionLink() == null)
                    {
                        int x = location.GetRectangle().X;
                        int y = location.GetRectangle().Y;
                        int width = location.GetRectangle().Width;
                        int height = location.GetRectangle().Height;

                        // Rectangles that already end at the bottom are not rewritten.
                        if (y + height != bottom)
                        {
                            Rectangle newRect = new Rectangle(x, y, width, bottom - y);
                            location.SetRectangle(newRect);
                        }
                    }
                }
            }

            // 下にメッセージが被ってる場合は対応する
            foreach (Location location in locations)
            {
                // After the first pass, every lifeline without a destruction link ends exactly at
                // bottom. Any rise in bottom here can therefore only come from a lifeline with a
                // destruction link, and the next pass aligns the others to it.
                if (location is LocationLifeline)
                {
                    int height = location.GetRectangle().Height;
                    int y = location.GetRectangle().Y;
                    if (bottom < y + height)
                    {
                        bottom = y + height;
                    }
                }
            }

            foreach (Location location in locations)
            {
                if (location is LocationLifeline)
                {
                    LocationLifeline lifeline = (LocationLifeline)location;
                    if (lifeline.GetDestructionLink() == null)
                    {
                        int x = location.GetRectangle().X;
                        int y = location.GetRectangle().Y;
                        int width = location.GetRectangle().Width;
                        int height = location.GetRectangle().Height;

                        if (y + height != bottom)
                        {
                            Rectangle newRect = new Rectangle(x, y, width, bottom - y);
                            location.SetRectangle(newRect);
                        }
                    }
                }
            }

            // ChangeDiagramPosition renumbers the messages and runs AlignmentLifelineMaxHeight.
            // That routine keeps this shared bottom, since it is already the largest lifeline end.
            ChangeDiagramPosition();
        }

        /// <summary>
        /// アライメントキー用
        /// ライフラインを下揃えして高さを最大にする
        /// </summary>
        public void AlignmentLifelineMaxHeight()
        {
            List<Location> locations = diagram.GetLocations();
            // Starts at 0, and only lifelines raise it.
            int bottom = 0;

            // ライフラインの下端の最大を取得
            int height;
            foreach (Location location in locations)
            {
                if (location is LocationLifeline)
                {
                    height = location.GetRectangle().Bottom;
                    // The largest Bottom is taken over all lifelines, including those with a
                    // destruction link.
                    bottom = Math.Max(bottom, height);
                }
            }

            // ライフラインの底辺を最下端にする
            foreach (Location location in locations)
            {
                if (location is LocationLifeline)
                {
                    LocationLifeline lifeline = (LocationLifeline)location;
                    if (lifeline.GetDestructionLink() == null)
                    {
                        int x = location.GetRectangle().X;
                        int y = location.GetRectangle().Y;
                        int width = location.GetRectangle().Width;
                        int locationHeight = location.GetRectangle().Height;

                        if (y + locationHeight != bottom)
                        {
                            Rectangle newRect = new Rectangle(x, y, width, bottom - y);
                            location.SetRectangle(newRect);
                        }
                    }
                }
            }

            // 下にメッセージが被ってる場合は対応する
            foreach (Location location in locations)
            {
                if (location is LocationLifeline)
                {
                    int messageHeight = location.GetRectangle().Height;
                    int y = location.GetRectangle().Y;
                    if (bottom < y + messageHeight)
                    {
                        bottom = y + messageHeight;
                    }
                }
            }

            foreach (Location location in locations)
            {
                if (location is LocationLifeline)
                {
                    LocationLifeline lifeline = (LocationLifeline)location;
                    if (lifeline.GetDestructionLink() == null)
                    {
                        int x = location.GetRectangle().X;
                        int y = location.GetRectangle().Y;
                        int width = location.GetRectangle().Width;
                        int lifelineHeight = location.GetRectangle().Height;

                        if (y + lifelineHeight != bottom)
                        {
                            Rectangle newRect = new Rectangle(x, y, width, bottom - y);
                            location.SetRectangle(newRect);
                        }
                    }
                }
            }
        }

        public override void DeleteSelectionFromDiagram()
        {
            // The snapshot is taken before any change and the command is added after removal, so
            // detaching and removing fall between the two calls.
            TakeSnapShot();

            foreach (Link link in diagram.GetLinks())
            {
                // Each selected LinkYOnly is passed to RemoveLink on every lifeline in the
                // diagram, not only those it joins, before the selection is removed.
                if (link is LinkYOnly)
                {
                    if (link.GetState() == Link.State.Selected)
                    {
                        LinkYOnly linkYOnly = (LinkYOnly)link;
                        foreach (Location location in diagram.GetLocations())
                        {
                            if (location is LocationLifeline)
                            {
                                LocationLifeline lifeline = (LocationLifeline)location;
                                lifeline.RemoveLink(linkYOnly);
                            }
                        }
                    }
                }
            }

            RemoveSelectionFromDiagram();
            AddSnapShotCommand();
        }

        public override void ChangeDiagramPosition()
        {
            // The order is: renumber messages, align lifeline bottoms to the tallest, then apply
            // the base repositioning.
            ReOrderLinkSequenceNos();
            AlignmentLifelineMaxHeight();
            base.ChangeDiagramPosition();
        }

        /// <summary>
        /// シーケンス図メッセージのシーケンス番号を、Y座標順の番号に並び直す処理
        /// </summary>
        public void ReOrderLinkSequenceNos()
        {
            // Sequence numbers start at 1 and rise by one per numbered message.
            uint currentSequenceNo = 1;

            List<int> yOrders = new List<int>();
            List<uint> relationshipIDs = new List<uint>();
            Dictionary<uint, int> yDictionary = new Dictionary<uint, int>();
            foreach (Link link in diagram.GetLinks())
            {
                Relationship relationship = link.GetRelationship();
                if (relationship is SequencedRelationship)
                {
                    // Messages are ordered by the top of each link's rectangle; links whose
                    // relationship is not a SequencedRelationship are not numbered.
                    yOrders.Add(link.GetRectangle().Y);
                    relationshipIDs.Add(relationship.GetID());
                    // Each relationship ID can be added only once; two links sharing one
                    // relationship make Add throw ArgumentException.
                    yDictionary.Add(relationship.GetID(), link.GetRectangle().Y);
                }
            }
            
            // relationshipIDsをY順に整列させる方法
            yOrders.Sort();

            // For each sorted Y, every remaining ID with that Y gets the next number and is
            // dropped, so a repeated Y finds nothing on its later turn. For example, A at 200, B
            // at 100 and C at 200 give B 1, then the backward scan gives C 2 and A 3.
            foreach (int yOrder in yOrders)
            {
                // Counting down keeps the index valid after the current entry is removed.
                for (int i = relationshipIDs.Count - 1; i >= 0; i--)
                {
                    uint relationshipID = relationshipIDs[i];
                    if (yOrder == yDictionary[relationshipID])
                    {
                        relationshipIDs.Remove(relationshipID);
                        SequencedRelationship sRelationship 
                            = (SequencedRelationship)RelationshipDatabase.GetInstance().GetRelationshipByID(relationshipID);
                        sRelationship.SetSequenceNo(currentSequenceNo);
                        currentSequenceNo++;
                    }
                }
            }
        }
    }
}
