/*
 * Abstract stereotype with a numeric id, a Create or Destroy kind and text supplied by subclasses.
 * Relationships refer to it by the id that GetID returns.
 */
using System;
using BraroBex.BraroBex.Diagrams;
using System.Runtime.Serialization.Formatters.Binary;

namespace BraroBex.BraroBex.Stereotypes
{
    [Serializable]
    public abstract class Stereotype
    {
        public enum Type { Create, Destroy };

        private uint id;
        /// <summary>
        /// Holds Create, the enum's first value, until SetStereotypeType is called.
        /// </summary>
        private Stereotype.Type type;

        public Stereotype(uint id)
        {
            this.id = id;
        }

        public void SetStereotypeType(Stereotype.Type type)
        {
            this.type = type;
        }
        public Stereotype.Type GetStereotypeType()
        {
            return type;
        }

        public uint GetID()
        {
            return id;
        }

        public abstract string GetText();
    }
}
