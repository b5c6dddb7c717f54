/*
 * Chooses the text-editing object for a diagram link or location by checking the runtime type of
 * the link's relationship, or of the location, with one branch per type. A single shared factory
 * instance is created on the first GetFactory call. Link setters can also be chosen per text slot
 * by index, and slot 1 falls back to the relationship-based choice. Classes and behavioral states
 * hold several texts, so they read their current text index and let the location build its own
 * setter. Any location type that is not listed raises NotImplementedException.
 */
using System;

namespace BraroBex.BraroBex.Diagrams.TextSetters
{
    class TextSetterFactory
    {
        private static TextSetterFactory factory;

        public static TextSetterFactory GetFactory()
        {
            if (factory == null)
            {
                factory = new TextSetterFactory();
            }

            return factory;
        }

        /// <summary>
        /// Behavioral transitions get a behavior setter. The four message kinds (synchronous,
        /// asynchronous, creation, destruction) share the message setter. Every other relationship,
        /// including provided and required interfaces, gets the plain link setter.
        /// </summary>
        public TextSetter Factory(Link link)
        {
            TextSetter textSetter = null;

            if (link.GetRelationship() is Relationships.BehavioralTransition)
            {
                textSetter = new LinkBehaviorTextSetter(link);
            }
            else if (link.GetRelationship() is Relationships.SynchronousMessage)
            {
                textSetter = new LinkMessageTextSetter(link);
            }
            else if (link.GetRelationship() is Relationships.AsynchronousMessage)
            {
                textSetter = new LinkMessageTextSetter(link);
            }
            else if (link.GetRelationship() is Relationships.ObjectCreationMessage)
            {
                textSetter = new LinkMessageTextSetter(link);
            }
            else if (link.GetRelationship() is Relationships.ObjectDestructionMessage)
            {
                textSetter =new  LinkMessageTextSetter( link);
            }
            else if (link.GetRelationship() is Relationships.ProvidedInterface)
            {
                textSetter = new LinkTextSetter(link);
            }
            else if (link.GetRelationship() is Relationships.RequiredInterface)
            {
                textSetter = new LinkTextSetter(link);
            }
            else
            {
                textSetter = new LinkTextSetter(link);
            }            

            return textSetter;
        }

        /// <summary>
        /// Index 0 edits the text at the link's start, 2 the text at its end, and 1 the
        /// relationship-specific text chosen by Factory(Link); any other index gives the plain link
        /// setter. For example, index 1 on a synchronous message link yields a
        /// LinkMessageTextSetter.
        /// </summary>
        public TextSetter Factory(Link link,int index)
        {
            TextSetter textSetter = null;

            if (index == 0)
            {
                textSetter = new LinkFromTextSetter(link);
            }
            else if (index == 1)
            {
                textSetter = Factory(link);
            }
            else if (index == 2)
            {
                textSetter = new LinkToTextSetter(link);
            }
            else
            {
                textSetter = new LinkTextSetter(link);
            }

            return textSetter;
        }

        /// <summary>
        /// Only classes and behavioral states have indexed texts; they build the setter themselves
        /// from the index, and any other location throws. The initial LocationTextSetter is
        /// replaced in every branch that returns.
        /// </summary>
        public TextSetter Factory(Location location, int textIndex)
        {
            TextSetter textSetter = new LocationTextSetter(location);
            if (location is LocationClass)
            {
                LocationClass locationClass = (LocationClass)location;
                textSetter = locationClass.Factory(textIndex);
            }
            else if (location is LocationBehavioralState)
            {
                LocationBehavioralState locationBehavioralState = (LocationBehavioralState)location;
                textSetter = locationBehavioralState.Factory(textIndex);
            }
            else
            {
                throw new System.NotImplementedException("text editor");
            }
            return textSetter;
        }

