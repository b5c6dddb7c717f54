/*
 * Single, lazily created registry of stereotypes keyed by their IDs. Callers add and remove
 * entries, ask PopStereotypeID for the next free ID, and look entries up by ID. The whole
 * dictionary can be read, swapped or cleared.
 */
using System.Collections.Generic;

namespace BraroBex.BraroBex.Stereotypes {

    [System.Serializable]
	class StereotypeDatabase {

		private static StereotypeDatabase instance;
		private Dictionary<uint, Stereotype> stereotypes;

		public static StereotypeDatabase GetInstance() {
			if (instance == null) {
				instance = new StereotypeDatabase();
			}
			return instance;
		}

		private StereotypeDatabase() {
			stereotypes = new Dictionary<uint, Stereotype>();
		}

		public void AddStereoType(Stereotype stereotype) {
			// Dictionary.Add throws if the ID is already present.
			stereotypes.Add(stereotype.GetID(), stereotype);
        }

        public void RemoveStereoType(uint id) {
            stereotypes.Remove(id);
        }
        
        /// <summary>
        /// Returns the largest key plus one, or 1 when empty. The ID is not reserved, so two calls
        /// made before an Add return the same value.
        /// </summary>
        public uint PopStereotypeID() {
            uint max = 0;

            foreach (uint i in stereotypes.Keys) {
                if (i > max)
                    max = i;
            }

            max++;

            return max;
        }

        /// <summary>
        /// A missing or null entry throws the exception that Exceptions provides instead of
        /// returning null.
        /// </summary>
        public Stereotype GetStereoTypeByID(uint id) {
            Stereotype stereotype;
            if (stereotypes.TryGetValue(id, out stereotype) && stereotype != null)
                return stereotype;
            else
                throw Exceptions.GetInstance().GetException(Exceptions.Type.RelationshipNotFoundInDB);
                
        }

        /// <summary>
        /// Returns the live dictionary, not a copy.
        /// </summary>
        public Dictionary<uint, Stereotype> GetDatabase() {
            return stereotypes;
        }

        public void ReplaceDatabase(Dictionary<uint, Stereotype> stereotypes) {
            this.stereotypes = stereotypes;
        }

        public void Clear() {
            // A new dictionary is created, so a dictionary obtained earlier from GetDatabase keeps
            // its old entries.
            stereotypes = new Dictionary<uint, Stereotype>();
        }
	}
}
