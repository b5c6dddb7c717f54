/*
 * Editor for state machine diagrams. It fills validToolTypes with the tools allowed on this
 * diagram: selection, hand, zoom, the state, pseudo-state and signal shapes that match
 * StateMachineDiagram's Add methods, behavioral transitions, notes with anchors, and text editing.
 */
using System;
using System.Linq;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Tools;

namespace BraroBex.BraroBex.Editors
{
    public class StateMachineDiagramEditor : Editor
    {
        public StateMachineDiagramEditor(Diagram diagram, BraroBexApplication application) : base(diagram, application)
        {
            validToolTypes.Add(Tool.Type.Select);
            validToolTypes.Add(Tool.Type.Hand);
            validToolTypes.Add(Tool.Type.ZoomIn);
            validToolTypes.Add(Tool.Type.ZoomOut);
            validToolTypes.Add(Tool.Type.InitialStartState);
            validToolTypes.Add(Tool.Type.FinalState);
            validToolTypes.Add(Tool.Type.CompositeState);
            validToolTypes.Add(Tool.Type.State);
            validToolTypes.Add(Tool.Type.BehavioralTransition);
            validToolTypes.Add(Tool.Type.Junction);
            validToolTypes.Add(Tool.Type.ChoicePseudoState);
            validToolTypes.Add(Tool.Type.EntryPseudoState);
            validToolTypes.Add(Tool.Type.ExitPseudoState);
            validToolTypes.Add(Tool.Type.TerminatePseudoState);
            validToolTypes.Add(Tool.Type.ShallowHistoryPseudoState);
            validToolTypes.Add(Tool.Type.DeepHistoryPseudoState);
            validToolTypes.Add(Tool.Type.SignalReceive);
            validToolTypes.Add(Tool.Type.SignalSend);
            validToolTypes.Add(Tool.Type.NoteAnchor);
            validToolTypes.Add(Tool.Type.Note);
            validToolTypes.Add(Tool.Type.EditText);
            // Select is made the starting tool only after the list is filled; Select is itself in
            // the list.
            SetTool(Tool.Type.Select);
        }
    }
}