        /// <summary>
        /// Tests run top to bottom and the first matching type wins, so where one location type
        /// derives from another, the earlier test decides. A new type must be placed with that in
        /// mind. The default LocationTextSetter is replaced in every branch that returns.
        /// </summary>
        public TextSetter Factory(Location location)
        {
            TextSetter textSetter = new LocationTextSetter(location);
            if (location is LocationNote)
            {
                textSetter = new NoteTextSetter((LocationNote)location);
            }
            else if (location is LocationSystemBoundary)
            {
                textSetter = new SystemBoundaryTextSetter((LocationSystemBoundary)location);
            }
            else if (location is LocationClass)
            {
                // Uses the text index currently selected on the location, so the editor works on
                // that text.
                int textIndex = ((MultipleTextsLocation)location).GetTextIndex();
                textSetter = Factory(location,textIndex);
            }
            else if (location is LocationActor)
            {
                textSetter = new ActorTextSetter(location);
            }
            else if (location is LocationLifeline)
            {
                textSetter = new LifelineTextSetter((LocationLifeline)location);
            }
            else if (location is LocationBehavioralState)
            {
                LocationBehavioralState locationBehavioral = (LocationBehavioralState)location;
                int textIndex = locationBehavioral.GetTextIndex();
                textSetter = Factory(location,textIndex);
            }
            else if (location is LocationSignalSend)
            {
                textSetter = new SignalSendTextSetter((LocationSignalSend)location);
            }
            else if (location is LocationSignalReceive)
            {
                textSetter =new SignalReceiveTextSetter((LocationSignalReceive) location);
            }
            else if (location is LocationCallActionNode)
            {
                textSetter = new CallActionTextSetter((LocationCallActionNode)location);
            }
            else if (location is LocationAcceptEventActionNode)
            {
                textSetter =new AcceptEventActionNodeTextSetter((LocationAcceptEventActionNode)location);
            }
            else if (location is LocationSendSignalNode)
            {
                textSetter =new SendSignalNodeTextSetter((LocationSendSignalNode)location);
            }
            else if (location is LocationAcceptTimeEventActionNode)
            {
                textSetter =new AcceptTimeEventActionNodeTextSetter((LocationAcceptTimeEventActionNode)location);
            }
            else if (location is LocationObject)
            {
                textSetter =new ObjectTextSetter((LocationObject)location);
            }
            else if (location is LocationDeviceNode)
            {
                textSetter = new DeviceNodeTextSetter((LocationDeviceNode)location);
            }
            else if (location is LocationExecutionEnvironmentNode)
            {
                textSetter = new ExecutionEnvironmentNodeTextSetter((LocationExecutionEnvironmentNode)location);
            }
            else if (location is LocationArtifact)
            {
                textSetter = new ArtifactTextSetter((LocationArtifact)location);
            }
            else if (location is LocationComponent)
            {
                textSetter = new ComponentTextSetter((LocationComponent)location);
            }
            else if (location is LocationPackage)
            {
                textSetter = new PackageTextSetter((LocationPackage)location);
            }
            else if (location is LocationStructuredClass)
            {
                textSetter = new StructuredClassTextSetter((LocationStructuredClass)location);
            }
            else if (location is LocationPart)
            {
                textSetter =new PartTextSetter((LocationPart)location);
            }
            else if (location is LocationNameOnlyClass)
            {
                textSetter = new NameOnlyClassTextSetter((LocationNameOnlyClass)location);
            }
            else if (location is LocationCommunicationLifeline)
            {
                textSetter =new CommunicationLifelineTextSetter((LocationCommunicationLifeline)location);
            }
            else if(location is LocationInlineInteraction)
            {
                textSetter = new InlineInteractionTextSetter((LocationInlineInteraction)location);
            }
            else if (location is LocationInteractionOccurrence)
            {
                textSetter = new InteractionOccurrenceTextSetter((LocationInteractionOccurrence)location);
            }
            else if (location is LocationTimingLifeline)
            {
                textSetter = new TimingLifelineTextSetter((LocationTimingLifeline)location);
            }
            else if (location is LocationTimingState)
            {
                textSetter = new StateTextSeter((LocationTimingState)location);
            }
            else if (location is LocationDurationConstraint)
            {
                textSetter = new DurationConstraintTextSetter((LocationDurationConstraint)location);
            }
            else if (location is LocationFrame)
            {
                textSetter = new FrameTextSetter((LocationFrame)location);
            }
            else if (location is LocationPartition)
            {
                textSetter = new PartitionTextSetter((LocationPartition)location);
            }
            else if (location is LocationCombinedFragment)
            {
                textSetter = new CombinedFragmentTextSetter((LocationCombinedFragment)location);
            }
            else if (location is LocationSubsystem)
            {
                textSetter = new SubsystemTextSetter((LocationSubsystem)location);
            }
            else if (location is LocationFreeStyleText)
            {
                textSetter = new FreeStyleTextSetter((LocationFreeStyleText)location);
            }
            else if (location is LocationUseCase)
            {
                textSetter = new UseCaseTextSetter((LocationUseCase)location);
            }
            else if (location is LocationCompositeState)
            {
                textSetter = new CompositeStateTextSetter((LocationCompositeState)location);
            }
            else
            {
                // Location types without a setter fail here instead of falling back to the generic
                // LocationTextSetter.
                throw new System.NotImplementedException("text editor");
            }

            return textSetter;
        }
    }
}
