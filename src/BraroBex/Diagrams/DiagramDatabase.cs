/*
 * Holds every Diagram in one dictionary keyed by the diagram's own ID, reached through a lazily
 * created shared instance. Callers add, remove and look up diagrams by ID, ask for the next free
 * ID, and can apply a state reset or an invalid-element cleanup to every stored diagram. The whole
 * dictionary can be read out and replaced as a unit. The static instance is not part of any
 * serialized object; only the dictionary field is.
 */
using System;
using System.Collections.Generic;

namespace BraroBex.BraroBex.Diagrams
{
    [Serializable]
    class DiagramDatabase
    {
        private static DiagramDatabase instance;
        /// <summary>
        /// Key must equal the value's GetID(), because AddDiagram derives the key from the diagram
        /// itself.
        /// </summary>
        private Dictionary<uint, Diagram> diagrams;

        public static DiagramDatabase GetInstance()
        {
            if (instance == null) instance = new DiagramDatabase();
            return instance;
        }

        private DiagramDatabase()
        {
            this.diagrams = new Dictionary<uint, Diagram>();
        }

        public void AddDiagram(Diagram diagram)
        {
            Diagram d = diagram;
            // Dictionary.Add throws ArgumentException if a diagram with the same ID is already
            // stored.
            diagrams.Add(d.GetID(), d);
        }

        public void RemoveDiagram(uint id)
        {
            diagrams.Remove(id);
        }

        /// <summary>
        /// Returns one more than the largest stored ID, or 1 when the database is empty; keys {1,
        /// 4} give 5. The ID is not reserved, so two calls without an AddDiagram in between return
        /// the same value.
        /// </summary>
        public uint PopDiagramID()
        {
            uint highestID = 0;
            foreach (uint key in diagrams.Keys)
            {
                if (key > highestID)
                    highestID = key;
            }
            highestID++;

            return highestID;
        }

        public Diagram GetDiagramByID(uint id)
        {
            // A missing ID raises the project's DiagramNotFoundInDB exception rather than
            // KeyNotFoundException; use ContainDiagram to test first.
            if (!diagrams.ContainsKey(id))
                throw Exceptions.GetInstance().GetException(Exceptions.Type.DiagramNotFoundInDB);
            else
                return diagrams[id];
        }

        public bool ContainDiagram(uint id)
        {
            return diagrams.ContainsKey(id);
        }

        public Dictionary<uint, Diagram> GetDatabase()
        {
            // Returns the live dictionary, so changes made by the caller change the database
            // directly.
            return this.diagrams;
        }

        public void ReplaceDatabase(Dictionary<uint, Diagram> diagrams)
        {
            // Swaps in the caller's dictionary by reference; the singleton then shares it with the
            // caller.
            this.diagrams = diagrams;
        }

        public void Clear()
        {
            diagrams = new Dictionary<uint, Diagram>();
        }

        public void ResetAllDiagramStates()
        {
            foreach (KeyValuePair<uint, Diagram> kvp in diagrams)
            {
                Diagram diagram = kvp.Value;
                diagram.ResetAllStates();
            }
        }

        public void CleanUpAllDiagramInvalidLocationsAndLinks()
        {
            foreach (KeyValuePair<uint, Diagram> kvp in diagrams)
            {
                Diagram diagram = kvp.Value;
                diagram.RemoveInvalidLocationsAndLinks();
            }
        }

        public List<Diagram> GetAllDiagrams()
        {
            // Builds a new list each call, so callers may change the list without touching the
            // database.
            List<Diagram> diagramList = new List<Diagram>();
            foreach (KeyValuePair<uint, Diagram> kvp in diagrams)
            {
                Diagram diagram = kvp.Value;
                diagramList.Add(diagram);
            }
            return diagramList;
        }
    }
}
