/*
 * Communication diagram type whose two Add methods each build a location at the given point with
 * the next ID from PopLocationID, append it to the inherited locations list and return it for the
 * caller to work on.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using BraroBex.BraroBex.Diagrams.TextSetters;
using BraroBex.BraroBex.ModelElements;

namespace BraroBex.BraroBex.Diagrams
{
    [Serializable]
    class CommunicationDiagram : Diagram
    {
        public CommunicationDiagram(uint id, string name, Package package) : base(id, package)
        {
            // When built through DiagramFactory, the name has already been checked as unused in
            // the package before it is stored here.
            SetNameNoCheck(name);
            SetDiagramTypeName("CommunicationDiagram");
        }

        public Location AddObject(Point point)
        {
            Location centerObject = new LocationObject(point, PopLocationID(), this);
            locations.Add(centerObject);
            return centerObject;
        }

        public Location AddCommunicationLifeline(Point point)
        {
            Location communicationLifeline = new LocationCommunicationLifeline(point, PopLocationID(), this);
            locations.Add(communicationLifeline);
            return communicationLifeline;
        }


        /// <summary>
        /// Display name, distinct from the "CommunicationDiagram" identifier set in the
        /// constructor.
        /// </summary>
        public override string GetTypeName()
        {
            return "Communication Diagram";
        }
    }
}
