/*
 * Provides the tool strip for an interaction overview diagram editor: a docked WinForms ToolStrip
 * of image buttons plus single-key shortcuts, each forwarding a Tool.Type choice to the current
 * Editor through SetTool. Clicking a button or pressing a key does not itself move the checked
 * highlight; only ChangeTool (via OnToolChange) and SetEditor change which button appears checked.
 * The Editor reference is set in the constructor and can be swapped with SetEditor, and every
 * handler dereferences it, so it must be non-null before any click or key arrives. The auto-resize
 * button is a one-shot command rather than a tool mode.
 */
using System;
using System.Windows.Forms;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Tools;

namespace BraroBex.UI.ToolStrips
{
    public class InteractionOverviewDiagramToolStrip : System.Windows.Forms.UserControl,IToolStrip
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButtonSelect;
        private System.Windows.Forms.ToolStripButton toolStripButtonInitialNode;
        private System.Windows.Forms.ToolStripButton toolStripButtonFinalNode;
        private System.Windows.Forms.ToolStripButton toolStripButtonInteractionOccurance;
        private System.Windows.Forms.ToolStripButton toolStripButtonControlFlow;
        private System.Windows.Forms.ToolStripButton toolStripButtonMergeDecision;
        private System.Windows.Forms.ToolStripButton toolStripButtonInlineInteraction;
        private ToolStripButton toolStripButtonNoteAnchor;
        private ToolStripButton toolStripButtonNote;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolStripButtonHorizontalForkJoinNode;
        private ToolStripButton toolStripButtonVerticalForkJoinNode;
        private ToolStripButton toolStripButtonHand;
        private ToolStripButton toolStripButtonZoomIn;
        private ToolStripButton toolStripButtonZoomOut;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton toolStripButtonAutoResizeFrame;
        private ToolStripButton toolStripButtonFreeStyleText;
        private ToolStripButton toolStripButtonFreeStyleLine;
        /// <summary>
        /// Target of every button and shortcut; replaced by SetEditor, and not null-checked
        /// anywhere, so a null value makes any click or shortcut throw NullReferenceException.
        /// </summary>
        private Editor editor;
        protected override void Dispose( bool disposing )
        {
            // Disposes the designer container only when called from Dispose() (disposing true) and
            // a container exists; base.Dispose then releases the control and its children.
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        /// <summary>
        /// Builds the strip inside SuspendLayout/ResumeLayout so that adding twenty items triggers
        /// one layout pass instead of one per item. The AddRange order is the left-to-right order
        /// on screen. Each button shows only its image, and its Text (for example "Zoom In(Z)")
        /// serves as the tooltip naming the shortcut that OnReceiveShortkey handles.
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
            this.toolStripButtonInlineInteraction = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonInteractionOccurance = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonMergeDecision = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonHorizontalForkJoinNode = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonVerticalForkJoinNode = new System.Windows.Forms.ToolStripButton();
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
            this.toolStrip1.GripMargin = new System.Windows.Forms.Padding( 0 );
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonSelect,
            this.toolStripButtonHand,
            this.toolStripButtonZoomIn,
            this.toolStripButtonZoomOut,
            this.toolStripSeparator1,
            this.toolStripButtonInitialNode,
            this.toolStripButtonFinalNode,
            this.toolStripButtonInlineInteraction,
            this.toolStripButtonInteractionOccurance,
            this.toolStripButtonMergeDecision,
            this.toolStripButtonHorizontalForkJoinNode,
            this.toolStripButtonVerticalForkJoinNode,
            this.toolStripButtonControlFlow,
            this.toolStripSeparator2,
            this.toolStripButtonNote,
            this.toolStripButtonNoteAnchor,
            this.toolStripSeparator3,
            this.toolStripButtonAutoResizeFrame,
            this.toolStripButtonFreeStyleText,
            this.toolStripButtonFreeStyleLine} );
            this.toolStrip1.Location = new System.Drawing.Point( 0, 0 );
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding( 0 );
            this.toolStrip1.Size = new System.Drawing.Size( 744, 25 );
            this.toolStrip1.TabIndex = 4;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButtonSelect
            // 
            this.toolStripButtonSelect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSelect.Image = Resource1.select;
            this.toolStripButtonSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSelect.Name = "toolStripButtonSelect";
            this.toolStripButtonSelect.Size = new System.Drawing.Size( 23, 22 );
            this.toolStripButtonSelect.Text = "Select(V)";
            this.toolStripButtonSelect.Click += new System.EventHandler( this.toolStripSelect_Click );
            // 
            // toolStripButtonHand
            // 
            this.toolStripButtonHand.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonHand.Image = Resource1.hand;
            this.toolStripButtonHand.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonHand.Name = "toolStripButtonHand";
            this.toolStripButtonHand.Size = new System.Drawing.Size( 23, 22 );
            this.toolStripButtonHand.Text = "Hand(H)";
            this.toolStripButtonHand.Click += new System.EventHandler( this.toolStripButtonHand_Click );
            // 
            // toolStripButtonZoomIn
            // 
            this.toolStripButtonZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonZoomIn.Image = Resource1.zoomIn;
            this.toolStripButtonZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonZoomIn.Name = "toolStripButtonZoomIn";
            this.toolStripButtonZoomIn.Size = new System.Drawing.Size( 23, 22 );
            this.toolStripButtonZoomIn.Text = "Zoom In(Z)";
            this.toolStripButtonZoomIn.Click += new System.EventHandler( this.toolStripButtonZoomIn_Click );
            // 
            // toolStripButtonZoomOut
            // 
            this.toolStripButtonZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonZoomOut.Image = Resource1.zoomOut;
            this.toolStripButtonZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonZoomOut.Name = "toolStripButtonZoomOut";
            this.toolStripButtonZoomOut.Size = new System.Drawing.Size( 23, 22 );
            this.toolStripButtonZoomOut.Text = "Zoom Out(X)";
            this.toolStripButtonZoomOut.Click += new System.EventHandler( this.toolStripButtonZoomOut_Click );
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size( 6, 25 );
            // 
            // toolStripButtonInitialNode
            // 
            this.toolStripButtonInitialNode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonInitialNode.Image = Resource1.initialStartState;
            this.toolStripButtonInitialNode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonInitialNode.Name = "toolStripButtonInitialNode";
            this.toolStripButtonInitialNode.Size = new System.Drawing.Size( 23, 22 );
            this.toolStripButtonInitialNode.Text = "Initial Node(I)";
            this.toolStripButtonInitialNode.Click += new System.EventHandler( this.toolStripButtonInitialNode_Click );
            // 
            // toolStripButtonFinalNode
            // 
            this.toolStripButtonFinalNode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonFinalNode.Image = Resource1.finalState;
            this.toolStripButtonFinalNode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonFinalNode.Name = "toolStripButtonFinalNode";
            this.toolStripButtonFinalNode.Size = new System.Drawing.Size( 23, 22 );
            this.toolStripButtonFinalNode.Text = "Final Node(F)";
            this.toolStripButtonFinalNode.Click += new System.EventHandler( this.toolStripButtonFinalNode_Click );
            // 
            // toolStripButtonInlineInteraction
            // 
            this.toolStripButtonInlineInteraction.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonInlineInteraction.Image = Resource1.inlineInteraction;
            this.toolStripButtonInlineInteraction.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonInlineInteraction.Name = "toolStripButtonInlineInteraction";
            this.toolStripButtonInlineInteraction.Size = new System.Drawing.Size( 23, 22 );
            this.toolStripButtonInlineInteraction.Text = "Inline Interaction(E)";
            this.toolStripButtonInlineInteraction.Click += new System.EventHandler( this.toolStripButtonInlineInteraction_Click );
            // 
            // toolStripButtonInteractionOccurance
            // 
            this.toolStripButtonInteractionOccurance.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonInteractionOccurance.Image = Resource1.interactionOccurence;
            this.toolStripButtonInteractionOccurance.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonInteractionOccurance.Name = "toolStripButtonInteractionOccurance";
            this.toolStripButtonInteractionOccurance.Size = new System.Drawing.Size( 23, 22 );
            this.toolStripButtonInteractionOccurance.Text = "Interaction Occurance(C)";
            this.toolStripButtonInteractionOccurance.Click += new System.EventHandler( this.toolStripButtonInteractionOccurance_Click );
            // 
            // toolStripButtonMergeDecision
            // 
            this.toolStripButtonMergeDecision.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonMergeDecision.Image = Resource1.choicePseudoState;
            this.toolStripButtonMergeDecision.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonMergeDecision.Name = "toolStripButtonMergeDecision";
            this.toolStripButtonMergeDecision.Size = new System.Drawing.Size( 23, 22 );
            this.toolStripButtonMergeDecision.Text = "Merge Decision(Q)";
            this.toolStripButtonMergeDecision.Click += new System.EventHandler( this.toolStripButtonMergeDecisionNode_Click );
            // 
            // toolStripButtonHorizontalForkJoinNode
            // 
            this.toolStripButtonHorizontalForkJoinNode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonHorizontalForkJoinNode.Image = Resource1.horizontalForkJoinNode;
            this.toolStripButtonHorizontalForkJoinNode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonHorizontalForkJoinNode.Name = "toolStripButtonHorizontalForkJoinNode";
            this.toolStripButtonHorizontalForkJoinNode.Size = new System.Drawing.Size( 23, 22 );
            this.toolStripButtonHorizontalForkJoinNode.Text = "Fork Join Node(R)";
            this.toolStripButtonHorizontalForkJoinNode.Click += new System.EventHandler( this.toolStripButtonForkJoin_Click );
            // 
            // toolStripButtonVerticalForkJoinNode
            // 
            this.toolStripButtonVerticalForkJoinNode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonVerticalForkJoinNode.Image = Resource1.verticalForkJoinNode;
            this.toolStripButtonVerticalForkJoinNode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonVerticalForkJoinNode.Name = "toolStripButtonVerticalForkJoinNode";
            this.toolStripButtonVerticalForkJoinNode.Size = new System.Drawing.Size( 23, 22 );
            this.toolStripButtonVerticalForkJoinNode.Text = "Vertical Fork Join Node(T)";
            this.toolStripButtonVerticalForkJoinNode.Click += new System.EventHandler( this.toolStripButtonVerticalForkJoinNode_Click );
            // 
            // toolStripButtonControlFlow
            // 
            this.toolStripButtonControlFlow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonControlFlow.Image = Resource1.transition;
            this.toolStripButtonControlFlow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonControlFlow.Name = "toolStripButtonControlFlow";
            this.toolStripButtonControlFlow.Size = new System.Drawing.Size( 23, 22 );
            this.toolStripButtonControlFlow.Text = "Control Flow(S)";
            this.toolStripButtonControlFlow.Click += new System.EventHandler( this.toolStripButtonControlFlow_Click );
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size( 6, 25 );
            // 
            // toolStripButtonNote
            // 
            this.toolStripButtonNote.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonNote.Image = Resource1.note;
            this.toolStripButtonNote.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonNote.Name = "toolStripButtonNote";
            this.toolStripButtonNote.Size = new System.Drawing.Size( 23, 22 );
            this.toolStripButtonNote.Text = "Note(N)";
            this.toolStripButtonNote.Click += new System.EventHandler( this.toolStripButtonNote_Click );
            // 
            // toolStripButtonNoteAnchor
            // 
            this.toolStripButtonNoteAnchor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonNoteAnchor.Image = Resource1.noteAnchor;
            this.toolStripButtonNoteAnchor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonNoteAnchor.Name = "toolStripButtonNoteAnchor";
            this.toolStripButtonNoteAnchor.Size = new System.Drawing.Size( 23, 22 );
            this.toolStripButtonNoteAnchor.Text = "Note Anchor(B)";
            this.toolStripButtonNoteAnchor.Click += new System.EventHandler( this.toolStripButtonNoteAnchor_Click );
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size( 6, 25 );
            // 
            // toolStripButtonAutoResizeFrame
            // 
            this.toolStripButtonAutoResizeFrame.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonAutoResizeFrame.Image = Resource1.autoResizeFrame;
            this.toolStripButtonAutoResizeFrame.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAutoResizeFrame.Name = "toolStripButtonAutoResizeFrame";
            this.toolStripButtonAutoResizeFrame.Size = new System.Drawing.Size( 23, 22 );
            this.toolStripButtonAutoResizeFrame.Text = "Auto Resize Frame(Ctrl+K)";
            this.toolStripButtonAutoResizeFrame.Click += new System.EventHandler( this.toolStripButtonAutoResizeFrame_Click );
            // 
            // toolStripButtonFreeStyleText
            // 
            this.toolStripButtonFreeStyleText.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonFreeStyleText.Image = Resource1.freeStyleText;
            this.toolStripButtonFreeStyleText.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonFreeStyleText.Name = "toolStripButtonFreeStyleText";
            this.toolStripButtonFreeStyleText.Size = new System.Drawing.Size( 23, 22 );
            this.toolStripButtonFreeStyleText.Text = "Free Style Text(1)";
            this.toolStripButtonFreeStyleText.Click += new System.EventHandler( this.toolStripButtonFreeStyleText_Click );
            // 
            // toolStripButtonFreeStyleLine
            // 
            this.toolStripButtonFreeStyleLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonFreeStyleLine.Image = Resource1.freeStyleLine;
            this.toolStripButtonFreeStyleLine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonFreeStyleLine.Name = "toolStripButtonFreeStyleLine";
            this.toolStripButtonFreeStyleLine.Size = new System.Drawing.Size( 23, 22 );
            this.toolStripButtonFreeStyleLine.Text = "Free Style Line(2)";
            this.toolStripButtonFreeStyleLine.Click += new System.EventHandler( this.toolStripButtonFreeStyleLine_Click );
            // 
            // InteractionOverviewDiagramToolStrip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 7F, 15F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.toolStrip1 );
            this.Margin = new System.Windows.Forms.Padding( 0 );
            this.Name = "InteractionOverviewDiagramToolStrip";
            this.Size = new System.Drawing.Size( 744, 25 );
            this.toolStrip1.ResumeLayout( false );
            this.toolStrip1.PerformLayout();
            this.ResumeLayout( false );
            this.PerformLayout();

        }
        #region Constructor
        /// <summary>
        /// Checks Select so the strip starts with a highlighted tool, but does not call
        /// editor.SetTool, so the editor's own starting tool is left as it is.
        /// </summary>
        public InteractionOverviewDiagramToolStrip(Editor editor)
        {
            InitializeComponent();
            this.editor = editor;
            toolStripButtonSelect.Checked = true;
        }
        #endregion
        #region Public Method
        public void Destroy()
        {
            
        }
        /// <summary>
        /// Swaps the target editor and resets the highlight to Select. Only the strip's display
        /// changes; the new editor's SetTool is not called here.
        /// </summary>
        public void SetEditor( Editor editor )
        {
            this.editor = editor;
            OnToolChange( Tool.Type.Select );
        }
        #endregion
        #region Protected Method
        /// <summary>
        /// Clears all sixteen mode buttons and then checks at most one, so exactly one tool appears
        /// checked afterwards. The auto-resize button is never touched because it is an action, not
        /// a mode. A new tool button must be cleared here and given a case below, or its highlight
        /// will not move.
        /// </summary>
        protected void OnToolChange(Tool.Type toolType)
        {
            toolStripButtonSelect.Checked = false;
            toolStripButtonHand.Checked = false;
            toolStripButtonZoomIn.Checked = false;
            toolStripButtonZoomOut.Checked = false;
            toolStripButtonInitialNode.Checked = false;
            toolStripButtonFinalNode.Checked = false;
            toolStripButtonInlineInteraction.Checked = false;
            toolStripButtonInteractionOccurance.Checked = false;
            toolStripButtonControlFlow.Checked = false;
            toolStripButtonMergeDecision.Checked = false;
            toolStripButtonVerticalForkJoinNode.Checked = false;
            toolStripButtonHorizontalForkJoinNode.Checked = false;
            toolStripButtonNoteAnchor.Checked = false;
            toolStripButtonNote.Checked = false;
            toolStripButtonFreeStyleText.Checked = false;
            toolStripButtonFreeStyleLine.Checked = false;
            switch ( toolType )
            {
            case Tool.Type.Select:
                toolStripButtonSelect.Checked = true;
                break;
            case Tool.Type.Hand:
                toolStripButtonHand.Checked = true;
                break;
            case Tool.Type.ZoomIn:
                toolStripButtonZoomIn.Checked = true;
                break;
            case Tool.Type.ZoomOut:
                toolStripButtonZoomOut.Checked = true;
                break;
            case Tool.Type.InitialNode:
                toolStripButtonInitialNode.Checked = true;
                break;
            case Tool.Type.FinalNode:
                toolStripButtonFinalNode.Checked = true;
                break;
            case Tool.Type.InlineInteraction:
                toolStripButtonInlineInteraction.Checked = true;
                break;
            case Tool.Type.InteractionOccurence:
                toolStripButtonInteractionOccurance.Checked = true;
                break;
            case Tool.Type.MergeDecisionNode:
                toolStripButtonMergeDecision.Checked = true;
                break;
            case Tool.Type.HorizontalForkJoinNode:
                toolStripButtonHorizontalForkJoinNode.Checked = true;
                break;
            case Tool.Type.VerticalForkJoinNode:
                toolStripButtonVerticalForkJoinNode.Checked = true;
                break;
            case Tool.Type.ControlFlow:
                toolStripButtonControlFlow.Checked = true;
                break;
            case Tool.Type.Note:
                toolStripButtonNote.Checked = true;
                break;
            case Tool.Type.NoteAnchor:
                toolStripButtonNoteAnchor.Checked = true;
                break;
            case Tool.Type.FreeStyleText:
                toolStripButtonFreeStyleText.Checked = true;
                break;
            case Tool.Type.FreeStyleLine:
                toolStripButtonFreeStyleLine.Checked = true;
                break;
            // Types with no button on this strip, such as AcceptEventActionNode, fall back to
            // highlighting Select so the strip never shows nothing checked.
            default:
                toolStripButtonSelect.Checked = true;
                break;
            }

        }
        #endregion
        #region Event Handling
        private void toolStripSelect_Click(object sender, EventArgs e)
        {
            // Takes focus onto this control before forwarding the choice. The same pattern is
            // repeated in every click handler below.
            this.Focus();
                editor.SetTool( Tool.Type.Select );
        }
        private void toolStripButtonInitialNode_Click(object sender, EventArgs e)
        {
            this.Focus();
                editor.SetTool( Tool.Type.InitialNode );
        }
        private void toolStripButtonFinalNode_Click(object sender, EventArgs e)
        {
            this.Focus();
                editor.SetTool( Tool.Type.FinalNode );
        }
        private void toolStripButtonInteractionOccurance_Click(object sender, EventArgs e)
        {
            this.Focus();
                editor.SetTool( Tool.Type.InteractionOccurence );
        }
        private void toolStripButtonControlFlow_Click(object sender, EventArgs e)
        {
            this.Focus();
                editor.SetTool( Tool.Type.ControlFlow );
        }
       
        /// <summary>
        /// Wired to the Merge Decision button; the handler name differs from the button field name.
        /// </summary>
        private void toolStripButtonMergeDecisionNode_Click( object sender, EventArgs e )
        {
            this.Focus();
                editor.SetTool( Tool.Type.MergeDecisionNode );
        }
        private void toolStripButtonInlineInteraction_Click(object sender, EventArgs e)
        {
            this.Focus();
                editor.SetTool( Tool.Type.InlineInteraction );
        }

        private void toolStripButtonAcceptEventActionNode_Click( object sender, EventArgs e )
        {
            this.Focus();
                editor.SetTool( Tool.Type.AcceptEventActionNode );
        }
        private void toolStripButtonSendSignalNode_Click(object sender, EventArgs e)
        {
            this.Focus();
                editor.SetTool( Tool.Type.SendSignalNode );
        }
        private void toolStripButtonNoteAnchor_Click(object sender, EventArgs e)
        {
            this.Focus();
                editor.SetTool( Tool.Type.NoteAnchor );
        }

        private void toolStripButtonNote_Click(object sender, EventArgs e)
        {
            this.Focus();
                editor.SetTool( Tool.Type.Note );
        }
        private void toolStripButtonAcceptTimeEventActionNode_Click(object sender, EventArgs e)
        {
            this.Focus();
                editor.SetTool( Tool.Type.AcceptTimeEventActionNode );
        }

        /// <summary>
        /// Wired to the horizontal fork/join button, which the designer labels "Fork Join Node(R)".
        /// </summary>
        private void toolStripButtonForkJoin_Click( object sender, EventArgs e )
        {
            this.Focus();
                editor.SetTool( Tool.Type.HorizontalForkJoinNode );
        }
        private void toolStripButtonVerticalForkJoinNode_Click( object sender, EventArgs e )
        {
            this.Focus();
                editor.SetTool( Tool.Type.VerticalForkJoinNode );
        }


        /// <summary>
        /// Maps single keys to tools using the same letters shown in the button tooltips. Only
        /// Control is filtered, so Shift+V or Alt+V still selects, while any Ctrl combination
        /// returns at once; this means Ctrl+K from the auto-resize tooltip is not handled here.
        /// Keys not listed are ignored.
        /// </summary>
        public void OnReceiveShortkey( KeyEventArgs e )
        {
            if(e.Control) return;
            switch(e.KeyCode)
            {
            case Keys.V:
                editor.SetTool( Tool.Type.Select );
                break;
            case Keys.H:
                editor.SetTool( Tool.Type.Hand );
                break;
            case Keys.Z:
                editor.SetTool( Tool.Type.ZoomIn );
                break;
            case Keys.X:
                editor.SetTool( Tool.Type.ZoomOut );
                break;
            case Keys.I:
                editor.SetTool( Tool.Type.InitialNode );
                break;
            case Keys.F:
                editor.SetTool( Tool.Type.FinalNode );
                break;
            case Keys.E:
                editor.SetTool( Tool.Type.InlineInteraction );
                break;
            case Keys.C:
                editor.SetTool( Tool.Type.InteractionOccurence );
                break;
            case Keys.Q:
                editor.SetTool( Tool.Type.MergeDecisionNode );
                break;
            case Keys.R:
                editor.SetTool( Tool.Type.HorizontalForkJoinNode );
                break;
            case Keys.T:
                editor.SetTool( Tool.Type.VerticalForkJoinNode );
                break;
            case Keys.S:
                editor.SetTool( Tool.Type.ControlFlow );
                break;
            case Keys.N:
                editor.SetTool( Tool.Type.Note );
                break;
            case Keys.B:
                editor.SetTool( Tool.Type.NoteAnchor );
                break;
            // D1 and D2 are the top-row digit keys; numeric keypad keys use different Keys values
            // and do not match these cases.
            case Keys.D1:
                editor.SetTool( Tool.Type.FreeStyleText );
                break;
            case Keys.D2:
                editor.SetTool( Tool.Type.FreeStyleLine );
                break;
            // Space toggles between Select and Hand based on the current highlight. For example,
            // with Hand checked, Space gives Select; with Note checked, Space also gives Select,
            // not Hand. This relies on the Checked state being kept in sync through ChangeTool.
            case Keys.Space:
                if(toolStripButtonSelect.Checked){
                    editor.SetTool( Tool.Type.Hand );
                }else{
                    editor.SetTool(Tool.Type.Select);
                }
                break;
            }
        }

        /// <summary>
        /// Public entry for updating the highlight to a given tool; it only changes button states
        /// and does not call back into the editor, so calling it cannot loop through SetTool.
        /// </summary>
        public void ChangeTool( Tool.Type toolType )
        {
            OnToolChange(toolType);
        }
        #endregion

        private void toolStripButtonHand_Click( object sender, EventArgs e )
        {
            this.Focus();
            editor.SetTool( Tool.Type.Hand );
        }

        private void toolStripButtonZoomIn_Click( object sender, EventArgs e )
        {
            this.Focus();
            editor.SetTool( Tool.Type.ZoomIn );
        }

        private void toolStripButtonZoomOut_Click( object sender, EventArgs e )
        {
            this.Focus();
            editor.SetTool( Tool.Type.ZoomOut );
        }

        /// <summary>
        /// Runs the editor's frame auto-resize once and leaves both the current tool and the
        /// highlight unchanged.
        /// </summary>
        private void toolStripButtonAutoResizeFrame_Click( object sender, EventArgs e )
        {
            this.Focus();
            editor.AutoResizeFrame();
        }

        /// <summary>
        /// The free-style text and line tools also have shortcuts, the 1 and 2 keys, handled in
        /// OnReceiveShortkey.
        /// </summary>
        private void toolStripButtonFreeStyleText_Click( object sender, EventArgs e )
        {
            this.Focus();
            editor.SetTool( Tool.Type.FreeStyleText );
        }

        private void toolStripButtonFreeStyleLine_Click( object sender, EventArgs e )
        {
            this.Focus();
            editor.SetTool( Tool.Type.FreeStyleLine );
        }

    }
}
