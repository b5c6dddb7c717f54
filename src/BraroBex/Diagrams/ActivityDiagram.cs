/*
 * An activity diagram that is created with its name and its diagram type key already set, and that
 * offers one Add method per kind of activity node at a given point. Each Add method builds the
 * node with the next id from PopLocationID and this diagram as its owner, stores the node in the
 * diagram's location list and returns it. Ordinary nodes are appended to the end of that list. A
 * partition is instead inserted at the index that PopBackgroundLocationIndex gives.
 */
using System.Drawing;
using BraroBex.BraroBex.ModelElements;

namespace BraroBex.BraroBex.Diagrams
{
    [System.Serializable]
    internal class ActivityDiagram : Diagram
    {
        public ActivityDiagram(uint id, string name, Package package)
            : base(id, package)
        {
            SetNameNoCheck(name);
            // The stored key "ActivityDiagram" and the "Activity Diagram" text that GetTypeName
            // returns differ by a space, so the two strings are not interchangeable.
            SetDiagramTypeName("ActivityDiagram");
        }

        public Location AddCallActionNode(Point point)
        {
            Location result = new LocationCallActionNode(point, PopLocationID(), this);

            locations.Add(result);
            return result;
        }

        public Location AddFlowFinalNode(Point point)
        {
            Location result = new LocationFlowFinalNode(point, PopLocationID(), this);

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

        // A partition is a background location: it goes behind the others.
        public Location AddPartition(Point point)
        {
            Location result = new LocationPartition(point, PopLocationID(), this);

            locations.Insert(PopBackgroundLocationIndex(), result);
            return result;
        }

        //returns type name used in model elements to identify diagram
        public override string GetTypeName()
        {
            return "Activity Diagram";
        }
    }
}
