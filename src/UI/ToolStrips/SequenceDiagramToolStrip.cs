/*
 * Hosts a horizontal tool strip of image buttons for the sequence diagram editor and forwards each
 * choice to the current Editor held in the editor field. Most buttons and the single-key shortcuts
 * in OnReceiveShortkey call editor.SetTool. The align-lifeline and resize-frame buttons run
 * one-shot editor commands instead of selecting a tool. The click handlers never touch the
 * buttons' Checked flags; the highlighted button changes only when ChangeTool is called, and
 * SetEditor resets it to Select.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Tools;
using System.Windows.Forms;
using System.Drawing;


namespace BraroBex.UI.ToolStrips
{
    /// <summary>
    /// Keeps no tool state of its own. The Checked flags on the buttons are the only record of
    /// which tool is shown as active, and OnReceiveShortkey reads the Select button's flag to
    /// decide what Space does.
    /// </summary>
    public class SequenceDiagramToolStrip : System.Windows.Forms.UserControl, IToolStrip
    {
        /// <summary>
        /// This is the target of every SetTool and command call. No handler checks it for null, so
        /// it must hold an editor before any click or shortcut arrives. SetEditor replaces it.
        /// </summary>
        private Editor editor;

        //====================================================================
        public SequenceDiagramToolStrip(Editor editor) {
            // Must run first because it creates toolStripButtonSelect, which the constructor uses
            // next.
            InitializeComponent();
            this.editor = editor;
            // Only the Select highlight is set here. The constructor does not call the editor, and
            // every other button keeps the unchecked default it gets from InitializeComponent.
            this.toolStripButtonSelect.Checked = true;
        }

        //====================================================================
        public void Destroy() {
        }

        //====================================================================
        public void SetEditor(Editor editor) {
            this.editor = editor;
            // Resets only the highlight to Select. The new editor's own tool is not changed here,
            // because SetTool is not called.
            OnToolChange(Tool.Type.Select);
        }

        //====================================================================
        private void toolStripButtonSequenceDiagramSelect_Click(object sender, EventArgs e)
        {
            // Every button handler follows the same pattern: move keyboard focus to this control,
            // then make the editor call.
            this.Focus();
            // The Select button is not checked here. The highlight follows only when something
            // calls ChangeTool, so a click alone leaves the buttons as they were.
            editor.SetTool(Tool.Type.Select);
        }

        private void toolStripButtonSequenceDiagramLifeline_Click(object sender, EventArgs e)
        {
            this.Focus();
            editor.SetTool(Tool.Type.Lifeline);            
        }

        private void toolStripButtonSequenceDiagramSynchronousMessage_Click(object sender, EventArgs e)
        {
            this.Focus();
            editor.SetTool(Tool.Type.SynchronousMessage);            
        }

        private void toolStripButtonSequenceDiagramAsynchronousMessage_Click(object sender, EventArgs e)
        {
            this.Focus();
            editor.SetTool(Tool.Type.AsynchronousMessage);            
        }

        private void toolStripButtonSequenceDiagramMessageReturn_Click(object sender, EventArgs e)
        {
            this.Focus();
            editor.SetTool(Tool.Type.MessageReturn);            
        }

        private void toolStripButtonSequenceDiagramObjectCreationMessage_Click(object sender, EventArgs e)
        {
            this.Focus();
            editor.SetTool(Tool.Type.ObjectCreationMessage);            
        }

        private void toolStripButtonSequenceDiagramObjectDestructionMessage_Click(object sender, EventArgs e)
        {
            this.Focus();
            editor.SetTool(Tool.Type.ObjectDestructionMessage);            
        }

        private void toolStripButtonSequenceDiagramNoteAnchor_Click(object sender, EventArgs e)
        {
            this.Focus();
            editor.SetTool(Tool.Type.NoteAnchor);            
        }

        private void toolStripButtonSequenceDiagramNote_Click(object sender, EventArgs e)
        {
            this.Focus();
            editor.SetTool(Tool.Type.Note);
        }

        /// <summary>
        /// Clears all seventeen tool buttons and then checks exactly one. The align-lifeline and
        /// resize-frame buttons are never touched because they are commands, not tools. For
        /// example, ChangeTool(Tool.Type.Hand) unchecks everything and then checks only the Hand
        /// button.
        /// </summary>
        private void OnToolChange(Tool.Type toolType) {
            this.toolStripButtonSelect.Checked = false;
            this.toolStripButtonSequenceDiagramLifeline.Checked = false;
            this.toolStripButtonSequenceDiagramSynchronousMessage.Checked = false;
            this.toolStripButtonSequenceDiagramAsynchronousMessage.Checked = false;
            this.toolStripButtonSequenceDiagramMessageReturn.Checked = false;
            this.toolStripButtonSequenceDiagramObjectCreationMessage.Checked = false;
            this.toolStripButtonSequenceDiagramObjectDestructionMessage.Checked = false;
            this.toolStripButtonSequenceDiagramNoteAnchor.Checked = false;
            this.toolStripButtonSequenceDiagramNote.Checked = false;
            this.toolStripButtonSequenceDiagramFoundMessage.Checked = false;
            this.toolStripButtonSequenceDiagramLostMessage.Checked = false;
            this.toolStripButtonHand.Checked = false;
            this.toolStripButtonZoomIn.Checked = false;
            this.toolStripButtonZoomOut.Checked = false;
            this.toolStripButtonCombinedFragment.Checked = false;
            this.toolStripButtonFreeStyleText.Checked = false;
            this.toolStripButtonFreeStyleLine.Checked = false;

            switch (toolType) {
                case Tool.Type.Select:
                    this.toolStripButtonSelect.Checked = true;
                    break;
                case Tool.Type.Lifeline:
                    this.toolStripButtonSequenceDiagramLifeline.Checked = true;
                    break;
                case Tool.Type.SynchronousMessage:
                    this.toolStripButtonSequenceDiagramSynchronousMessage.Checked = true;
                    break;
                case Tool.Type.AsynchronousMessage:
                    this.toolStripButtonSequenceDiagramAsynchronousMessage.Checked = true;
                    break;
                case Tool.Type.MessageReturn:
                    this.toolStripButtonSequenceDiagramMessageReturn.Checked = true;
                    break;
                case Tool.Type.ObjectCreationMessage:
                    this.toolStripButtonSequenceDiagramObjectCreationMessage.Checked = true;
                    break;
                case Tool.Type.ObjectDestructionMessage:
                    this.toolStripButtonSequenceDiagramObjectDestructionMessage.Checked = true;
                    break;
                case Tool.Type.NoteAnchor:
                    this.toolStripButtonSequenceDiagramNoteAnchor.Checked = true;
                    break;
                case Tool.Type.Note:
                    this.toolStripButtonSequenceDiagramNote.Checked = true;
                    break;
                case Tool.Type.FoundMessage:
                    this.toolStripButtonSequenceDiagramFoundMessage.Checked = true;
                    break;
                case Tool.Type.LostMessage:
                    this.toolStripButtonSequenceDiagramLostMessage.Checked = true;
                    break;                
                case Tool.Type.Hand:                    
                    this.toolStripButtonHand.Checked = true;
                    break;
                case Tool.Type.ZoomIn:
                    this.toolStripButtonZoomIn.Checked = true;
                    break;
                case Tool.Type.ZoomOut:
                    this.toolStripButtonZoomOut.Checked = true;
                    break;
                case Tool.Type.CombinedFragment:
                    this.toolStripButtonCombinedFragment.Checked = true;
                    break;
                case Tool.Type.FreeStyleText:
                    this.toolStripButtonFreeStyleText.Checked = true;
                    break;
                case Tool.Type.FreeStyleLine:
                    this.toolStripButtonFreeStyleLine.Checked = true;
                    break;
                // Any Tool.Type without a case of its own falls back to highlighting Select, so
                // the strip never ends with every button unchecked.
                default:
                    this.toolStripButtonSelect.Checked = true;
                    break;
            }
        }

        //====================================================================
        private void toolStripButtonAlignLifeline_Click(object sender, EventArgs e) {
            this.Focus();
            // Lifeline alignment exists only on SequenceDiagramEditor, so the general Editor field
            // is cast. If the field holds another Editor subtype, this cast throws
            // InvalidCastException. The active tool is left unchanged.
            SequenceDiagramEditor editor = (SequenceDiagramEditor) this.editor;
            editor.AlignmentLifelineToMinHeight();
        }

        //====================================================================
        private void toolStripButtonFoundMessage_Click(object sender, EventArgs e) {
            this.Focus();
            editor.SetTool(Tool.Type.FoundMessage);
        }

        //====================================================================
        private void toolStripButtonLostMessage_Click(object sender, EventArgs e) {
            this.Focus();
            editor.SetTool(Tool.Type.LostMessage);
        }

        //====================================================================
        private void toolStripButtonSequenceDiagramState(object sender, EventArgs e)
        {

        }

        //====================================================================
        public void OnReceiveShortkey(KeyEventArgs e)
        {
            // Any key combined with Ctrl returns here without action. As a result, the Ctrl+L and
            // Ctrl+K shown in the align and resize tooltips are not handled by this method.
            if(e.Control) {
                return;
            }

            switch (e.KeyCode) {
                // G is claimed but does nothing. Keys with no case at all also fall through
                // without effect.
                case Keys.G:
                    break;
                case Keys.V:
                    editor.SetTool(Tool.Type.Select);
                    break;
                case Keys.Space:
                    // Space toggles between Select and Hand based on the Select button's
                    // highlight. If Select is checked, the tool becomes Hand. If anything else is
                    // checked, such as Note or Hand itself, the tool goes back to Select. This is
                    // only accurate if ChangeTool has kept the highlight in step with the editor.
                    if(this.toolStripButtonSelect.Checked) {
                        editor.SetTool(Tool.Type.Hand);
                    } else {
                        editor.SetTool(Tool.Type.Select);
                    }
                    break;
                case Keys.H:
                    editor.SetTool(Tool.Type.Hand);
                    break;
                case Keys.Z:
                    editor.SetTool(Tool.Type.ZoomIn);
                    break;
                case Keys.X:
                    editor.SetTool(Tool.Type.ZoomOut);
                    break;
                case Keys.E:
                    editor.SetTool(Tool.Type.Lifeline);
                    break;
                case Keys.S:
                    editor.SetTool(Tool.Type.SynchronousMessage);
                    break;
                case Keys.A:
                    editor.SetTool(Tool.Type.AsynchronousMessage);
                    break;
                case Keys.R:
                    editor.SetTool(Tool.Type.MessageReturn);
                    break;
                case Keys.C:
                    editor.SetTool(Tool.Type.ObjectCreationMessage);
                    break;
                case Keys.D:
                    editor.SetTool(Tool.Type.ObjectDestructionMessage);
                    break;
                case Keys.F:
                    editor.SetTool(Tool.Type.FoundMessage);
                    break;
                case Keys.L:
                    editor.SetTool(Tool.Type.LostMessage);
                    break;
                case Keys.T:
                    editor.SetTool(Tool.Type.CombinedFragment);
                    break;
                case Keys.N:
                    editor.SetTool(Tool.Type.Note);
                    break;
                case Keys.B:
                    editor.SetTool(Tool.Type.NoteAnchor);
                    break;
                // D1 and D2 are the top-row digit keys, so numeric keypad digits (NumPad1,
                // NumPad2) do not match these cases.
                case Keys.D1:
                    editor.SetTool(Tool.Type.FreeStyleText);
                    break;
                case Keys.D2:
                    editor.SetTool(Tool.Type.FreeStyleLine);
                    break;
            }
        }

        /// <summary>
        /// Public entry point for syncing the highlight to a tool chosen elsewhere. It only updates
        /// the buttons and never calls back into the editor, so calling it cannot trigger another
        /// SetTool.
        /// </summary>
        public void ChangeTool(Tool.Type toolType)
        {
            OnToolChange(toolType);
        }

        private void toolStripButtonHand_Click(object sender, EventArgs e)
        {
            this.Focus();
            editor.SetTool(Tool.Type.Hand);
        }

        private void toolStripButtonZoomIn_Click(object sender, EventArgs e)
        {
            this.Focus();
            editor.SetTool(Tool.Type.ZoomIn);            
        }

        private void toolStripButtonZoomOut_Click(object sender, EventArgs e)
        {
            this.Focus();
            editor.SetTool(Tool.Type.ZoomOut);            
        }

        private void toolStripResizeFrame_Click(object sender, EventArgs e)
        {
            this.Focus();
            // Unlike the align command, AutoResizeFrame is called on the base Editor with no cast,
            // so this button works with any editor. It does not change the active tool.
            this.editor.AutoResizeFrame();            
        }

        private void toolStripButtonCombinedFragment_Click(object sender, EventArgs e)
        {
            this.Focus();
            this.editor.SetTool(Tool.Type.CombinedFragment);
        }

        private void toolStripButtonFreeStyleText_Click(object sender, EventArgs e)
        {
            this.Focus();
            this.editor.SetTool(Tool.Type.FreeStyleText);
        }

        private void toolStripButtonFreeStyleLine_Click(object sender, EventArgs e)
        {
            this.Focus();
            this.editor.SetTool(Tool.Type.FreeStyleLine);
        }

        #region VS2008が生成したコード
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on the explicit-dispose path. During
            // finalization (disposing false), only the base class cleanup below runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SequenceDiagramToolStrip));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonSelect = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonHand = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonZoomIn = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonZoomOut = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonSequenceDiagramLifeline = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSequenceDiagramSynchronousMessage = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSequenceDiagramAsynchronousMessage = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSequenceDiagramMessageReturn = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSequenceDiagramObjectCreationMessage = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSequenceDiagramObjectDestructionMessage = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSequenceDiagramFoundMessage = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSequenceDiagramLostMessage = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonCombinedFragment = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonSequenceDiagramNote = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSequenceDiagramNoteAnchor = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonSequenceDiagramAlignLifeline = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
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
            this.toolStripButtonSequenceDiagramLifeline,
            this.toolStripButtonSequenceDiagramSynchronousMessage,
            this.toolStripButtonSequenceDiagramAsynchronousMessage,
            this.toolStripButtonSequenceDiagramMessageReturn,
            this.toolStripButtonSequenceDiagramObjectCreationMessage,
            this.toolStripButtonSequenceDiagramObjectDestructionMessage,
            this.toolStripButtonSequenceDiagramFoundMessage,
            this.toolStripButtonSequenceDiagramLostMessage,
            this.toolStripSeparator2,
            this.toolStripButtonCombinedFragment,
            this.toolStripSeparator4,
            this.toolStripButtonSequenceDiagramNote,
            this.toolStripButtonSequenceDiagramNoteAnchor,
            this.toolStripSeparator3,
            this.toolStripButtonSequenceDiagramAlignLifeline,
            this.toolStripButton1,
            this.toolStripButtonFreeStyleText,
            this.toolStripButtonFreeStyleLine});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(0);
            this.toolStrip1.Size = new System.Drawing.Size(609, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButtonSelect
            // 
            this.toolStripButtonSelect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSelect.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSelect.Image")));
            this.toolStripButtonSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSelect.Name = "toolStripButtonSelect";
            this.toolStripButtonSelect.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonSelect.Text = "Select(V)";
            this.toolStripButtonSelect.Click += new System.EventHandler(this.toolStripButtonSequenceDiagramSelect_Click);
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
            this.toolStripButtonZoomIn.Click += new System.EventHandler(this.toolStripButtonZoomIn_Click);
            // 
            // toolStripButtonZoomOut
            // 
            this.toolStripButtonZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonZoomOut.Image = Resource1.zoomOut;
            this.toolStripButtonZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonZoomOut.Name = "toolStripButtonZoomOut";
            this.toolStripButtonZoomOut.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonZoomOut.Text = "Zoom Out(X)";
            this.toolStripButtonZoomOut.Click += new System.EventHandler(this.toolStripButtonZoomOut_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonSequenceDiagramLifeline
            // 
            this.toolStripButtonSequenceDiagramLifeline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSequenceDiagramLifeline.Image = Resource1.lifeline;
            this.toolStripButtonSequenceDiagramLifeline.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSequenceDiagramLifeline.Name = "toolStripButtonSequenceDiagramLifeline";
            this.toolStripButtonSequenceDiagramLifeline.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonSequenceDiagramLifeline.Text = "Lifeline(E)";
            this.toolStripButtonSequenceDiagramLifeline.Click += new System.EventHandler(this.toolStripButtonSequenceDiagramLifeline_Click);
            // 
            // toolStripButtonSequenceDiagramSynchronousMessage
            // 
            this.toolStripButtonSequenceDiagramSynchronousMessage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSequenceDiagramSynchronousMessage.Image = Resource1.synchronousMessage;
            this.toolStripButtonSequenceDiagramSynchronousMessage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSequenceDiagramSynchronousMessage.Name = "toolStripButtonSequenceDiagramSynchronousMessage";
            this.toolStripButtonSequenceDiagramSynchronousMessage.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonSequenceDiagramSynchronousMessage.Text = "Synchronous Message(S)";
            this.toolStripButtonSequenceDiagramSynchronousMessage.Click += new System.EventHandler(this.toolStripButtonSequenceDiagramSynchronousMessage_Click);
            // 
            // toolStripButtonSequenceDiagramAsynchronousMessage
            // 
            this.toolStripButtonSequenceDiagramAsynchronousMessage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSequenceDiagramAsynchronousMessage.Image = Resource1.asynchronousMessage;
            this.toolStripButtonSequenceDiagramAsynchronousMessage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSequenceDiagramAsynchronousMessage.Name = "toolStripButtonSequenceDiagramAsynchronousMessage";
            this.toolStripButtonSequenceDiagramAsynchronousMessage.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonSequenceDiagramAsynchronousMessage.Text = "Asynchronous Message(A)";
            this.toolStripButtonSequenceDiagramAsynchronousMessage.Click += new System.EventHandler(this.toolStripButtonSequenceDiagramAsynchronousMessage_Click);
            // 
            // toolStripButtonSequenceDiagramMessageReturn
            // 
            this.toolStripButtonSequenceDiagramMessageReturn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSequenceDiagramMessageReturn.Image = Resource1.messageReturn;
            this.toolStripButtonSequenceDiagramMessageReturn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSequenceDiagramMessageReturn.Name = "toolStripButtonSequenceDiagramMessageReturn";
            this.toolStripButtonSequenceDiagramMessageReturn.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonSequenceDiagramMessageReturn.Text = "Message Return(R)";
            this.toolStripButtonSequenceDiagramMessageReturn.Click += new System.EventHandler(this.toolStripButtonSequenceDiagramMessageReturn_Click);
            // 
            // toolStripButtonSequenceDiagramObjectCreationMessage
            // 
            this.toolStripButtonSequenceDiagramObjectCreationMessage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSequenceDiagramObjectCreationMessage.Image = Resource1.objectCreation;
            this.toolStripButtonSequenceDiagramObjectCreationMessage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSequenceDiagramObjectCreationMessage.Name = "toolStripButtonSequenceDiagramObjectCreationMessage";
            this.toolStripButtonSequenceDiagramObjectCreationMessage.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonSequenceDiagramObjectCreationMessage.Text = "Creation Message(C)";
            this.toolStripButtonSequenceDiagramObjectCreationMessage.Click += new System.EventHandler(this.toolStripButtonSequenceDiagramObjectCreationMessage_Click);
            // 
            // toolStripButtonSequenceDiagramObjectDestructionMessage
            // 
            this.toolStripButtonSequenceDiagramObjectDestructionMessage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSequenceDiagramObjectDestructionMessage.Image = Resource1.objectDestruction;
            this.toolStripButtonSequenceDiagramObjectDestructionMessage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSequenceDiagramObjectDestructionMessage.Name = "toolStripButtonSequenceDiagramObjectDestructionMessage";
            this.toolStripButtonSequenceDiagramObjectDestructionMessage.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonSequenceDiagramObjectDestructionMessage.Text = "Destruction Message(D)";
            this.toolStripButtonSequenceDiagramObjectDestructionMessage.Click += new System.EventHandler(this.toolStripButtonSequenceDiagramObjectDestructionMessage_Click);
            // 
            // toolStripButtonSequenceDiagramFoundMessage
            // 
            this.toolStripButtonSequenceDiagramFoundMessage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSequenceDiagramFoundMessage.Image = Resource1.foundMessage;
            this.toolStripButtonSequenceDiagramFoundMessage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSequenceDiagramFoundMessage.Name = "toolStripButtonSequenceDiagramFoundMessage";
            this.toolStripButtonSequenceDiagramFoundMessage.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonSequenceDiagramFoundMessage.Text = "Found Message(F)";
            this.toolStripButtonSequenceDiagramFoundMessage.Click += new System.EventHandler(this.toolStripButtonFoundMessage_Click);
            // 
            // toolStripButtonSequenceDiagramLostMessage
            // 
            this.toolStripButtonSequenceDiagramLostMessage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSequenceDiagramLostMessage.Image = Resource1.lostMessage;
            this.toolStripButtonSequenceDiagramLostMessage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSequenceDiagramLostMessage.Name = "toolStripButtonSequenceDiagramLostMessage";
            this.toolStripButtonSequenceDiagramLostMessage.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonSequenceDiagramLostMessage.Text = "Lost Message(L)";
            this.toolStripButtonSequenceDiagramLostMessage.Click += new System.EventHandler(this.toolStripButtonLostMessage_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonCombinedFragment
            // 
            this.toolStripButtonCombinedFragment.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonCombinedFragment.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonCombinedFragment.Image")));
            this.toolStripButtonCombinedFragment.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonCombinedFragment.Name = "toolStripButtonCombinedFragment";
            this.toolStripButtonCombinedFragment.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonCombinedFragment.Text = "toolStripButton2";
            this.toolStripButtonCombinedFragment.ToolTipText = "Combined Fragment(T)";
            this.toolStripButtonCombinedFragment.Click += new System.EventHandler(this.toolStripButtonCombinedFragment_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonSequenceDiagramNote
            // 
            this.toolStripButtonSequenceDiagramNote.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSequenceDiagramNote.Image = Resource1.note;
            this.toolStripButtonSequenceDiagramNote.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSequenceDiagramNote.Name = "toolStripButtonSequenceDiagramNote";
            this.toolStripButtonSequenceDiagramNote.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonSequenceDiagramNote.Text = "Note(N)";
            this.toolStripButtonSequenceDiagramNote.Click += new System.EventHandler(this.toolStripButtonSequenceDiagramNote_Click);
            // 
            // toolStripButtonSequenceDiagramNoteAnchor
            // 
            this.toolStripButtonSequenceDiagramNoteAnchor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSequenceDiagramNoteAnchor.Image = Resource1.noteAnchor;
            this.toolStripButtonSequenceDiagramNoteAnchor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSequenceDiagramNoteAnchor.Name = "toolStripButtonSequenceDiagramNoteAnchor";
            this.toolStripButtonSequenceDiagramNoteAnchor.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonSequenceDiagramNoteAnchor.Text = "Note Anchor(B)";
            this.toolStripButtonSequenceDiagramNoteAnchor.Click += new System.EventHandler(this.toolStripButtonSequenceDiagramNoteAnchor_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonSequenceDiagramAlignLifeline
            // 
            this.toolStripButtonSequenceDiagramAlignLifeline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSequenceDiagramAlignLifeline.Image = Resource1.alignLifeline;
            this.toolStripButtonSequenceDiagramAlignLifeline.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSequenceDiagramAlignLifeline.Name = "toolStripButtonSequenceDiagramAlignLifeline";
            this.toolStripButtonSequenceDiagramAlignLifeline.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonSequenceDiagramAlignLifeline.Text = "Align Lifeline(Ctrl+L)";
            this.toolStripButtonSequenceDiagramAlignLifeline.Click += new System.EventHandler(this.toolStripButtonAlignLifeline_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = Resource1.autoResizeFrame;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton1.Text = "Auto Resize Frame(Ctrl+K)";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripResizeFrame_Click);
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
            // SequenceDiagramToolStrip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStrip1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SequenceDiagramToolStrip";
            this.Size = new System.Drawing.Size(609, 25);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Every control field below is assigned in InitializeComponent, which the constructor
        /// calls first. Of these buttons, only toolStripButtonSequenceDiagramAlignLifeline and
        /// toolStripButton1 are left out of OnToolChange's reset.
        /// </summary>
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButtonSelect;
        private System.Windows.Forms.ToolStripButton toolStripButtonSequenceDiagramLifeline;
        private System.Windows.Forms.ToolStripButton toolStripButtonSequenceDiagramSynchronousMessage;
        private System.Windows.Forms.ToolStripButton toolStripButtonSequenceDiagramAsynchronousMessage;
        private System.Windows.Forms.ToolStripButton toolStripButtonSequenceDiagramMessageReturn;
        private System.Windows.Forms.ToolStripButton toolStripButtonSequenceDiagramObjectCreationMessage;
        private System.Windows.Forms.ToolStripButton toolStripButtonSequenceDiagramObjectDestructionMessage;
        private System.Windows.Forms.ToolStripButton toolStripButtonSequenceDiagramNoteAnchor;
        private System.Windows.Forms.ToolStripButton toolStripButtonSequenceDiagramNote;
        private System.Windows.Forms.ToolStripButton toolStripButtonSequenceDiagramAlignLifeline;
        private System.Windows.Forms.ToolStripButton toolStripButtonSequenceDiagramFoundMessage;
        private System.Windows.Forms.ToolStripButton toolStripButtonSequenceDiagramLostMessage;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStripButtonHand;
        private System.Windows.Forms.ToolStripButton toolStripButtonZoomIn;
        private System.Windows.Forms.ToolStripButton toolStripButtonZoomOut;
        /// <summary>
        /// Button whose Click runs toolStripResizeFrame_Click. It is a command button, so it is
        /// never checked or unchecked by OnToolChange.
        /// </summary>
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        /// <summary>
        /// Unlike the other buttons, its Text is a placeholder. The visible hint comes from
        /// ToolTipText, which is set separately in InitializeComponent.
        /// </summary>
        private System.Windows.Forms.ToolStripButton toolStripButtonCombinedFragment;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolStripButtonFreeStyleText;
        private System.Windows.Forms.ToolStripButton toolStripButtonFreeStyleLine;
        #endregion
    }
}
