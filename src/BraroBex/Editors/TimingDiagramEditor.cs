/*
 * Sets up the editor for a timing diagram. It limits the allowed tools to selection, panning,
 * zoom, timing lifelines, states, duration constraints, messages, notes, note anchors and text
 * editing, and starts with Select active.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BraroBex.BraroBex.Tools;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Diagrams.Links;
using BraroBex.BraroBex.Diagrams.TextSetters;
using BraroBex.BraroBex.ModelElements;
using BraroBex.BraroBex.Relationships;

namespace BraroBex.BraroBex.Editors
{
    public class TimingDiagramEditor : Editor
    {
        public TimingDiagramEditor(Diagram diagram, BraroBexApplication application) : 
                base(diagram, application)
        {
            // validToolTypes comes from the Editor base and starts to be filled here.
            validToolTypes.Add(Tool.Type.Select);
            validToolTypes.Add(Tool.Type.Hand);
            validToolTypes.Add(Tool.Type.ZoomIn);
            validToolTypes.Add(Tool.Type.ZoomOut);
            validToolTypes.Add(Tool.Type.TimingLifeline);
            validToolTypes.Add(Tool.Type.TimingState);
            validToolTypes.Add(Tool.Type.DurationConstraint);
            validToolTypes.Add(Tool.Type.TimingMessage);
            validToolTypes.Add(Tool.Type.NoteAnchor);
            validToolTypes.Add(Tool.Type.Note);
            validToolTypes.Add(Tool.Type.EditText);

            // Runs after the list is filled, so Select is already among the valid types when it is
            // chosen.
            SetTool(Tool.Type.Select);
        }
    }
}
