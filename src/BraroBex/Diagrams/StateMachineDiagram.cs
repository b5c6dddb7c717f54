/*
 * State machine diagram type with one Add method per kind of state, pseudo-state or signal shape.
 * Each Add method follows the same steps: it builds the location at the given point with an ID
 * from PopLocationID, appends it to the inherited locations list, and returns it so the caller can
 * go on working on the new shape.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using BraroBex.BraroBex.Diagrams.TextSetters;
using BraroBex.BraroBex.ModelElements;

namespace BraroBex.BraroBex.Diagrams
{
    [Serializable]
    class StateMachineDiagram : Diagram
    {

        public StateMachineDiagram(uint id, string name, Package package) : base(id, package)
        {
            // When built through DiagramFactory, the name has already been checked as unused in
            // the package.
            SetNameNoCheck(name);
            SetDiagramTypeName("StateMachineDiagram");
        }

        public Location AddInitialStartState(Point point)
        {
            Location initialStartState = new LocationInitialStartState(point, this.PopLocationID(), this);
            // The location joins the diagram before it is returned, so it stays in the diagram
            // even if the caller ignores the result.
            locations.Add(initialStartState);
            return initialStartState;
        }

        public Location AddFinalState(Point point)
        {
            Location finalState = new LocationFinalState(point, this.PopLocationID(), this);
            locations.Add(finalState);
            return finalState;
        }

        /// <summary>
        /// A plain state is built as a LocationBehavioralState.
        /// </summary>
        public Location AddState(Point point)
        {
            Location behavioralState = new LocationBehavioralState(point, this.PopLocationID(), this);
            locations.Add(behavioralState);
            return behavioralState;
        }

        public Location AddJunction(Point point)
        {
            Location junction = new LocationJunction(point, this.PopLocationID(), this);
            locations.Add(junction);
            return junction;
        }

        /// <summary>
        /// Created at the choice pseudo state's 24 by 24 default size.
        /// </summary>
        public Location AddChoicePseudoState(Point point)
        {
            Location choicePseudoState = new LocationChoicePseudoState(point, this.PopLocationID(), this);
            locations.Add(choicePseudoState);
            return choicePseudoState;
        }

        /// <summary>
        /// Created as a 24 by 24 square that reports a fixed aspect ratio.
        /// </summary>
        public Location AddEntryPseudoState(Point point)
        {
            Location entryPseudoState = new LocationEntryPseudoState(point, this.PopLocationID(), this);
            locations.Add(entryPseudoState);
            return entryPseudoState;
        }

        public Location AddExitPseudoState(Point point)
        {
            Location exitPseudoState = new LocationExitPseudoState(point, this.PopLocationID(), this);
            locations.Add(exitPseudoState);
            return exitPseudoState;
        }

        public Location AddTerminatePseudoState(Point point)
        {
            Location terminatePseudoState = new LocationTerminatePseudoState(point, this.PopLocationID(), this);
            locations.Add(terminatePseudoState);
            return terminatePseudoState;
        }

        public Location AddShallowHistoryPseudoState(Point point)
        {
            Location shallowHistoryPseudoState = new LocationShallowHistoryPseudoState(point, this.PopLocationID(), this);
            locations.Add(shallowHistoryPseudoState);
            return shallowHistoryPseudoState;
        }

        public Location AddDeepHistoryPseudoState(Point point)
        {
            Location deepHistoryPseudoState = new LocationDeepHistoryPseudoState(point, this.PopLocationID(), this);
            locations.Add(deepHistoryPseudoState);
            return deepHistoryPseudoState;
        }

        public Location AddSignalReceive(Point point)
        {
            Location signalReceive = new LocationSignalReceive(point, this.PopLocationID(), this);
            locations.Add(signalReceive);
            return signalReceive;
        }

        public Location AddSignalSend(Point point)
        {
            Location signalSend = new LocationSignalSend(point, this.PopLocationID(), this);
            locations.Add(signalSend);
            return signalSend;
        }

        /// <summary>
        /// The composite state is added as one location, the same as every other shape here; this
        /// method sets up nothing inside it.
        /// </summary>
        public Location AddCompositeState(Point point)
        {
            Location compositeState = new LocationCompositeState(point, this.PopLocationID(), this);
            locations.Add(compositeState);
            return compositeState;
        }


        /// <summary>
        /// Display name, distinct from the "StateMachineDiagram" identifier set in the constructor.
        /// </summary>
        public override string GetTypeName()
        {
            return "State Machine Diagram";
        }
    }
}
