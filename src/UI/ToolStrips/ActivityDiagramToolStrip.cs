/*
 * Builds a Windows Forms user control holding one ToolStrip of image-only buttons that choose the
 * active tool of an activity-diagram editor. Button clicks and single-key shortcuts only forward a
 * Tool.Type to the shared editor reference. They never set a button's Checked state themselves.
 * The highlighted button changes only through OnToolChange, reached from ChangeTool or SetEditor.
 * The auto-resize button is the one control that triggers an immediate editor action instead of
 * selecting a tool.
 */
namespace BraroBex.UI.ToolStrips
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	
	using BraroBex.Editors;
	
	/// <summary>
	/// Implements IToolStrip so a host can swap the editor with SetEditor and sync the highlighted
	/// button with ChangeTool. Single keys reach OnReceiveShortkey from outside this class.
	/// </summary>
	public class ActivityDiagramToolStrip : System.Windows.Forms.UserControl, IToolStrip
	{
		/// <summary>
		/// Every handler and shortcut calls into this reference without a null check. It must
		/// therefore be set by the constructor or SetEditor before the user clicks a button or
		/// presses a key.
		/// </summary>
		private BraroBex.Editors.Editor editor;
		/// <summary>
		/// Released in Dispose only when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton toolStripButtonSelect;
		private System.Windows.Forms.ToolStripButton toolStripButtonInitialNode;
		private System.Windows.Forms.ToolStripButton toolStripButtonFinalNode;
		private System.Windows.Forms.ToolStripButton toolStripButtonCallActionNode;
		private System.Windows.Forms.ToolStripButton toolStripButtonControlFlow;
		private System.Windows.Forms.ToolStripButton toolStripButtonMergeDecision;
		private System.Windows.Forms.ToolStripButton toolStripButtonFlowFinalNode;
		private System.Windows.Forms.ToolStripButton toolStripButtonAcceptEventActionNode;
		private System.Windows.Forms.ToolStripButton toolStripButtonSendSignalNode;
		private System.Windows.Forms.ToolStripButton toolStripButtonNoteAnchor;
		private System.Windows.Forms.ToolStripButton toolStripButtonNote;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton toolStripButtonHorizontalForkJoinNode;
		private System.Windows.Forms.ToolStripButton toolStripButtonVerticalForkJoinNode;
		private System.Windows.Forms.ToolStripButton toolStripButtonAcceptTimeEventActionNode;
		private System.Windows.Forms.ToolStripButton toolStripButtonObject;
		private System.Windows.Forms.ToolStripButton toolStripButtonPartition;
		private System.Windows.Forms.ToolStripButton toolStripButtonHand;
		private System.Windows.Forms.ToolStripButton toolStripButtonZoomIn;
		private System.Windows.Forms.ToolStripButton toolStripButtonZoomOut;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton toolStripButtonAutoResizeFrame;
		private System.Windows.Forms.ToolStripButton toolStripButtonFreeStyleText;
		private System.Windows.Forms.ToolStripButton toolStripButtonFreeStyleLine;
	
		/// <summary>
		/// InitializeComponent must run before any button is touched, because it creates them all.
		/// Select is then checked directly rather than through OnToolChange, so the other buttons
		/// keep their default unchecked state and the editor is not told anything here.
		/// </summary>
		public ActivityDiagramToolStrip(BraroBex.Editors.Editor editor)
		{
			InitializeComponent();
			
			this.editor = editor;
			
			//select is checked default
			toolStripButtonSelect.Checked = true;
		}
		
		#region IToolStrip
		public void Destroy()
		{
			
		}
		
		/// <summary>
		/// Swaps the target editor and resets the highlight to Select. It does not call SetTool on
		/// the new editor, so that editor's own current tool is not changed from here.
		/// </summary>
		public void SetEditor(BraroBex.Editors.Editor editor)
		{
			this.editor = editor;
			
			OnToolChange(BraroBex.Tools.Tool.Type.Select);
		}
		
		/// <summary>
		/// Clears Checked on all 21 tool buttons, then sets exactly one, so after any call a single
		/// button is highlighted. For example, Type.Hand unchecks everything and then checks only
		/// the Hand button. The auto-resize button is absent from both the clearing list and the
		/// switch, so its state is never touched.
		/// </summary>
		protected void OnToolChange(BraroBex.Tools.Tool.Type toolType)
		{		
			toolStripButtonSelect.Checked = false;
			toolStripButtonInitialNode.Checked = false;
			toolStripButtonFinalNode.Checked = false;
			toolStripButtonFlowFinalNode.Checked = false;
			toolStripButtonCallActionNode.Checked = false;
			toolStripButtonControlFlow.Checked = false;
			toolStripButtonMergeDecision.Checked = false;
			toolStripButtonVerticalForkJoinNode.Checked = false;
			toolStripButtonHorizontalForkJoinNode.Checked = false;
			toolStripButtonAcceptTimeEventActionNode.Checked = false;
			toolStripButtonAcceptEventActionNode.Checked = false;
			toolStripButtonSendSignalNode.Checked = false;
			toolStripButtonNoteAnchor.Checked = false;
			toolStripButtonNote.Checked = false;
			toolStripButtonObject.Checked = false;
			toolStripButtonPartition.Checked = false;
			toolStripButtonHand.Checked = false;
			toolStripButtonZoomIn.Checked = false;
			toolStripButtonZoomOut.Checked = false;
			toolStripButtonFreeStyleText.Checked = false;
			toolStripButtonFreeStyleLine.Checked = false;
						
			// A tool type without its own case falls to default and highlights Select, so the
			// strip never ends with nothing checked.
			switch(toolType)
			{
				case BraroBex.Tools.Tool.Type.InitialNode: toolStripButtonInitialNode.Checked = true; break;
				case BraroBex.Tools.Tool.Type.FinalNode: toolStripButtonFinalNode.Checked = true; break;
				case BraroBex.Tools.Tool.Type.CallActionNode: toolStripButtonCallActionNode.Checked = true; break;
				case BraroBex.Tools.Tool.Type.ControlFlow: toolStripButtonControlFlow.Checked = true; break;
				case BraroBex.Tools.Tool.Type.HorizontalForkJoinNode: toolStripButtonHorizontalForkJoinNode.Checked = true; break;
				case BraroBex.Tools.Tool.Type.VerticalForkJoinNode: toolStripButtonVerticalForkJoinNode.Checked = true; break;
				case BraroBex.Tools.Tool.Type.MergeDecisionNode: toolStripButtonMergeDecision.Checked = true; break;
				case BraroBex.Tools.Tool.Type.FlowFinalNode: toolStripButtonFlowFinalNode.Checked = true; break;
				case BraroBex.Tools.Tool.Type.AcceptTimeEventActionNode: toolStripButtonAcceptTimeEventActionNode.Checked = true; break;
				case BraroBex.Tools.Tool.Type.AcceptEventActionNode: toolStripButtonAcceptEventActionNode.Checked = true; break;
				case BraroBex.Tools.Tool.Type.SendSignalNode: toolStripButtonSendSignalNode.Checked = true; break;
				case BraroBex.Tools.Tool.Type.Partition: toolStripButtonPartition.Checked = true; break;
				case BraroBex.Tools.Tool.Type.Object: toolStripButtonObject.Checked = true; break;
				case BraroBex.Tools.Tool.Type.Hand: toolStripButtonHand.Checked = true; break;
				case BraroBex.Tools.Tool.Type.ZoomIn: 
					toolStripButtonZoomIn.Checked = true; break;
				case BraroBex.Tools.Tool.Type.ZoomOut: toolStripButtonZoomOut.Checked = true; break;
				case BraroBex.Tools.Tool.Type.FreeStyleText: toolStripButtonFreeStyleText.Checked = true; break;
				case BraroBex.Tools.Tool.Type.FreeStyleLine: toolStripButtonFreeStyleLine.Checked = true; break;
				case BraroBex.Tools.Tool.Type.Note: toolStripButtonNote.Checked = true; break;
				case BraroBex.Tools.Tool.Type.Select: toolStripButtonSelect.Checked = true; break;
				case BraroBex.Tools.Tool.Type.NoteAnchor: toolStripButtonNoteAnchor.Checked = true; break;
				default: toolStripButtonSelect.Checked = true;break;
			}
		}
		#endregion
		
		/// <summary>
		/// Every click handler in this class follows the same two steps: focus this control, then
		/// pass one Tool.Type (or, for auto-resize, one action) to the editor. None of them update
		/// Checked, which waits for ChangeTool.
		/// </summary>
		private void toolStripSelect_Click(object sender, System.EventArgs e)
		{
			//instead toolStrip get focus, editor always take focus
			this.Focus();
			editor.SetTool(BraroBex.Tools.Tool.Type.Select);
		}

		private void toolStripButtonInitialNode_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.SetTool(BraroBex.Tools.Tool.Type.InitialNode);
		}

		private void toolStripButtonFinalNode_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.SetTool(BraroBex.Tools.Tool.Type.FinalNode);
		}

		private void toolStripButtonCallActionNode_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.SetTool(BraroBex.Tools.Tool.Type.CallActionNode);
		}

		private void toolStripButtonControlFlow_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.SetTool(BraroBex.Tools.Tool.Type.ControlFlow);
		}

		private void toolStripButtonMergeDecisionNode_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.SetTool(BraroBex.Tools.Tool.Type.MergeDecisionNode);
		}

		private void toolStripButtonFlowFinalNode_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.SetTool(BraroBex.Tools.Tool.Type.FlowFinalNode);
		}

		private void toolStripButtonAcceptEventActionNode_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.SetTool(BraroBex.Tools.Tool.Type.AcceptEventActionNode);
		}
		
		private void toolStripButtonSendSignalNode_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.SetTool(BraroBex.Tools.Tool.Type.SendSignalNode);
		}

		private void toolStripButtonNoteAnchor_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.SetTool(BraroBex.Tools.Tool.Type.NoteAnchor);
		}

		private void toolStripButtonNote_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.SetTool(BraroBex.Tools.Tool.Type.Note);
		}

		private void toolStripButtonAcceptTimeEventActionNode_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.SetTool(BraroBex.Tools.Tool.Type.AcceptTimeEventActionNode);
		}

		/// <summary>
		/// Wired to the horizontal fork/join button in InitializeComponent, so despite its general
		/// name it always selects the horizontal variant.
		/// </summary>
		private void toolStripButtonForkJoin_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.SetTool(BraroBex.Tools.Tool.Type.HorizontalForkJoinNode);
		}

		private void toolStripButtonVerticalForkJoinNode_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.SetTool(BraroBex.Tools.Tool.Type.VerticalForkJoinNode);
		}

		/// <summary>
		/// Keys without a case fall through the switch and change nothing. Each mapped key selects
		/// the same tool type as the matching button's click handler, so both paths lead to the
		/// same editor call.
		/// </summary>
		public void OnReceiveShortkey(System.Windows.Forms.KeyEventArgs e)
		{
			//if Control key is pressed, no shortkey support
			if(e.Control)return;
			switch(e.KeyCode)
			{
				case Keys.V:
					editor.SetTool(BraroBex.Tools.Tool.Type.Select);
					break;
				case Keys.H:
					editor.SetTool(BraroBex.Tools.Tool.Type.Hand);
					break;
				case Keys.Z:
					editor.SetTool(BraroBex.Tools.Tool.Type.ZoomIn);
					break;
				case Keys.X:
					editor.SetTool(BraroBex.Tools.Tool.Type.ZoomOut);
					break;
				
				case Keys.I:
					editor.SetTool(BraroBex.Tools.Tool.Type.InitialNode);
					break;
				case Keys.F:
					editor.SetTool(BraroBex.Tools.Tool.Type.FinalNode);
					break;
				case Keys.G:
					editor.SetTool(BraroBex.Tools.Tool.Type.FlowFinalNode);
					break;
				case Keys.C:
					editor.SetTool(BraroBex.Tools.Tool.Type.CallActionNode);
					break;
				case Keys.Q:
					editor.SetTool(BraroBex.Tools.Tool.Type.MergeDecisionNode);
					break;
				case Keys.J:
					editor.SetTool(BraroBex.Tools.Tool.Type.HorizontalForkJoinNode);
					break;
				case Keys.K:
					editor.SetTool(BraroBex.Tools.Tool.Type.VerticalForkJoinNode);
					break;
				case Keys.W:
					editor.SetTool(BraroBex.Tools.Tool.Type.SendSignalNode);
					break;
				case Keys.R:
					editor.SetTool(BraroBex.Tools.Tool.Type.AcceptEventActionNode);
					break;
				case Keys.T:
					editor.SetTool(BraroBex.Tools.Tool.Type.AcceptTimeEventActionNode);
					break;
				case Keys.E:
					editor.SetTool(BraroBex.Tools.Tool.Type.Object);
					break;
				case Keys.P:
					editor.SetTool(BraroBex.Tools.Tool.Type.Partition);
					break;
				case Keys.S:
					editor.SetTool(BraroBex.Tools.Tool.Type.ControlFlow);
					break;
				case Keys.N:
					editor.SetTool(BraroBex.Tools.Tool.Type.Note);
					break;
				case Keys.B:
					editor.SetTool(BraroBex.Tools.Tool.Type.NoteAnchor);
					break;
				case Keys.D1:
					editor.SetTool(BraroBex.Tools.Tool.Type.FreeStyleText);
					break;
				case Keys.D2:
					editor.SetTool(BraroBex.Tools.Tool.Type.FreeStyleLine);
					break;
								
				// Toggles between Select and Hand based on whether the Select button is currently
				// checked, so it relies on ChangeTool having kept the strip in step with the
				// editor. With Select checked, Space picks Hand. With any other button checked,
				// for instance Note or Hand, it picks Select.
				case Keys.Space:
					if(toolStripButtonSelect.Checked)
						editor.SetTool(BraroBex.Tools.Tool.Type.Hand);
					else 
						editor.SetTool(BraroBex.Tools.Tool.Type.Select);
					break;
			}			
		}

		private void toolStripButtonObject_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.SetTool(BraroBex.Tools.Tool.Type.Object);
		}

		private void toolStripButtonPartition_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.SetTool(BraroBex.Tools.Tool.Type.Partition);
		}

		private void toolStripButtonHand_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.SetTool(BraroBex.Tools.Tool.Type.Hand);
		}

		/// <summary>
		/// Despite the general name, this handler is wired only to the Zoom In button. Zoom Out has
		/// its own handler.
		/// </summary>
		private void toolStripButtonZoom_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.SetTool(BraroBex.Tools.Tool.Type.ZoomIn);
		}

		private void toolStripButtonZoomOut_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.SetTool(BraroBex.Tools.Tool.Type.ZoomOut);
		}

		/// <summary>
		/// Only updates which button is highlighted and never calls the editor. A caller reacting
		/// to a tool change can therefore use it without triggering another SetTool call.
		/// </summary>
		public void ChangeTool(BraroBex.Tools.Tool.Type toolType)
		{
			OnToolChange(toolType);
		}

		/// <summary>
		/// Runs an editor action rather than choosing a tool. Because this button is not in
		/// OnToolChange's list, clicking it leaves the current tool's button checked.
		/// </summary>
		private void toolStripButtonAutoResizeFrame_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.AutoResizeFrame();
		}

		private void toolStripButtonFreeStyleText_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.SetTool(BraroBex.Tools.Tool.Type.FreeStyleText);
		}
		
		private void toolStripButtonFreeStyleLine_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.SetTool(BraroBex.Tools.Tool.Type.FreeStyleLine);
		}

		
		/// <summary>
		/// Disposes the components container only when managed disposal is requested and the
		/// container exists. The base call then disposes the child controls, including the
		/// ToolStrip and its buttons.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Creates every item, adds them to toolStrip1 in display order, and wires each button's
		/// Click to its handler. Separators split the items into four groups: navigation, diagram
		/// elements, notes, and frame and free-style tools. Layout is suspended while items are
		/// configured and resumed at the end, so the strip is laid out once. With DisplayStyle set
		/// to Image, each button's Text is not drawn on the button face.
		/// </summary>
		private void InitializeComponent()
		{
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripButtonSelect = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonHand = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonZoomIn = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonZoomOut = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonInitialNode = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonFinalNode = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonFlowFinalNode = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonMergeDecision = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonHorizontalForkJoinNode = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonVerticalForkJoinNode = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonCallActionNode = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonSendSignalNode = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonAcceptEventActionNode = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonAcceptTimeEventActionNode = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonObject = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonPartition = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonControlFlow = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonNote = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonNoteAnchor = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonAutoResizeFrame = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonFreeStyleText = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonFreeStyleLine = new System.Windows.Forms.ToolStripButton();
			
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolStrip1.GripMargin = new System.Windows.Forms.Padding(0);
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
																		this.toolStripButtonSelect,
																		this.toolStripButtonHand,
																		this.toolStripButtonZoomIn,
																		this.toolStripButtonZoomOut,
																		this.toolStripSeparator1,
																		this.toolStripButtonInitialNode,
																		this.toolStripButtonFinalNode,
																		this.toolStripButtonFlowFinalNode,
																		this.toolStripButtonMergeDecision,
																		this.toolStripButtonHorizontalForkJoinNode,
																		this.toolStripButtonVerticalForkJoinNode,
																		this.toolStripButtonCallActionNode,
																		this.toolStripButtonSendSignalNode,
																		this.toolStripButtonAcceptEventActionNode,
																		this.toolStripButtonAcceptTimeEventActionNode,
																		this.toolStripButtonObject,
																		this.toolStripButtonPartition,
																		this.toolStripButtonControlFlow,
																		this.toolStripSeparator2,
																		this.toolStripButtonNote,
																		this.toolStripButtonNoteAnchor,
																		this.toolStripSeparator3,
																		this.toolStripButtonAutoResizeFrame,
					
																		this.toolStripButtonFreeStyleText, 
					 									 				this.toolStripButtonFreeStyleLine});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Padding = new System.Windows.Forms.Padding(0);
			this.toolStrip1.Size = new System.Drawing.Size(665, 25);
			this.toolStrip1.TabIndex = 4;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// toolStripButtonSelect
			// 
			this.toolStripButtonSelect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonSelect.Image = Resource1.select;
			this.toolStripButtonSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonSelect.Name = "toolStripButtonSelect";
			this.toolStripButtonSelect.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonSelect.Text = "Select(V)";
			this.toolStripButtonSelect.Click += new System.EventHandler(this.toolStripSelect_Click);
			// 
			// toolStripButtonHand
			// 
			this.toolStripButtonHand.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonHand.Image = Resource1.hand;
			this.toolStripButtonHand.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonHand.Name = "toolStripButtonHand";
			this.toolStripButtonHand.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonHand.Text = "Hand(H)";
			this.toolStripButtonHand.Click += new System.EventHandler(this.toolStripButtonHand_Click);
			// 
			// toolStripButtonZoomIn
			// 
			this.toolStripButtonZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonZoomIn.Image = Resource1.zoomIn;
			this.toolStripButtonZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonZoomIn.Name = "toolStripButtonZoomIn";
			this.toolStripButtonZoomIn.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonZoomIn.Text = "Zoom In(Z)";
			this.toolStripButtonZoomIn.Click += new System.EventHandler(this.toolStripButtonZoom_Click);
			// 
			// toolStripButtonZoomOut
			// 
			this.toolStripButtonZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonZoomOut.Image = Resource1.zoomOut;
			this.toolStripButtonZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonZoomOut.Name = "toolStripButtonZoomOut";
			this.toolStripButtonZoomOut.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonZoomOut.Text = "Zoom out(X)";
			this.toolStripButtonZoomOut.Click += new System.EventHandler(this.toolStripButtonZoomOut_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripButtonInitialNode
			// 
			this.toolStripButtonInitialNode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonInitialNode.Image = Resource1.initialStartState;
			this.toolStripButtonInitialNode.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonInitialNode.Name = "toolStripButtonInitialNode";
			this.toolStripButtonInitialNode.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonInitialNode.Text = "Initial Node(I)";
			this.toolStripButtonInitialNode.Click += new System.EventHandler(this.toolStripButtonInitialNode_Click);
			// 
			// toolStripButtonFinalNode
			// 
			this.toolStripButtonFinalNode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonFinalNode.Image = Resource1.finalState;
			this.toolStripButtonFinalNode.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonFinalNode.Name = "toolStripButtonFinalNode";
			this.toolStripButtonFinalNode.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonFinalNode.Text = "Activity Final Node(F)";
			this.toolStripButtonFinalNode.Click += new System.EventHandler(this.toolStripButtonFinalNode_Click);
			// 
			// toolStripButtonFlowFinalNode
			// 
			this.toolStripButtonFlowFinalNode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonFlowFinalNode.Image = Resource1.exitPseudoState;
			this.toolStripButtonFlowFinalNode.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonFlowFinalNode.Name = "toolStripButtonFlowFinalNode";
			this.toolStripButtonFlowFinalNode.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonFlowFinalNode.Text = "Flow Final Node(G)";
			this.toolStripButtonFlowFinalNode.Click += new System.EventHandler(this.toolStripButtonFlowFinalNode_Click);
			// 
			// toolStripButtonMergeDecision
			// 
			this.toolStripButtonMergeDecision.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonMergeDecision.Image = Resource1.choicePseudoState;
			this.toolStripButtonMergeDecision.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonMergeDecision.Name = "toolStripButtonMergeDecision";
			this.toolStripButtonMergeDecision.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonMergeDecision.Text = "Decision / Merge Node(Q)";
			this.toolStripButtonMergeDecision.Click += new System.EventHandler(this.toolStripButtonMergeDecisionNode_Click);
			// 
			// toolStripButtonHorizontalForkJoinNode
			// 
			this.toolStripButtonHorizontalForkJoinNode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonHorizontalForkJoinNode.Image = Resource1.horizontalForkJoinNode;
			this.toolStripButtonHorizontalForkJoinNode.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonHorizontalForkJoinNode.Name = "toolStripButtonHorizontalForkJoinNode";
			this.toolStripButtonHorizontalForkJoinNode.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonHorizontalForkJoinNode.Text = "Horizontal Fork / Join Node(J)";
			this.toolStripButtonHorizontalForkJoinNode.Click += new System.EventHandler(this.toolStripButtonForkJoin_Click);
			// 
			// toolStripButtonVerticalForkJoinNode
			// 
			this.toolStripButtonVerticalForkJoinNode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonVerticalForkJoinNode.Image = Resource1.verticalForkJoinNode;
			this.toolStripButtonVerticalForkJoinNode.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonVerticalForkJoinNode.Name = "toolStripButtonVerticalForkJoinNode";
			this.toolStripButtonVerticalForkJoinNode.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonVerticalForkJoinNode.Text = "Vertical Fork / Join Node(K)";
			this.toolStripButtonVerticalForkJoinNode.Click += new System.EventHandler(this.toolStripButtonVerticalForkJoinNode_Click);
			// 
			// toolStripButtonCallActionNode
			// 
			this.toolStripButtonCallActionNode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonCallActionNode.Image = Resource1.state;
			this.toolStripButtonCallActionNode.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonCallActionNode.Name = "toolStripButtonCallActionNode";
			this.toolStripButtonCallActionNode.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonCallActionNode.Text = "Call Action Node(C)";
			this.toolStripButtonCallActionNode.Click += new System.EventHandler(this.toolStripButtonCallActionNode_Click);
			// 
			// toolStripButtonSendSignalNode
			// 
			this.toolStripButtonSendSignalNode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonSendSignalNode.Image = Resource1.signalSend;
			this.toolStripButtonSendSignalNode.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonSendSignalNode.Name = "toolStripButtonSendSignalNode";
			this.toolStripButtonSendSignalNode.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonSendSignalNode.Text = "Send Signal Node(W)";
			this.toolStripButtonSendSignalNode.Click += new System.EventHandler(this.toolStripButtonSendSignalNode_Click);
			// 
			// toolStripButtonAcceptEventActionNode
			// 
			this.toolStripButtonAcceptEventActionNode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonAcceptEventActionNode.Image = Resource1.signalReceive;
			this.toolStripButtonAcceptEventActionNode.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonAcceptEventActionNode.Name = "toolStripButtonAcceptEventActionNode";
			this.toolStripButtonAcceptEventActionNode.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonAcceptEventActionNode.Text = "Accept Event Action Node(R)";
			this.toolStripButtonAcceptEventActionNode.Click += new System.EventHandler(this.toolStripButtonAcceptEventActionNode_Click);
			// 
			// toolStripButtonAcceptTimeEventActionNode
			// 
			this.toolStripButtonAcceptTimeEventActionNode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonAcceptTimeEventActionNode.Image = Resource1.acceptTimeEvent;
			this.toolStripButtonAcceptTimeEventActionNode.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonAcceptTimeEventActionNode.Name = "toolStripButtonAcceptTimeEventActionNode";
			this.toolStripButtonAcceptTimeEventActionNode.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonAcceptTimeEventActionNode.Text = "Accept Time Event Action Node(T)";
			this.toolStripButtonAcceptTimeEventActionNode.Click += new System.EventHandler(this.toolStripButtonAcceptTimeEventActionNode_Click);
			// 
			// toolStripButtonObject
			// 
			this.toolStripButtonObject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonObject.Image = Resource1._object;
			this.toolStripButtonObject.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonObject.Name = "toolStripButtonObject";
			this.toolStripButtonObject.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonObject.Text = "Object(E)";
			this.toolStripButtonObject.Click += new System.EventHandler(this.toolStripButtonObject_Click);
			// 
			// toolStripButtonPartition
			// 
			this.toolStripButtonPartition.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonPartition.Image = Resource1.partition;
			this.toolStripButtonPartition.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonPartition.Name = "toolStripButtonPartition";
			this.toolStripButtonPartition.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonPartition.Text = "Partition(P)";
			this.toolStripButtonPartition.Click += new System.EventHandler(this.toolStripButtonPartition_Click);
			// 
			// toolStripButtonControlFlow
			// 
			this.toolStripButtonControlFlow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonControlFlow.Image = Resource1.transition;
			this.toolStripButtonControlFlow.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonControlFlow.Name = "toolStripButtonControlFlow";
			this.toolStripButtonControlFlow.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonControlFlow.Text = "Control flow(S)";
			this.toolStripButtonControlFlow.Click += new System.EventHandler(this.toolStripButtonControlFlow_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripButtonNote
			// 
			this.toolStripButtonNote.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonNote.Image = Resource1.note;
			this.toolStripButtonNote.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonNote.Name = "toolStripButtonNote";
			this.toolStripButtonNote.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonNote.Text = "Note(N)";
			this.toolStripButtonNote.Click += new System.EventHandler(this.toolStripButtonNote_Click);
			// 
			// toolStripButtonNoteAnchor
			// 
			this.toolStripButtonNoteAnchor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonNoteAnchor.Image = Resource1.noteAnchor;
			this.toolStripButtonNoteAnchor.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonNoteAnchor.Name = "toolStripButtonNoteAnchor";
			this.toolStripButtonNoteAnchor.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonNoteAnchor.Text = "Note Anchor(M)";
			this.toolStripButtonNoteAnchor.Click += new System.EventHandler(this.toolStripButtonNoteAnchor_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripButtonAutoResizeFrame
			// 
			this.toolStripButtonAutoResizeFrame.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonAutoResizeFrame.Image = Resource1.autoResizeFrame;
			this.toolStripButtonAutoResizeFrame.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonAutoResizeFrame.Name = "toolStripButtonAutoResizeFrame";
			this.toolStripButtonAutoResizeFrame.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonAutoResizeFrame.Text = "Auto Resize Frame(Ctrl+K)";
			this.toolStripButtonAutoResizeFrame.Click += new System.EventHandler(this.toolStripButtonAutoResizeFrame_Click);
			//
			// toolStripButtonFreeStyleText
			//
			this.toolStripButtonFreeStyleText.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonFreeStyleText.Image = Resource1.freeStyleText;
			this.toolStripButtonFreeStyleText.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonFreeStyleText.Name = "toolStripButtonFreeStyleText";
			this.toolStripButtonFreeStyleText.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonFreeStyleText.Text = "Free Style Text(1)";
			this.toolStripButtonFreeStyleText.Click += new System.EventHandler(this.toolStripButtonFreeStyleText_Click);
			//
			// toolStripButtonFreeStyleLine
			//
			this.toolStripButtonFreeStyleLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonFreeStyleLine.Image = Resource1.freeStyleLine;
			this.toolStripButtonFreeStyleLine.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonFreeStyleLine.Name = "toolStripButtonFreeStyleLine";
			this.toolStripButtonFreeStyleLine.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonFreeStyleLine.Text = "Free Style Line(2)";
			this.toolStripButtonFreeStyleLine.Click += new System.EventHandler(this.toolStripButtonFreeStyleLine_Click);
			
			// 
			// ActivityDiagramToolStrip
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.toolStrip1);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "ActivityDiagramToolStrip";
			this.Size = new System.Drawing.Size(665, 25);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
