/*
 * Abstract model for a connection between diagram elements: an id, a kind from the Type enum, a
 * text and a list of stereotype ids. Stereotypes are held by id and looked up in the stereotype
 * database singleton each time GetStereotypes is called. Clone makes a deep copy through binary
 * serialization, so every subclass and every field it holds must be serializable.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.ModelElements;
using BraroBex.BraroBex.Stereotypes;

namespace BraroBex.BraroBex.Relationships
{
    [Serializable]
    public abstract class Relationship
    {
        public enum Type { Association, Dependency, Aggregation, Composition, Realization, Include, Extend, NoteAnchor, Generalization,
            SynchronousMessage, AsynchronousMessage, MessageReturn, ObjectCreationMessage, ObjectDestructionMessage, FoundMessage, LostMessage,
            BehavioralTransition, ControlFlow, NavigableToNavigableLink, NotNavigableToNavigableLink, 
            UndefinedToNavigableLink, UndefinedToUndefinedLink, NotNavigableToNotNavigableLink, LocationAssociation, LocationDependency, Connector,
            ProvidedInterface, RequiredInterface, CommunicationMessage, TimingMessage, Timeline, FreeStyleLine, LocationLink};

        private uint id;
        private Relationship.Type type;
        /// <summary>
        /// Holds ids only; the Stereotype objects are resolved on demand.
        /// </summary>
        private List<uint> stereotypeIDs;
        protected string text;

        public Relationship(uint id)
        {
            this.id = id;
            stereotypeIDs = new List<uint>();
        }

        public void AddStereotype(Stereotype stereotype)
        {
            stereotypeIDs.Add(stereotype.GetID());
        }

        public List<Stereotype> GetStereotypes()
        {
            List<Stereotype> stereotypes = new List<Stereotype>();
            foreach (uint id in stereotypeIDs)
            {
                // Each id is resolved in stored order and whatever the database returns is added,
                // one entry per id, duplicates included.
                Stereotype stereotype = StereotypeDatabase.GetInstance().GetStereoTypeByID(id);
                stereotypes.Add(stereotype);
            }
            return stereotypes;
        }

        public void SetRelationshipType(Relationship.Type type)
        {
            this.type = type;
        }

        public Relationship.Type GetRelationshipType()
        {
            return type;
        }

        public uint GetID()
        {
            return id;
        }

        public abstract bool IsEditable();
        public abstract string GetName();
        /// <summary>
        /// The base does nothing with the text; SetTextByIndex is what writes the text field here.
        /// </summary>
        public virtual void SetText(string text)
        {
        }

        public virtual Relationship Clone()
        {
            Stream stream = new MemoryStream();
            IFormatter formatter = new BinaryFormatter();
            // Serializing and reading back the whole object gives a copy with its own stereotype
            // id list and text. The stream is rewound before reading.
            formatter.Serialize(stream, this);
            stream.Position = 0;

            return (Relationship)formatter.Deserialize(stream);
        }

        public void FillRelationshipFields(Relationship relationship)
        {
            // Copies id, kind and text into the given relationship; its stereotype ids are left
            // unchanged.
            relationship.id = id;
            relationship.type = type;
            relationship.text = text;
        }

        public static string GetRelationshipText(Relationship.Type relationshipType)
        {
            string text = "";

            // Only include, extend, object creation and object destruction have fixed labels;
            // every other kind gets an empty string.
            switch (relationshipType)
            {
                case Relationship.Type.Include:
                    text = "<<include>>";
                    break;
                case Relationship.Type.Extend:
                    text = "<<extend>>";
                    break;
                case Relationship.Type.ObjectCreationMessage:
                    text = "<<create>>";
                    break;
                case Relationship.Type.ObjectDestructionMessage:
                    text = "<<destroy>>";
                    break;
                default:
                    text = "";
                    break;
            }

            return text;
        }

        public virtual string GetTextByIndex(int index)
        {
            // The base keeps a single text, so the index is ignored.
            return text;
        }

        public virtual void SetTextByIndex(int index, string text)
        {
            this.text = text;
        }

        public virtual string GetTypeName()
        {
            return GetName();
        }

        public virtual int GetDefaultEditTextIndex()
        {
            // Base default edit index; the base indexed accessors ignore the index, so any value
            // reaches the same text.
            return 1;
        }
    }
}
