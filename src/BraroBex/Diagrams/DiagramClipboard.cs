/*
 * Holds copied diagram locations and links for copy and paste. AddLocation and AddLink store the
 * result of Clone rather than the object passed in.
 */
using System;
using System.Collections.Generic;

namespace BraroBex.BraroBex.Diagrams
{
    [Serializable]
    public class DiagramClipboard
    {
        private List<Location> locations;
        private List<Link> links;


        public DiagramClipboard()
        {
            locations = new List<Location>();
            links = new List<Link>();

            
        }

        public void AddLocation(Location location)
        {
            locations.Add(location.Clone());
        }

        public void AddLink(Link link)
        {
            links.Add(link.Clone());
        }

        public List<Location> GetLocations()
        {
            // The internal list itself is returned, so a caller that modifies it changes the
            // clipboard's contents.
            return locations;
        }

        public List<Link> GetLinks()
        {
            return links;
        }


        /// <summary>
        /// Each item is cloned here and cloned again inside AddLocation or AddLink, and the new
        /// clipboard gets its own lists, so it shares no list with this one.
        /// </summary>
        public DiagramClipboard Clone()
        {
            DiagramClipboard diagramClipboard = new DiagramClipboard();

            foreach (Location location in locations)
            {
                diagramClipboard.AddLocation(location.Clone());
            }

            foreach (Link link in links)
            {
                diagramClipboard.AddLink(link.Clone());
            }

            return diagramClipboard;
        }

    }
}
