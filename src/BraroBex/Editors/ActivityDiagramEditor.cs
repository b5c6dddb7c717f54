/*
 * Sets up an editor for activity diagrams by listing the tools it allows. These are navigation,
 * the node kinds, objects, partitions, control flows, notes and text editing.
 */
namespace BraroBex.BraroBex.Editors {
	
	
	using global::BraroBex.BraroBex;
	using global::BraroBex.BraroBex.Diagrams;
	using global::BraroBex.BraroBex.Tools;
	using System;
	
	
	public class ActivityDiagramEditor : Editor {
		
		public ActivityDiagramEditor(Diagram diagram, BraroBexApplication application) : 
				base(diagram, application) {
			// Entries land in the inherited validToolTypes list, which starts out as the list of
			// tools this editor offers.
			this.validToolTypes.Add(Tool.Type.Select);
			this.validToolTypes.Add(Tool.Type.Hand);
			this.validToolTypes.Add(Tool.Type.ZoomIn);
			this.validToolTypes.Add(Tool.Type.ZoomOut);
			this.validToolTypes.Add(Tool.Type.InitialNode);
			this.validToolTypes.Add(Tool.Type.FinalNode);
			this.validToolTypes.Add(Tool.Type.FlowFinalNode);
			this.validToolTypes.Add(Tool.Type.CallActionNode);
			this.validToolTypes.Add(Tool.Type.MergeDecisionNode);
			this.validToolTypes.Add(Tool.Type.HorizontalForkJoinNode);
			this.validToolTypes.Add(Tool.Type.VerticalForkJoinNode);
			this.validToolTypes.Add(Tool.Type.SendSignalNode);
			this.validToolTypes.Add(Tool.Type.AcceptEventActionNode);
			this.validToolTypes.Add(Tool.Type.AcceptTimeEventActionNode);
			this.validToolTypes.Add(Tool.Type.Object);
			this.validToolTypes.Add(Tool.Type.Partition);
			this.validToolTypes.Add(Tool.Type.ControlFlow);
			this.validToolTypes.Add(Tool.Type.NoteAnchor);
			this.validToolTypes.Add(Tool.Type.Note);
			this.validToolTypes.Add(Tool.Type.EditText);
			// Called after the list is filled, so Select is the active tool when the editor opens.
			this.SetTool(Tool.Type.Select);
		}
	}
}
