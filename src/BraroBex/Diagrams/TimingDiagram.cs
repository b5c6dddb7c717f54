namespace BraroBex.BraroBex.Diagrams {
    #region Using Directives

    using System;
    using System.Drawing;
    using UI.Visibles;
    using ModelElements;
    using Relationships;

    #endregion

    #region TimingDiagram

    /// <summary>
    /// Holds timing lifelines, timing states and duration constraints. It is marked Serializable so
    /// it is saved with the rest of the model.
    /// </summary>
    [Serializable]
    class TimingDiagram : Diagram
    {
        public TimingDiagram(uint id, string name, ModelElements.Package package)
            : base(id, package)
        {
            // "TimingDiagram" is the internal type name; GetTypeName below returns the spaced
            // display form.
            this.SetNameNoCheck(name);
            this.SetDiagramTypeName("TimingDiagram");
        }

        /// <summary>
        /// Add a timing life line to the diagram
        /// </summary>
        /// <param name="point">coordinates point for the top left corner of the timing life line</param>
        /// <returns>created timing life line</returns>
        public Location AddTimingLifeline(Point point)
        {
            // Each Add method takes a fresh location ID from the diagram.
            Location location = new LocationTimingLifeline(point, this.PopLocationID(), this);
            this.locations.Add(location);

            // Every lifeline gets its own LinkTime built on a Timeline relationship. The location
            // is already in the diagram at this point. The link is added to the diagram and also
            // recorded as a dependent link of the location.
            Link link = new LinkTime(this, location, RelationshipFactory.GetFactory().Factory(Relationship.Type.Timeline));
            this.AddNewLink(link);
            location.AddDependentLink(link);
            return location;
        }

        /// <summary>
        /// Add a timing state to the diagram
        /// </summary>
        /// <param name="point">coordinates point for the top left corner of the timing state</param>
        /// <returns>timing sate created</returns>
        public Location AddTimingState(Point point)
        {
            // Timing states and duration constraints are plain locations with no links attached.
            Location location = new LocationTimingState(point, this.PopLocationID(), this);
            this.locations.Add(location);
            return location;
        }

        /// <summary>
        /// Add a duration constraint to the diagram
        /// </summary>
        /// <param name="point">coordinates point for the top left corner of the duration constraint)</param>
        /// <returns>created duration constraint</returns>
        public Location AddDurationConstraint(Point point)
        {
            Location location = new LocationDurationConstraint(point, this.PopLocationID(), this);
            this.locations.Add(location);
            return location;
        }

        public override string GetTypeName()
        {
            return "Timing Diagram";
        }
    }
    #endregion
}
