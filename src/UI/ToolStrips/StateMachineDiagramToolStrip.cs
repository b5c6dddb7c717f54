/*
 * A single WinForms toolbar that picks the active tool of a state-machine diagram editor. Each
 * button click or shortcut key asks the held Editor to switch tools through SetTool. The button
 * check marks are only changed through ChangeTool or SetEditor, never in the click or key handlers
 * themselves. The editor field is the one piece of shared state: the constructor sets it,
 * SetEditor replaces it, and every handler reads it. The auto-resize-frame button is the one
 * exception: it runs a single command on the editor instead of selecting a tool.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Tools;

namespace BraroBex.UI.ToolStrips {
    /// <summary>
    /// A user control that wraps one docked ToolStrip with 23 image buttons and 3 separators, sized
    /// 580 by 22 pixels.
    /// </summary>
    public class StateMachineDiagramToolStrip : UserControl, IToolStrip {
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButtonSelect;
        private ToolStripButton toolStripButtonInitialStartState;
        private ToolStripButton toolStripButtonFinalState;
        private ToolStripButton toolStripButtonState;
        private ToolStripButton toolStripButtonJunction;
        private ToolStripButton toolStripButtonChoicePseudoState;
        private ToolStripButton toolStripButtonEntryPseudoState;
        private ToolStripButton toolStripButtonExitPseudoState;
        private ToolStripButton toolStripButtonTerminatePseudoState;
        private ToolStripButton toolStripButtonShallowHistoryPseudoState;
        private ToolStripButton toolStripButtonDeepHistoryPseudoState;
        private ToolStripButton toolStripButtonSignalReceive;
        private ToolStripButton toolStripButtonSignalSend;
        private ToolStripButton toolStripButtonNoteAnchor;
        private ToolStripButton toolStripButtonNote;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolStripButtonHand;
        private ToolStripButton toolStripButtonZoomIn;
        private ToolStripButton toolStripButtonZoomOut;
        private ToolStripButton toolStripButtonTranstion;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton toolStripButtonAutoResizeFrame;
        private ToolStripButton toolStripButtonFreeStyleText;
        private ToolStripButton toolStripButtonFreeStyleLine;
        private ToolStripButton toolStripButtonCompositeState;

        private IContainer components;
        /// <summary>
        /// Target of every tool request from clicks and shortcuts. No handler checks it for null,
        /// so it must be set before any input arrives, or the handler throws a
        /// NullReferenceException.
        /// </summary>
        private Editor editor;

        /// <summary>
        /// Disposes the components container only when called from Dispose() and only if it was
        /// created. Child controls added to Controls are released by the base UserControl.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the toolbar inside SuspendLayout/ResumeLayout so that the many property changes
        /// are laid out once at the end. The AddRange order is the on-screen order. The separators
        /// split the toolbar into navigation tools, diagram element tools, note tools, and extras.
        /// Each button shows only its image, so its Text becomes the tooltip. The letter in
        /// parentheses in each tooltip matches the key handled in OnReceiveShortkey. Magenta pixels
        /// in each image are drawn transparent.
        /// </summary>
        private void InitializeComponent() {
            this.toolStrip1 = new ToolStrip();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toolStripSeparator3 = new ToolStripSeparator();

            this.toolStripButtonSelect = new ToolStripButton();
            this.toolStripButtonHand = new ToolStripButton();
            this.toolStripButtonZoomIn = new ToolStripButton();
            this.toolStripButtonZoomOut = new ToolStripButton();

            this.toolStripButtonInitialStartState = new ToolStripButton();
            this.toolStripButtonFinalState = new ToolStripButton();
            this.toolStripButtonCompositeState = new ToolStripButton();
            this.toolStripButtonState = new ToolStripButton();
            this.toolStripButtonJunction = new ToolStripButton();
            this.toolStripButtonChoicePseudoState = new ToolStripButton();
            this.toolStripButtonEntryPseudoState = new ToolStripButton();
            this.toolStripButtonExitPseudoState = new ToolStripButton();
            this.toolStripButtonTerminatePseudoState = new ToolStripButton();
            this.toolStripButtonShallowHistoryPseudoState = new ToolStripButton();
            this.toolStripButtonDeepHistoryPseudoState = new ToolStripButton();

            this.toolStripButtonSignalSend = new ToolStripButton();
            this.toolStripButtonSignalReceive = new ToolStripButton();
            this.toolStripButtonTranstion = new ToolStripButton();
            this.toolStripButtonNote = new ToolStripButton();
            this.toolStripButtonNoteAnchor = new ToolStripButton();

            this.toolStripButtonAutoResizeFrame = new ToolStripButton();
            this.toolStripButtonFreeStyleText = new ToolStripButton();
            this.toolStripButtonFreeStyleLine = new ToolStripButton();

            this.toolStrip1.SuspendLayout();

            this.SuspendLayout();

            this.toolStrip1.Dock = DockStyle.Fill;
            this.toolStrip1.GripMargin = new Padding(0);
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
				this.toolStripButtonSelect,
				this.toolStripButtonHand,
				this.toolStripButtonZoomIn,
				this.toolStripButtonZoomOut,
				this.toolStripSeparator1,
				this.toolStripButtonInitialStartState,
				this.toolStripButtonFinalState,
				this.toolStripButtonCompositeState,
				this.toolStripButtonState,
				this.toolStripButtonJunction,
				this.toolStripButtonChoicePseudoState,
				this.toolStripButtonEntryPseudoState,
				this.toolStripButtonExitPseudoState,
				this.toolStripButtonTerminatePseudoState,
				this.toolStripButtonShallowHistoryPseudoState,
				this.toolStripButtonDeepHistoryPseudoState,
				this.toolStripButtonSignalSend,
				this.toolStripButtonSignalReceive,
				this.toolStripButtonTranstion,
				this.toolStripSeparator2,
				this.toolStripButtonNote,
				this.toolStripButtonNoteAnchor,
				this.toolStripSeparator3,
				this.toolStripButtonAutoResizeFrame,
				this.toolStripButtonFreeStyleText,
				this.toolStripButtonFreeStyleLine});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new Padding(0);
            this.toolStrip1.Size = new Size(580, 22);
            this.toolStrip1.TabIndex = 4;
            this.toolStrip1.Text = "toolStrip1";

            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 22);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 22);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(6, 22);

            #region ToolStrips
            // 
            // toolStripButtonSelect
            // 
            this.toolStripButtonSelect.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSelect.Image = Resource1.select;
            this.toolStripButtonSelect.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonSelect.Name = "toolStripButtonSelect";
            this.toolStripButtonSelect.Size = new Size(23, 19);
            this.toolStripButtonSelect.Text = "Select(V)";
            this.toolStripButtonSelect.Click += new EventHandler(this.toolStripSelect_Click);
            // 
            // toolStripButtonHand
            // 
            this.toolStripButtonHand.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonHand.Image = Resource1.hand;
            this.toolStripButtonHand.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonHand.Name = "toolStripButtonHand";
            this.toolStripButtonHand.Size = new Size(23, 19);
            this.toolStripButtonHand.Text = "Hand(H)";
            this.toolStripButtonHand.Click += new EventHandler(this.toolStripButtonHand_Click);
            // 
            // toolStripButtonZoomIn
            // 
            this.toolStripButtonZoomIn.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonZoomIn.Image = Resource1.zoomIn;
            this.toolStripButtonZoomIn.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonZoomIn.Name = "toolStripButtonZoomIn";
            this.toolStripButtonZoomIn.Size = new Size(23, 19);
            this.toolStripButtonZoomIn.Text = "Zoom In(Z)";
            this.toolStripButtonZoomIn.Click += new EventHandler(this.toolStripButtonZoomIn_Click);
            // 
            // toolStripButtonZoomOut
            // 
            this.toolStripButtonZoomOut.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonZoomOut.Image = Resource1.zoomOut;
            this.toolStripButtonZoomOut.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonZoomOut.Name = "toolStripButtonZoomOut";
            this.toolStripButtonZoomOut.Size = new Size(23, 19);
            this.toolStripButtonZoomOut.Text = "Zoom Out(X)";
            this.toolStripButtonZoomOut.Click += new EventHandler(this.toolStripButtonZoomOut_Click);
            // 
            // toolStripButtonInitialStartState
            // 
            this.toolStripButtonInitialStartState.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonInitialStartState.Image = Resource1.initialStartState;
            this.toolStripButtonInitialStartState.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonInitialStartState.Name = "toolStripButtonInitialStartState";
            this.toolStripButtonInitialStartState.Size = new Size(23, 19);
            this.toolStripButtonInitialStartState.Text = "Initial Start State(I)";
            this.toolStripButtonInitialStartState.Click += new EventHandler(this.toolStripButtonInitialStartState_Click);
            // 
            // toolStripButtonFinalState
            // 
            this.toolStripButtonFinalState.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonFinalState.Image = Resource1.finalState;
            this.toolStripButtonFinalState.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonFinalState.Name = "toolStripButtonFinalState";
            this.toolStripButtonFinalState.Size = new Size(23, 19);
            this.toolStripButtonFinalState.Text = "Final State(F)";
            this.toolStripButtonFinalState.Click += new EventHandler(this.toolStripButtonFinalState_Click);

            this.toolStripButtonCompositeState.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonCompositeState.Image = Resource1.compositeState;
            this.toolStripButtonCompositeState.ImageTransparentColor = Color.Magenta;

            this.toolStripButtonCompositeState.Name = "toolStripButtonCompositeState";
            this.toolStripButtonCompositeState.Size = new Size(23, 19);
            this.toolStripButtonCompositeState.Text = "Composite State(A)";
            this.toolStripButtonCompositeState.Click += new EventHandler(this.toolStripButtonCompositeState_Click);

            // 
            // toolStripButtonState
            // 
            this.toolStripButtonState.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonState.Image = Resource1.state;
            this.toolStripButtonState.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonState.Name = "toolStripButtonState";
            this.toolStripButtonState.Size = new Size(23, 19);
            this.toolStripButtonState.Text = "State(E)";
            this.toolStripButtonState.Click += new EventHandler(this.toolStripButtonState_Click);
            // 
            // toolStripButtonJunction
            // 
            this.toolStripButtonJunction.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonJunction.Image = Resource1.junction;
            this.toolStripButtonJunction.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonJunction.Name = "toolStripButtonJunction";
            this.toolStripButtonJunction.Size = new Size(23, 19);
            this.toolStripButtonJunction.Text = "Junction(J)";
            this.toolStripButtonJunction.Click += new EventHandler(this.toolStripButtonJunction_Click);
            // 
            // toolStripButtonChoicePseudoState
            // 
            this.toolStripButtonChoicePseudoState.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonChoicePseudoState.Image = Resource1.choicePseudoState;
            this.toolStripButtonChoicePseudoState.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonChoicePseudoState.Name = "toolStripButtonChoicePseudoState";
            this.toolStripButtonChoicePseudoState.Size = new Size(23, 19);
            this.toolStripButtonChoicePseudoState.Text = "Choice Pseudo State(Q)";
            this.toolStripButtonChoicePseudoState.Click += new EventHandler(this.toolStripButtonChoicePseudoState_Click);
            // 
            // toolStripButtonEntryPseudoState
            // 
            this.toolStripButtonEntryPseudoState.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonEntryPseudoState.Image = Resource1.entryPseudoState;
            this.toolStripButtonEntryPseudoState.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonEntryPseudoState.Name = "toolStripButtonEntryPseudoState";
            this.toolStripButtonEntryPseudoState.Size = new Size(23, 19);
            this.toolStripButtonEntryPseudoState.Text = "Entry Pseudo State(C)";
            this.toolStripButtonEntryPseudoState.Click += new EventHandler(this.toolStripButtonEntryPseudoState_Click);
            // 
            // toolStripButtonExitPseudoState
            // 
            this.toolStripButtonExitPseudoState.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonExitPseudoState.Image = Resource1.exitPseudoState;
            this.toolStripButtonExitPseudoState.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonExitPseudoState.Name = "toolStripButtonExitPseudoState";
            this.toolStripButtonExitPseudoState.Size = new Size(23, 19);
            this.toolStripButtonExitPseudoState.Text = "Exit Pseudo State(D)";
            this.toolStripButtonExitPseudoState.Click += new EventHandler(this.toolStripButtonExitPseudoState_Click);
            // 
            // toolStripButtonTerminatePseudoState
            // 
            this.toolStripButtonTerminatePseudoState.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonTerminatePseudoState.Image = Resource1.terminatePseudoState;
            this.toolStripButtonTerminatePseudoState.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonTerminatePseudoState.Name = "toolStripButtonTerminatePseudoState";
            this.toolStripButtonTerminatePseudoState.Size = new Size(23, 19);
            this.toolStripButtonTerminatePseudoState.Text = "Terminate Pseudo State(T)";
            this.toolStripButtonTerminatePseudoState.Click += new EventHandler(this.toolStripButtonTerminatePseudoState_Click);
            // 
            // toolStripButtonShallowHistoryPseudoState
            // 
            this.toolStripButtonShallowHistoryPseudoState.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonShallowHistoryPseudoState.Image = Resource1.shallowHistoryPseudoState;
            this.toolStripButtonShallowHistoryPseudoState.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonShallowHistoryPseudoState.Name = "toolStripButtonShallowHistoryPseudoState";
            this.toolStripButtonShallowHistoryPseudoState.Size = new Size(23, 19);
            this.toolStripButtonShallowHistoryPseudoState.Text = "Shallow History Pseudo State(Y)";
            this.toolStripButtonShallowHistoryPseudoState.Click += new EventHandler(this.toolStripButtonShallowHistoryPseudoState_Click);
            // 
            // toolStripButtonDeepHistoryPseudoState
            // 
            this.toolStripButtonDeepHistoryPseudoState.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDeepHistoryPseudoState.Image = Resource1.deepHistoryPseudoState;
            this.toolStripButtonDeepHistoryPseudoState.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonDeepHistoryPseudoState.Name = "toolStripButtonDeepHistoryPseudoState";
            this.toolStripButtonDeepHistoryPseudoState.Size = new Size(23, 19);
            this.toolStripButtonDeepHistoryPseudoState.Text = "Deep History Pseudo State(G)";
            this.toolStripButtonDeepHistoryPseudoState.Click += new EventHandler(this.toolStripButtonDeepHistoryPseudoState_Click);
            // 
            // toolStripButtonSignalSend
            // 
            this.toolStripButtonSignalSend.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSignalSend.Image = Resource1.signalSend;
            this.toolStripButtonSignalSend.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonSignalSend.Name = "toolStripButtonSignalSend";
            this.toolStripButtonSignalSend.Size = new Size(23, 19);
            this.toolStripButtonSignalSend.Text = "Signal Send(W)";
            this.toolStripButtonSignalSend.Click += new EventHandler(this.toolStripButtonSignalSend_Click);
            // 
            // toolStripButtonSignalReceive
            // 
            this.toolStripButtonSignalReceive.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSignalReceive.Image = Resource1.signalReceive;
            this.toolStripButtonSignalReceive.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonSignalReceive.Name = "toolStripButtonSignalReceive";
            this.toolStripButtonSignalReceive.Size = new Size(23, 19);
            this.toolStripButtonSignalReceive.Text = "Signal Receive(R)";
            this.toolStripButtonSignalReceive.Click += new EventHandler(this.toolStripButtonSignalReceive_Click);

            this.toolStripButtonTranstion.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonTranstion.Image = Resource1.transition;
            this.toolStripButtonTranstion.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonTranstion.Name = "toolStripButtonTranstion";
            this.toolStripButtonTranstion.Size = new Size(23, 19);
            this.toolStripButtonTranstion.Text = "Transition(S)";
            this.toolStripButtonTranstion.Click += new EventHandler(this.toolStripButtonTranstion_Click);

            this.toolStripButtonNote.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonNote.Image = Resource1.note;
            this.toolStripButtonNote.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonNote.Name = "toolStripButtonNote";
            this.toolStripButtonNote.Size = new Size(23, 19);
            this.toolStripButtonNote.Text = "Note(N)";
            this.toolStripButtonNote.Click += new EventHandler(this.toolStripButtonNote_Click);
            // 
            // toolStripButtonNoteAnchor
            // 
            this.toolStripButtonNoteAnchor.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonNoteAnchor.Image = Resource1.noteAnchor;
            this.toolStripButtonNoteAnchor.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonNoteAnchor.Name = "toolStripButtonNoteAnchor";
            this.toolStripButtonNoteAnchor.Size = new Size(23, 19);
            this.toolStripButtonNoteAnchor.Text = "Note Anchor(B)";
            this.toolStripButtonNoteAnchor.Click += new EventHandler(this.toolStripButtonNoteAnchor_Click);


            this.toolStripButtonAutoResizeFrame.DisplayStyle = ToolStripItemDisplayStyle.Image;

            this.toolStripButtonAutoResizeFrame.Image = Resource1.autoResizeFrame;
            this.toolStripButtonAutoResizeFrame.ImageTransparentColor = Color.Magenta;

            this.toolStripButtonAutoResizeFrame.Name = "toolStripButtonAutoResizeFrame";
            this.toolStripButtonAutoResizeFrame.Size = new Size(23, 19);
            this.toolStripButtonAutoResizeFrame.Text = "Auto Resize Frame(Ctrl+K)";
            this.toolStripButtonAutoResizeFrame.Click += new EventHandler(this.toolStripButtonAutoResizeFrame_Click);

            this.toolStripButtonFreeStyleText.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonFreeStyleText.Image = Resource1.freeStyleText;
            this.toolStripButtonFreeStyleText.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonFreeStyleText.Name = "toolStripButtonFreeStyleText";
            this.toolStripButtonFreeStyleText.Size = new Size(23, 19);
            this.toolStripButtonFreeStyleText.Text = "Free Style Text(1)";
            this.toolStripButtonFreeStyleText.Click += new EventHandler(this.toolStripButtonFreeStyleText_Click);
            // 
            // toolStripButtonFreeStyleLine
            // 
            this.toolStripButtonFreeStyleLine.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonFreeStyleLine.Image = Resource1.freeStyleLine;
            this.toolStripButtonFreeStyleLine.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonFreeStyleLine.Name = "toolStripButtonFreeStyleLine";
            this.toolStripButtonFreeStyleLine.Size = new Size(23, 19);
            this.toolStripButtonFreeStyleLine.Text = "Free Style Line(2)";
            this.toolStripButtonFreeStyleLine.Click += new EventHandler(this.toolStripButtonFreeStyleLine_Click);
            #endregion

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.toolStrip1);

            this.Margin = new Padding(0);

            this.Name = "StateMachineDiagramToolStrip";
            this.Size = new Size(580, 22);

            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Layout must exist before any button is touched, so InitializeComponent runs first.
        /// Select is checked directly here without calling editor.SetTool, so the editor's own
        /// starting tool is left as it is.
        /// </summary>
        public StateMachineDiagramToolStrip(Editor editor) {
            this.InitializeComponent();

            this.editor = editor;
            this.toolStripButtonSelect.Checked = true;
        }

        public void Destroy() {
        }

        /// <summary>
        /// Switches to another editor and resets the check marks to Select. Only this toolbar's
        /// display changes: SetTool is not called on the new editor, so the new editor's current
        /// tool stays as it is.
        /// </summary>
        public void SetEditor(Editor editor) {
            this.editor = editor;
            this.OnToolChange(Tool.Type.Select);
        }

        /// <summary>
        /// Clears all 22 tool buttons, then checks the one that matches toolType. This keeps at
        /// most one button checked. AutoResizeFrame is never cleared or checked because it is a
        /// command, not a tool. For example, FinalState clears all 22 buttons and then checks only
        /// the Final State button.
        /// </summary>
        protected void OnToolChange(Tool.Type toolType) {
            this.toolStripButtonSelect.Checked = false;
            this.toolStripButtonHand.Checked = false;
            this.toolStripButtonZoomIn.Checked = false;
            this.toolStripButtonZoomOut.Checked = false;
            this.toolStripButtonInitialStartState.Checked = false;
            this.toolStripButtonFinalState.Checked = false;
            this.toolStripButtonCompositeState.Checked = false;
            this.toolStripButtonState.Checked = false;
            this.toolStripButtonJunction.Checked = false;
            this.toolStripButtonChoicePseudoState.Checked = false;
            this.toolStripButtonEntryPseudoState.Checked = false;
            this.toolStripButtonExitPseudoState.Checked = false;
            this.toolStripButtonTerminatePseudoState.Checked = false;
            this.toolStripButtonShallowHistoryPseudoState.Checked = false;
            this.toolStripButtonDeepHistoryPseudoState.Checked = false;
            this.toolStripButtonSignalSend.Checked = false;
            this.toolStripButtonSignalReceive.Checked = false;
            this.toolStripButtonTranstion.Checked = false;
            this.toolStripButtonNoteAnchor.Checked = false;
            this.toolStripButtonNote.Checked = false;
            this.toolStripButtonFreeStyleText.Checked = false;
            this.toolStripButtonFreeStyleLine.Checked = false;

            // Each case maps one Tool.Type to its button. BehavioralTransition maps to the button
            // named toolStripButtonTranstion.
            switch (toolType) {
                case Tool.Type.Select:
                    this.toolStripButtonSelect.Checked = true;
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
                case Tool.Type.InitialStartState:
                    this.toolStripButtonInitialStartState.Checked = true;
                    break;
                case Tool.Type.FinalState:
                    this.toolStripButtonFinalState.Checked = true;
                    break;
                case Tool.Type.CompositeState:
                    this.toolStripButtonCompositeState.Checked = true;
                    break;
                case Tool.Type.State:
                    this.toolStripButtonState.Checked = true;
                    break;
                case Tool.Type.Junction:
                    this.toolStripButtonJunction.Checked = true;
                    break;
                case Tool.Type.ChoicePseudoState:
                    this.toolStripButtonChoicePseudoState.Checked = true;
                    break;
                case Tool.Type.EntryPseudoState:
                    this.toolStripButtonEntryPseudoState.Checked = true;
                    break;
                case Tool.Type.ExitPseudoState:
                    this.toolStripButtonExitPseudoState.Checked = true;
                    break;
                case Tool.Type.TerminatePseudoState:
                    this.toolStripButtonTerminatePseudoState.Checked = true;
                    break;
                case Tool.Type.ShallowHistoryPseudoState:
                    this.toolStripButtonShallowHistoryPseudoState.Checked = true;
                    break;
                case Tool.Type.DeepHistoryPseudoState:
                    this.toolStripButtonDeepHistoryPseudoState.Checked = true;
                    break;
                case Tool.Type.SignalSend:
                    this.toolStripButtonSignalSend.Checked = true;
                    break;
                case Tool.Type.SignalReceive:
                    this.toolStripButtonSignalReceive.Checked = true;
                    break;
                case Tool.Type.BehavioralTransition:
                    this.toolStripButtonTranstion.Checked = true;
                    break;
                case Tool.Type.NoteAnchor:
                    this.toolStripButtonNoteAnchor.Checked = true;
                    break;
                case Tool.Type.Note:
                    this.toolStripButtonNote.Checked = true;
                    break;
                case Tool.Type.FreeStyleText:
                    this.toolStripButtonFreeStyleText.Checked = true;
                    break;
                case Tool.Type.FreeStyleLine:
                    this.toolStripButtonFreeStyleLine.Checked = true;
                    break;
                // Any tool type without a button here falls back to showing Select as checked, so
                // the toolbar never ends up with nothing checked.
                default:
                    this.toolStripButtonSelect.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Each click handler has the same shape: it moves keyboard focus onto this control, then
        /// asks the editor to change tools. The check mark is not set here; it changes only when
        /// ChangeTool is called.
        /// </summary>
        private void toolStripSelect_Click(object sender, EventArgs e) {
            this.Focus();
            this.editor.SetTool(Tool.Type.Select);
        }

        /// <summary>
        /// Same pattern as the other handlers, written on one line.
        /// </summary>
        private void toolStripButtonInitialStartState_Click(object sender, EventArgs e) {
            this.Focus(); this.editor.SetTool(Tool.Type.InitialStartState);
        }

        private void toolStripButtonFinalState_Click(object sender, EventArgs e) {
            this.Focus();
            this.editor.SetTool(Tool.Type.FinalState);
        }

        private void toolStripButtonState_Click(object sender, EventArgs e) {
            this.Focus();
            this.editor.SetTool(Tool.Type.State);
        }

        /// <summary>
        /// The Transition button requests BehavioralTransition, the same tool type that the S
        /// shortcut requests.
        /// </summary>
        private void toolStripButtonTranstion_Click(object sender, EventArgs e) {
            this.Focus();
            this.editor.SetTool(Tool.Type.BehavioralTransition);
        }

        private void toolStripButtonJunction_Click(object sender, EventArgs e) {
            this.Focus();
            this.editor.SetTool(Tool.Type.Junction);
        }

        private void toolStripButtonChoicePseudoState_Click(object sender, EventArgs e) {
            this.Focus();
            this.editor.SetTool(Tool.Type.ChoicePseudoState);
        }

        private void toolStripButtonEntryPseudoState_Click(object sender, EventArgs e) {
            this.Focus();
            this.editor.SetTool(Tool.Type.EntryPseudoState);
        }

        private void toolStripButtonExitPseudoState_Click(object sender, EventArgs e) {
            this.Focus();
            this.editor.SetTool(Tool.Type.ExitPseudoState);
        }

        private void toolStripButtonTerminatePseudoState_Click(object sender, EventArgs e) {
            this.Focus();
            this.editor.SetTool(Tool.Type.TerminatePseudoState);
        }

        private void toolStripButtonShallowHistoryPseudoState_Click(object sender, EventArgs e) {
            this.Focus();
            this.editor.SetTool(Tool.Type.ShallowHistoryPseudoState);
        }

        private void toolStripButtonDeepHistoryPseudoState_Click(object sender, EventArgs e) {
            this.Focus();
            this.editor.SetTool(Tool.Type.DeepHistoryPseudoState);
        }

        private void toolStripButtonSignalReceive_Click(object sender, EventArgs e) {
            this.Focus();
            this.editor.SetTool(Tool.Type.SignalReceive);
        }

        private void toolStripButtonSignalSend_Click(object sender, EventArgs e) {
            this.Focus();
            this.editor.SetTool(Tool.Type.SignalSend);
        }

        private void toolStripButtonNoteAnchor_Click(object sender, EventArgs e) {
            this.Focus();
            this.editor.SetTool(Tool.Type.NoteAnchor);
        }

        private void toolStripButtonNote_Click(object sender, EventArgs e) {
            this.Focus();
            this.editor.SetTool(Tool.Type.Note);
        }

        /// <summary>
        /// Maps single letter and digit keys to tools, matching the letters shown in the tooltips.
        /// Any key pressed with Ctrl is ignored, so Ctrl combinations such as the Ctrl+K shown for
        /// auto-resize are not handled here. Shift and Alt are not filtered. Keys not listed in the
        /// switch do nothing.
        /// </summary>
        public void OnReceiveShortkey(KeyEventArgs e) {
            if (e.Control) {
                return;
            }
            switch (e.KeyCode) {
                case Keys.V:
                    this.editor.SetTool(Tool.Type.Select);
                    break;
                case Keys.H:
                    this.editor.SetTool(Tool.Type.Hand);
                    break;
                case Keys.Z:
                    this.editor.SetTool(Tool.Type.ZoomIn);
                    break;
                case Keys.X:
                    this.editor.SetTool(Tool.Type.ZoomOut);
                    break;
                case Keys.I:
                    this.editor.SetTool(Tool.Type.InitialStartState);
                    break;
                case Keys.F:
                    this.editor.SetTool(Tool.Type.FinalState);
                    break;
                // A selects the composite state tool, and E selects the plain state tool.
                case Keys.A:
                    this.editor.SetTool(Tool.Type.CompositeState);
                    break;
                case Keys.E:
                    this.editor.SetTool(Tool.Type.State);
                    break;
                case Keys.J:
                    this.editor.SetTool(Tool.Type.Junction);
                    break;
                case Keys.Q:
                    this.editor.SetTool(Tool.Type.ChoicePseudoState);
                    break;
                // C selects the entry pseudo state, D selects the exit pseudo state, and Q selects
                // the choice pseudo state.
                case Keys.C:
                    this.editor.SetTool(Tool.Type.EntryPseudoState);
                    break;
                case Keys.D:
                    this.editor.SetTool(Tool.Type.ExitPseudoState);
                    break;
                case Keys.T:
                    this.editor.SetTool(Tool.Type.TerminatePseudoState);
                    break;
                case Keys.Y:
                    this.editor.SetTool(Tool.Type.ShallowHistoryPseudoState);
                    break;
                case Keys.G:
                    this.editor.SetTool(Tool.Type.DeepHistoryPseudoState);
                    break;
                case Keys.W:
                    this.editor.SetTool(Tool.Type.SignalSend);
                    break;
                case Keys.R:
                    this.editor.SetTool(Tool.Type.SignalReceive);
                    break;
                case Keys.S:
                    this.editor.SetTool(Tool.Type.BehavioralTransition);
                    break;
                case Keys.N:
                    this.editor.SetTool(Tool.Type.Note);
                    break;
                case Keys.B:
                    this.editor.SetTool(Tool.Type.NoteAnchor);
                    break;
                // D1 and D2 are the top-row digit keys. The numeric keypad digits are different
                // Keys values, so they fall through and do nothing.
                case Keys.D1:
                    this.editor.SetTool(Tool.Type.FreeStyleText);
                    break;
                case Keys.D2:
                    this.editor.SetTool(Tool.Type.FreeStyleLine);
                    break;
                // Space toggles between Select and Hand based on the current check mark, so it
                // depends on ChangeTool keeping the marks in step with the editor. For example,
                // with ZoomIn checked, Space requests Select; pressing it again, once Select is
                // checked, requests Hand.
                case Keys.Space:
                    if (this.toolStripButtonSelect.Checked) {
                        this.editor.SetTool(Tool.Type.Hand);
                    } else {
                        this.editor.SetTool(Tool.Type.Select);
                    }
                    break;
            }
        }

        /// <summary>
        /// Public entry for updating the check marks to a tool chosen elsewhere. It only repaints
        /// the marks and does not call editor.SetTool.
        /// </summary>
        public void ChangeTool(Tool.Type toolType) {
            this.OnToolChange(toolType);
        }

        private void toolStripButtonHand_Click(object sender, EventArgs e) {
            this.Focus();
            this.editor.SetTool(Tool.Type.Hand);
        }

        private void toolStripButtonZoomIn_Click(object sender, EventArgs e) {
            this.Focus();
            this.editor.SetTool(Tool.Type.ZoomIn);
        }

        private void toolStripButtonZoomOut_Click(object sender, EventArgs e) {
            this.Focus();
            this.editor.SetTool(Tool.Type.ZoomOut);
        }

        /// <summary>
        /// Runs a one-time resize on the editor. Neither the current tool nor any check mark
        /// changes.
        /// </summary>
        private void toolStripButtonAutoResizeFrame_Click(object sender, EventArgs e) {
            this.Focus();
            this.editor.AutoResizeFrame();
        }

        private void toolStripButtonFreeStyleText_Click(object sender, EventArgs e) {
            this.Focus();
            this.editor.SetTool(Tool.Type.FreeStyleText);
        }

        private void toolStripButtonFreeStyleLine_Click(object sender, EventArgs e) {
            this.Focus();
            this.editor.SetTool(Tool.Type.FreeStyleLine);
        }

        /// <summary>
        /// Requests the composite state tool, which is also reachable with the A key.
        /// </summary>
        private void toolStripButtonCompositeState_Click(object sender, EventArgs e) {
            this.Focus();
            this.editor.SetTool(Tool.Type.CompositeState);
        }

    }
}
