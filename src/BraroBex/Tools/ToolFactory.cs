/*
 * Holds a single lazily created factory that maps each Tool.Type value to a new tool bound to the
 * given editor. Each call to Factory constructs a fresh instance, so no tool object is shared
 * between calls. Each tool constructor shown sets its own type field to the matching Tool.Type, so
 * the returned tool reports the type it was built for. A type with no case throws
 * NotImplementedException.
 */
using System;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Commands;
using BraroBex.BraroBex.Relationships;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.ModelElements;

namespace BraroBex.BraroBex.Tools
{
    class ToolFactory
    {
        /// <summary>
        /// Null until the first GetFactory call creates the one instance; later calls return the
        /// same object.
        /// </summary>
        private static ToolFactory factory = null;

        public static ToolFactory GetFactory()
        {
            if (factory == null)
            {
                factory = new ToolFactory();
            }
            return factory;
        }

        /// <summary>
        /// Only the requested type decides the class; the editor is handed to the constructor, and
        /// the tools keep it to reach the current diagram.
        /// </summary>
        public Tool Factory(Tool.Type toolType, Editor editor)
        {
            switch (toolType)
            {
                // Case order does not matter, since each case returns at once. Adding a new
                // Tool.Type value requires a case here, or requests for it reach the default and
                // throw.
                case Tool.Type.Actor:
                    return new ToolActor(editor);
                case Tool.Type.Association:
                    return new ToolAssociation(editor);
                case Tool.Type.Select:
                    return new ToolSelect(editor);
                case Tool.Type.UseCase:
                    return new ToolUseCase(editor);
                case Tool.Type.Dependency:
                    return new ToolDependency(editor);
                // EditText is the tool ToolFoundMessage switches to after a found message is
                // drawn, with the new link handed over for labelling.
                case Tool.Type.EditText:
                    return new ToolEditText(editor);
                // ToolEditPopup only opens a pop-up once a location is set on it, and ignores
                // mouse-down.
                case Tool.Type.EditPopup:
                    return new ToolEditPopup(editor);
                case Tool.Type.Extend:
                    return new ToolExtend(editor);
                case Tool.Type.Include:
                    return new ToolInclude(editor);
                // ToolSystemBoundary casts the current diagram to UseCaseDiagram when it places a
                // shape, so it only works on a use case diagram.
                case Tool.Type.SystemBoundary:
                    return new ToolSystemBoundary(editor);
                case Tool.Type.Note:
                    return new ToolNote(editor);
                case Tool.Type.NoteAnchor:
                    return new ToolNoteAnchor(editor);
                case Tool.Type.Generalization:
                    return new ToolGeneralization(editor);
                case Tool.Type.Lifeline:
                    return new ToolLifeline(editor);
                case Tool.Type.SynchronousMessage:
                    return new ToolSynchronousMessage(editor);
                case Tool.Type.AsynchronousMessage:
                    return new ToolAsynchronousMessage(editor);
                case Tool.Type.MessageReturn:
                    return new ToolMessageReturn(editor);
                case Tool.Type.ObjectCreationMessage:
                    return new ToolObjectCreationMessage(editor);
                case Tool.Type.ObjectDestructionMessage:
                    return new ToolObjectDestructionMessage(editor);
                case Tool.Type.InitialStartState:
                    return new ToolInitialStartState(editor);
                case Tool.Type.FinalState:
                    return new ToolFinalState(editor);
                case Tool.Type.State:
                    return new ToolState(editor);
                case Tool.Type.Junction:
                    return new ToolJunction(editor);
                case Tool.Type.ChoicePseudoState:
                    return new ToolChoicePseudoState(editor);
                case Tool.Type.EntryPseudoState:
                    return new ToolEntryPseudoState(editor);
                case Tool.Type.ExitPseudoState:
                    return new ToolExitPseudoState(editor);
                // ToolTerminatePseudoState casts the current diagram to StateMachineDiagram when
                // placing a shape; on another diagram kind the cast throws.
                case Tool.Type.TerminatePseudoState:
                    return new ToolTerminatePseudoState(editor);
                case Tool.Type.ShallowHistoryPseudoState:
                    return new ToolShallowHistoryPseudoState(editor);
                case Tool.Type.DeepHistoryPseudoState:
                    return new ToolDeepHistoryPseudoState(editor);
                case Tool.Type.SignalReceive:
                    return new ToolSignalReceive(editor);
                case Tool.Type.SignalSend:
                    return new ToolSignalSend(editor);
                case Tool.Type.BehavioralTransition:
                    return new ToolBehavioralTransition(editor);
                // ToolFoundMessage casts the diagram to SequenceDiagram on mouse-down and creates
                // its own start marker rather than starting from an existing location.
                case Tool.Type.FoundMessage:
                    return new ToolFoundMessage(editor);
                case Tool.Type.LostMessage:
                    return new ToolLostMessage(editor);
                case Tool.Type.Class:
                    return new ToolClass(editor);
                case Tool.Type.Aggregation:
                    return new ToolAggregation(editor);
                case Tool.Type.Composition:
                    return new ToolComposition(editor);
                case Tool.Type.Realization:
                    return new ToolRealization(editor);
                case Tool.Type.InitialNode:
                    return new ToolInitialNode(editor);
                case Tool.Type.FinalNode:
                    return new ToolFinalNode(editor);
                case Tool.Type.FlowFinalNode:
                    return new ToolFlowFinalNode(editor);
                case Tool.Type.CallActionNode:
                    return new ToolCallActionNode(editor);
                case Tool.Type.MergeDecisionNode:
                    return new ToolMergeDecisionNode(editor);
                case Tool.Type.HorizontalForkJoinNode:
                    return new ToolHorizontalForkJoinNode(editor);
                case Tool.Type.VerticalForkJoinNode:
                    return new ToolVerticalForkJoinNode(editor);
                case Tool.Type.SendSignalNode:
                    return new ToolSendSignalNode(editor);
                case Tool.Type.AcceptEventActionNode:
                    return new ToolAcceptEventActionNode(editor);
                // ToolAcceptTimeEventActionNode requires the current diagram to be an
                // ActivityDiagram.
                case Tool.Type.AcceptTimeEventActionNode:
                    return new ToolAcceptTimeEventActionNode(editor);
                case Tool.Type.ControlFlow:
                    return new ToolControlFlow(editor);
                case Tool.Type.Object:
                    return new ToolObject(editor);
                case Tool.Type.NavigableToNavigableLink:
                    return new ToolNavigableToNavigableLink(editor);
                case Tool.Type.NotNavigableToNavigableLink:
                    return new ToolNotNavigableToNavigableLink(editor);
                case Tool.Type.UndefinedToNavigableLink:
                    return new ToolUndefinedToNavigableLink(editor);
                case Tool.Type.UndefinedToUndefinedLink:
                    return new ToolUndefinedToUndefinedLink(editor);
                // This link tool only accepts object locations at both ends.
                case Tool.Type.NotNavigableToNotNavigableLink:
                    return new ToolNotNavigableToNotNavigableLink(editor);
                case Tool.Type.DeviceNode:
                    return new ToolDeviceNode(editor);
                case Tool.Type.ExecutionEnvironmentNode:
                    return new ToolExecutionEnvironmentNode(editor);
                case Tool.Type.Artifact:
                    return new ToolArtifact(editor);
                case Tool.Type.Component:
                    return new ToolComponent(editor);
                case Tool.Type.LocationAssociation:
                    return new ToolLocationAssociation(editor);
                case Tool.Type.LocationDependency:
                    return new ToolLocationDependency(editor);
                case Tool.Type.Package:
                    return new ToolPackage(editor);
				case Tool.Type.StructuredClass:
					return new ToolStructuredClass(editor);
				case Tool.Type.Part:
					return new ToolPart(editor);
				case Tool.Type.Connector:
					return new ToolConnector(editor);
				case Tool.Type.NameOnlyClass:
					return new ToolNameOnlyClass(editor);
                case Tool.Type.ProvidedInterface:
                    return new ToolProvidedInterface(editor);
                case Tool.Type.RequiredInterface:
                    return new ToolRequiredInterface(editor);
                case Tool.Type.CommunicationLifeline:
                    return new ToolCommunicationLifeline(editor);
                case Tool.Type.CommunicationMessage:
                    return new ToolCommunicationMessage(editor);
                case Tool.Type.InlineInteraction:
                    return new ToolInlineInteraction(editor);
                case Tool.Type.InteractionOccurence:
                    return new ToolInteractionOccurence(editor);
				case Tool.Type.TimingLifeline:
					return new ToolTimingLifeline(editor);
				case Tool.Type.TimingState:
					return new ToolTimingState(editor);
				case Tool.Type.DurationConstraint:
					return new ToolDurationConstraint(editor);
                // ToolTimingMessage draws a LinkXOnly between two different timing lifelines.
                case Tool.Type.TimingMessage:
                    return new ToolTimingMessage(editor);
                case Tool.Type.Partition:
                    return new ToolPartition(editor);
                case Tool.Type.CombinedFragment:
                    return new ToolCombinedFragment(editor);
                case Tool.Type.Hand:
                    return new ToolHand(editor);
                case Tool.Type.ZoomIn:
                    return new ToolZoomIn(editor);
                case Tool.Type.ZoomOut:
                    return new ToolZoomOut(editor);
                case Tool.Type.Subsystem:
                    return new ToolSubsystem(editor);
                case Tool.Type.FreeStyleText:
                    return new ToolFreeStyleText(editor);
                case Tool.Type.FreeStyleLine:
                    return new ToolFreeStyleLine(editor);
                case Tool.Type.LocationLink:
                    return new ToolLocationLink(editor);
                case Tool.Type.CompositeState:
                    return new ToolCompositeState(editor);
                default:
                    // Reached by any Tool.Type value without a case above; the exception stops
                    // tool selection rather than returning null.
                    throw new NotImplementedException("no appropiate tools");
            }
        }
    }
}
