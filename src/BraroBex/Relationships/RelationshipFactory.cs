/*
 * Creates every supported kind of relationship object from a Relationship.Type value through one
 * shared factory instance. Factory asks RelationshipDatabase for an id, picks the matching
 * subclass in a switch and passes it that id. It then registers the new object with
 * RelationshipDatabase before returning it, so callers such as the link tools receive an object
 * the database already holds. Each subclass constructor records its own type, as Aggregation and
 * FoundMessage do with SetRelationshipType.
 */
using System;

namespace BraroBex.BraroBex.Relationships
{
    /// <summary>
    /// This class is used to create all classes that inherit from Relationship
    /// </summary>
    class RelationshipFactory
    {
        /// <summary>
        /// Holds the single shared instance; it stays null until the first GetFactory call.
        /// </summary>
        static RelationshipFactory factory;

        /// <summary>
        /// Enforced Singleton Principle
        /// </summary>
        /// <returns></returns>
        public static RelationshipFactory GetFactory()
        {
            // The instance is created lazily on first use, and the same object is returned on
            // every later call.
            if (factory == null)
            {
                factory = new RelationshipFactory();
            }
            return factory;
        }

        /// <summary>
        /// Factory for creating classes that inherit from Relationship.  Also
        /// sets all new Relationship objects with a unique id.
        /// </summary>
        /// <param name="relationshipType">Type of relationship to make</param>
        /// <returns></returns>
        public Relationship Factory(Relationship.Type relationshipType)
        {
            Relationship relationship;
            // The id is requested from the database before the type is checked, and that same id
            // is handed to the new object's constructor.
            uint id = RelationshipDatabase.GetInstance().PopRelationshipID();

            // Each case maps one enum value to the subclass with the matching name. For example,
            // Factory(Relationship.Type.Aggregation) builds new Aggregation(id), whose constructor
            // sets its type to Aggregation, and the object is then stored and returned.
            switch (relationshipType)
            {
                case Relationship.Type.Association:
                    relationship = new Association(id);
                    break;
                case Relationship.Type.Dependency:
                    relationship = new Dependency(id);
                    break;
                case Relationship.Type.Include:
                    relationship = new Include(id);
                    break;
                case Relationship.Type.Extend:
                    relationship = new Extend(id);
                    break;
                case Relationship.Type.NoteAnchor:
                    relationship = new NoteAnchor(id);
                    break;
                case Relationship.Type.Generalization:
                    relationship = new Generalization(id);
                    break;
                // These are message kinds; FoundMessage, for one, derives from
                // SequencedRelationship rather than directly from Relationship.
                case Relationship.Type.SynchronousMessage:
                    relationship = new SynchronousMessage(id);
                    break;
                case Relationship.Type.AsynchronousMessage:
                    relationship = new AsynchronousMessage(id);
                    break;
                case Relationship.Type.MessageReturn:
                    relationship = new MessageReturn(id);
                    break;
                case Relationship.Type.ObjectCreationMessage:
                    relationship = new ObjectCreationMessage(id);
                    break;
                case Relationship.Type.ObjectDestructionMessage:
                    relationship = new ObjectDestructionMessage(id);
                    break;
                case Relationship.Type.FoundMessage:
                    relationship = new FoundMessage(id);
                    break;
                case Relationship.Type.LostMessage:
                    relationship = new LostMessage(id);
                    break;
                case Relationship.Type.BehavioralTransition:
                    relationship = new BehavioralTransition(id);
                    break;
                case Relationship.Type.Aggregation:
                    relationship = new Aggregation(id);
                    break;
                case Relationship.Type.Composition:
                    relationship = new Composition(id);
                    break;
                case Relationship.Type.Realization:
                    relationship = new Realization(id);
                    break;
                case Relationship.Type.ControlFlow:
                    relationship = new ControlFlow(id);
                    break;
                // The five link variants are named by what each end is;
                // ToolUndefinedToNavigableLink requests the UndefinedToNavigableLink case when the
                // user starts a link.
                case Relationship.Type.NavigableToNavigableLink:
                    relationship = new NavigableToNavigableLink(id);
                    break;
                case Relationship.Type.NotNavigableToNavigableLink:
                    relationship = new NotNavigableToNavigableLink(id);
                    break;
                case Relationship.Type.UndefinedToNavigableLink:
                    relationship = new UndefinedToNavigableLink(id);
                    break;
                case Relationship.Type.UndefinedToUndefinedLink:
                    relationship = new UndefinedToUndefinedLink(id);
                    break;
                case Relationship.Type.NotNavigableToNotNavigableLink:
                    relationship = new NotNavigableToNotNavigableLink(id);
                    break;
                case Relationship.Type.LocationAssociation:
                    relationship = new LocationAssociation(id);
                    break;
                case Relationship.Type.LocationDependency:
                    relationship = new LocationDependency(id);
                    break;
                case Relationship.Type.Connector:
                    relationship = new Connector(id);
                    break;
                case Relationship.Type.ProvidedInterface:
                    relationship = new ProvidedInterface(id);
                    break;
                case Relationship.Type.RequiredInterface:
                    relationship = new RequiredInterface(id);
                    break;
                case Relationship.Type.CommunicationMessage:
                    relationship = new CommunicationMessage(id);
                    break;
                case Relationship.Type.Timeline:
                    relationship = new Timeline(id);
                    break;
                case Relationship.Type.TimingMessage:
                    relationship = new TimingMessage(id);
                    break;
                case Relationship.Type.FreeStyleLine:
                    relationship = new FreeStyleLine(id);
                    break;
                case Relationship.Type.LocationLink:
                    relationship = new LocationLink(id);
                    break;
                // Any enum value without a case ends here, so the exception is thrown before
                // AddRelationship runs and nothing is registered for that call.
                default:
                    throw new NotImplementedException("no appropiate relationship"); 
            }
            // Registering here means every relationship this method returns is already in the
            // database, so callers do not need to add it themselves.
            RelationshipDatabase.GetInstance().AddRelationship(relationship);
            return relationship;
        }
    }
}
