/*
 * Abstract base of the editor's tools, holding the editor it works for and a Type value naming
 * which tool it is. Mouse events, state updates, text edits and popup completion arrive through
 * virtual methods that are empty here, so a subclass overrides only what it handles, and it shows
 * the arrow cursor unless it overrides GetCursor. Adding a location or a link is bracketed by a
 * snapshot taken before and a snapshot command recorded after, so the two steps must run in that
 * order around each addition.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;

namespace BraroBex.BraroBex.Tools
{
    /// <summary>
    /// Base of every tool of a diagram editor: the editor hands it the mouse and the text editing.
    /// </summary>
    public abstract class Tool
    {
        /// <summary>
        /// One value per tool, starting with the general editing tools and then grouped roughly by
        /// kind of diagram.
        /// </summary>
        public enum Type
        {
            Select, Hand, ZoomIn, ZoomOut, EditText, EditPopup,
            Note, NoteAnchor, FreeStyleText, FreeStyleLine,
            Actor, UseCase, SystemBoundary, Association, Dependency, Extend, Include, Generalization,
            Class, NameOnlyClass, Object, Package, Subsystem, Aggregation, Composition, Realization,
            NavigableToNavigableLink, NotNavigableToNavigableLink, NotNavigableToNotNavigableLink,
            UndefinedToNavigableLink, UndefinedToUndefinedLink, LocationAssociation, LocationDependency, LocationLink,
            Lifeline, SynchronousMessage, AsynchronousMessage, MessageReturn, ObjectCreationMessage,
            ObjectDestructionMessage, FoundMessage, LostMessage, CombinedFragment, InteractionOccurence, InlineInteraction,
            DurationConstraint, CommunicationLifeline, CommunicationMessage,
            InitialStartState, FinalState, State, CompositeState, Junction, ChoicePseudoState, EntryPseudoState,
            ExitPseudoState, TerminatePseudoState, ShallowHistoryPseudoState, DeepHistoryPseudoState, BehavioralTransition,
            InitialNode, FinalNode, FlowFinalNode, CallActionNode, AcceptEventActionNode, AcceptTimeEventActionNode,
            SendSignalNode, SignalSend, SignalReceive, MergeDecisionNode, HorizontalForkJoinNode, VerticalForkJoinNode,
            ControlFlow, Partition,
            Component, ProvidedInterface, RequiredInterface, Artifact, DeviceNode, ExecutionEnvironmentNode,
            StructuredClass, Part, Connector,
            TimingLifeline, TimingState, TimingMessage
        }

        protected Editor editor;
        /// <summary>
        /// Not set by this constructor, so it keeps the enum default, Select, until a subclass
        /// assigns it.
        /// </summary>
        protected Type type;

        public Tool(Editor editor)
        {
            this.editor = editor;
        }

        public Type GetToolType()
        {
            return type;
        }

        public Editor GetEditor()
        {
            return editor;
        }

        public virtual void OnMouseDown(Editor editor, MouseEventArgs e)
        {
        }

        public virtual void OnMouseMove(Editor editor, MouseEventArgs e)
        {
        }

        public virtual void OnMouseUp(Editor editor, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Tools that need a different pointer override this method; the base returns the arrow.
        /// </summary>
        public virtual Cursor GetCursor()
        {
            return Cursors.Arrow;
        }

        public virtual void FinishPopup()
        {
        }

        public virtual void UpdateState(Editor editor)
        {
        }

        public virtual void ValidateState(Editor editor)
        {
        }

        public virtual void SetText(Editor editor, string text)
        {
        }

        public virtual void SetText(Editor editor, string text, List<bool> hasUnderlines)
        {
        }

        public virtual void SetEditingText(string text)
        {
        }

        protected virtual void PerformActionBeforeChangeEditingText()
        {
        }

        protected virtual void PerformActionAfterChangeEditingText()
        {
        }

        // A location or a link that a tool adds is undone as one snapshot of the diagram.
        protected virtual void PerformActionsBeforeAddLocation()
        {
            // The snapshot is taken before anything changes, and PerformActionAfterAddLocation
            // then records it as a command once the location is in place; an override that drops
            // either half breaks that pairing.
            editor.TakeSnapShot();
        }

        protected virtual void PerformActionAfterAddLocation()
        {
            editor.AddSnapShotCommand();
        }

        protected virtual void PerformActionBeforeAddLink()
        {
            editor.TakeSnapShot();
        }

        protected virtual void PerformActionAfterAddLink(Link link)
        {
            // The link parameter is not read here, but an override receives the new link at this
            // step.
            editor.AddSnapShotCommand();
        }
    }
}
