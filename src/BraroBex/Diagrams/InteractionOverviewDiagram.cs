/*
 * Builds an interaction overview diagram by placing nodes at given points. Each Add method creates
 * one specific Location subtype at the point, with a fresh id from PopLocationID and this diagram
 * as owner. It appends the node to the inherited locations list and returns it so the caller can
 * go on working with the new node. The constructor fixes the diagram's name and its type-name
 * string. GetTypeName returns a separate spaced label.
 */
using System.Drawing;
using BraroBex.BraroBex.ModelElements;

namespace BraroBex.BraroBex.Diagrams
{
    [System.Serializable]
    internal class InteractionOverviewDiagram : Diagram
    {
        /// <summary>
        /// The internal type name "InteractionOverviewDiagram" recorded here differs from the
        /// spaced label that GetTypeName returns. Code that matches on one of them must use the
        /// matching string.
        /// </summary>
        public InteractionOverviewDiagram(uint id, string name, Package package)
            : base(id, package)
        {
            SetNameNoCheck(name);
            SetDiagramTypeName("InteractionOverviewDiagram");
        }

        public Location AddInitialNode(Point point)
        {
            // PopLocationID is called once per node, so every Add call uses one id from the
            // diagram before the node exists.
            Location result = new LocationInitialNode(point, PopLocationID(), this);

            // Appending keeps the list in creation order, and later nodes come after earlier ones
            // in it.
            locations.Add(result);
            return result;
        }

        public Location AddFinalNode(Point point)
        {
            Location result = new LocationFinalNode(point, PopLocationID(), this);

            locations.Add(result);
            return result;
        }

        public Location AddCallActionNode(Point point)
        {
            Location result = new LocationCallActionNode(point, PopLocationID(), this);

            locations.Add(result);
            return result;
        }

        public Location AddMergeDecisionNode(Point point)
        {
            Location result = new LocationMergeDecisionNode(point, PopLocationID(), this);

            locations.Add(result);
            return result;
        }

        public Location AddFlowFinalNode(Point point)
        {
            Location result = new LocationFlowFinalNode(point, PopLocationID(), this);

            locations.Add(result);
            return result;
        }

        /// <summary>
        /// Horizontal and vertical fork/join bars are separate location types, so orientation is
        /// chosen by the method called, not by a parameter.
        /// </summary>
        public Location AddHorizontalForkJoinNode(Point point)
        {
            Location result = new LocationHorizontalForkJoinNode(point, PopLocationID(), this);

            locations.Add(result);
            return result;
        }

        public Location AddVerticalForkJoinNode(Point point)
        {
            Location result = new LocationVerticalForkJoinNode(point, PopLocationID(), this);

            locations.Add(result);
            return result;
        }

        public Location AddAcceptTimeEventActionNode(Point point)
        {
            Location result = new LocationAcceptTimeEventActionNode(point, PopLocationID(), this);

            locations.Add(result);
            return result;
        }

        public Location AddAcceptEventActionNode(Point point)
        {
            Location result = new LocationAcceptEventActionNode(point, PopLocationID(), this);

            locations.Add(result);
            return result;
        }

        public Location AddSendSignalNode(Point point)
        {
            Location result = new LocationSendSignalNode(point, PopLocationID(), this);

            locations.Add(result);
            return result;
        }

        public Location AddInteractionOccurence(Point point)
        {
            Location result = new LocationInteractionOccurrence(point, PopLocationID(), this);

            locations.Add(result);
            return result;
        }

        public Location AddInlineInteraction(Point point)
        {
            Location result = new LocationInlineInteraction(point, PopLocationID(), this);

            locations.Add(result);
            return result;
        }

        //returns type name used in model elements to identify diagram
        public override string GetTypeName()
        {
            return "Interaction Overview Diagram";
        }
    }
}
