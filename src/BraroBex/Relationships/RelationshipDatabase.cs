/*
 * Process-wide store of relationships keyed by ID. It issues the next ID as one above the largest
 * stored key. Callers can get or replace the backing dictionary whole, which shares the live
 * object rather than a copy.
 */
using System;
using System.Collections.Generic;

namespace BraroBex.BraroBex.Relationships
{
    [Serializable]
    class RelationshipDatabase
    {
        private static RelationshipDatabase instance;
        private Dictionary<uint, Relationship> relationships;

        public static RelationshipDatabase GetInstance()
        {
            if (instance == null)
            {
                instance = new RelationshipDatabase();
            }

            return instance;
        }

        private RelationshipDatabase()
        {
            relationships = new Dictionary<uint, Relationship>();
        }

        public void AddRelationship(Relationship relationship)
        {
            // Dictionary.Add throws ArgumentException if a relationship with the same ID is
            // already stored.
            relationships.Add(relationship.GetID(), relationship);
        }

        public void RemoveRelationship(uint id)
        {
            // Removing an ID that is not present does nothing.
            relationships.Remove(id);
        }

        /// <summary>
        /// Nothing is reserved, so two calls with no add in between return the same ID. Example:
        /// keys {2, 5, 9} give 10; an empty database gives 1. Gaps left by removals are never
        /// reused below the current maximum.
        /// </summary>
        public uint PopRelationshipID()
        {
            uint id = 0;

            foreach (uint key in relationships.Keys)
            {

                if (key > id)
                {
                    id = key;
                }
            }

            id++;

            return id;
        }

        public Relationship GetRelationshipByID(uint id)
        {
            // A key that is present but holds null is treated as not found.
            if (relationships.ContainsKey(id) && relationships[id] != null)
            {
                return (Relationship)relationships[id];
            }

            throw Exceptions.GetInstance().GetException(Exceptions.Type.RelationshipNotFoundInDB);
        }

        /// <summary>
        /// Returns the live dictionary, so caller edits change the database directly.
        /// </summary>
        public Dictionary<uint, Relationship> GetDatabase()
        {
            return relationships;
        }

        public void ReplaceDatabase(Dictionary<uint, Relationship> relationships)
        {
            // The given dictionary is used as is, so later edits by the caller show up here.
            this.relationships = relationships;
        }

        public void Clear()
        {
            // Replaces the dictionary instead of emptying it, so a reference obtained earlier from
            // GetDatabase keeps the old entries.
            relationships = new Dictionary<uint, Relationship>();
        }
    }
}
