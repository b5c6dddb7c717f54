/*
 * Sets up a composite-structure diagram editor with a fixed set of tool types: navigation and
 * zoom, structured class, part, connector, notes with anchors, and text editing. Select is the
 * starting tool.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.ModelElements;
using BraroBex.BraroBex.Commands;
using BraroBex.BraroBex.Tools;

namespace BraroBex.BraroBex.Editors
{
    public class CompositeStructureDiagramEditor : Editor
    {
        public CompositeStructureDiagramEditor(Diagram diagram,BraroBexApplication application)
            : base(diagram,application)
        {
            validToolTypes.Add(Tool.Type.Select);
            validToolTypes.Add(Tool.Type.Hand);
            validToolTypes.Add(Tool.Type.ZoomIn);
            validToolTypes.Add(Tool.Type.ZoomOut);
            validToolTypes.Add(Tool.Type.StructuredClass);
            validToolTypes.Add(Tool.Type.Part);
            validToolTypes.Add(Tool.Type.Connector);
            validToolTypes.Add(Tool.Type.NoteAnchor);
            validToolTypes.Add(Tool.Type.Note);
            validToolTypes.Add(Tool.Type.EditText);

            // Select is the active tool once construction ends.
            SetTool(Tool.Type.Select);


        }
    }
}
