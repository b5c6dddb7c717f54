/*
 * Process-wide registry of model elements keyed by their uint IDs, created on the first
 * GetInstance call. GetDatabase hands out the live dictionary, which the editor serializes for
 * undo snapshots. ReplaceDatabase and Clear swap in another dictionary, so references obtained
 * earlier keep the old contents.
 */
using System;
using System.Collections.Generic;

namespace BraroBex.BraroBex.ModelElements {
    [Serializable()]
    class ModelElementDatabase {
        private static ModelElementDatabase instance;

        private Dictionary<uint, ModelElement> modelElements;

        #region ========== Methods ==========
        public static ModelElementDatabase GetInstance() {
            if (instance == null) {
                instance = new ModelElementDatabase();
            }
            return instance;
        }

        private ModelElementDatabase() {
            this.modelElements = new Dictionary<uint, ModelElement>();
        }

        public void AddModelElement(ModelElement modelElement) {
            // Dictionary.Add throws ArgumentException when an element with the same ID is already
            // registered.
            this.modelElements.Add(modelElement.GetID(), modelElement);
        }

        public void RemoveModelElement(uint id) {
            this.modelElements.Remove(id);
        }

        /// <summary>
        /// Returns one more than the largest ID present, or 1 when empty. Nothing is reserved, so
        /// two calls with no add in between give the same ID. Example: IDs {3, 7} yield 8.
        /// </summary>
        public uint PopModelElementID() {
            uint maxId = 0;
            foreach (uint id in this.modelElements.Keys) {
                if (id > maxId) {
                    maxId = id;
                }
            }
            maxId += 1;
            return maxId;
        }

        public ModelElement GetModelElementByID(uint id) {
            if (this.modelElements.ContainsKey(id)) {
                return this.modelElements[id];
            }
            return null;
        }

        public Dictionary<uint, ModelElement> GetDatabase() {
            return this.modelElements;
        }

        public void ReplaceDatabase(Dictionary<uint, ModelElement> modelElements) {
            this.modelElements = modelElements;
        }

        public void Clear() {
            this.modelElements = new Dictionary<uint, ModelElement>();
        }

        public bool ContainModelElement(uint id) {
            return this.modelElements.ContainsKey(id);
        }

        public List<ModelElement> GetModelElements() {
            List<ModelElement> modelElements = new List<ModelElement>();
            foreach (KeyValuePair<uint, ModelElement> keyValuePair in this.modelElements) {
                modelElements.Add(keyValuePair.Value);
            }
            return modelElements;
        }


        #endregion ========== Methods ==========

    }
}
