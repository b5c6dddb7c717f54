/*
 * A toolbar for a composite structure diagram editor that turns button clicks and single-key
 * shortcuts into tool choices on the current Editor, and shows the active tool by checking one
 * button. Clicks and keys only call editor.SetTool; they never set Checked themselves. The
 * highlight changes only through ChangeTool or SetEditor, both of which go through OnToolChange.
 * The auto-resize button runs a one-off editor command instead of choosing a tool. The Space
 * shortcut reads the Select button's checked state, so it follows what the toolbar shows.
 */
using BraroBex.BraroBex.Editors;
using System;
using System.Windows.Forms;
using BraroBex.BraroBex.Tools;

namespace BraroBex.UI.ToolStrips {
    public class CompositeStructureDiagramToolStrip : UserControl, IToolStrip {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Releases the designer container only on an explicit dispose, not from a finalizer, then
        /// lets the base class dispose the child controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButtonSelect;
        private ToolStripButton toolStripButtonStructuredClass;
        private ToolStripButton toolStripButtonPart;
        private ToolStripButton toolStripButtonConnector;
        private ToolStripButton toolStripButtonNoteAnchor;
        private ToolStripButton toolStripButtonNote;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolStripButtonHand;
        private ToolStripButton toolStripButtonZoomIn;
        private ToolStripButton toolStripButtonZoomOut;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton toolStripButtonAutoResizeFrame;
        private ToolStripButton toolStripButtonFreeStyleText;
        private ToolStripButton toolStripButtonFreeStyleLine;

        /// <summary>
        /// Receives every tool command from the handlers below. It is never checked for null, so a
        /// click or key with no editor set throws.
        /// </summary>
        private Editor editor;

        #region Windows フォーム デザイナで生成されたコード




        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonSelect = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonHand = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonZoomIn = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonZoomOut = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonStructuredClass = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPart = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonConnector = new System.Windows.Forms.ToolStripButton();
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
            this.toolStripButtonStructuredClass,
            this.toolStripButtonPart,
            this.toolStripButtonConnector,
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
            this.toolStrip1.Size = new System.Drawing.Size(412, 25);
            this.toolStrip1.TabIndex = 4;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButtonSelect
            // 
            this.toolStripButtonSelect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSelect.Image = global::BraroBex.Resource1.select;
            this.toolStripButtonSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSelect.Name = "toolStripButtonSelect";
            this.toolStripButtonSelect.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonSelect.Text = "Select(V)";
            this.toolStripButtonSelect.Click += new System.EventHandler(this.toolStripSelect_Click);
            // 
            // toolStripButtonHand
            // 
            this.toolStripButtonHand.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonHand.Image = global::BraroBex.Resource1.hand;
            this.toolStripButtonHand.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonHand.Name = "toolStripButtonHand";
            this.toolStripButtonHand.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonHand.Text = "Hand(H)";
            this.toolStripButtonHand.Click += new System.EventHandler(this.toolStripButtonHand_Click);
            // 
            // toolStripButtonZoomIn
            // 
            this.toolStripButtonZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonZoomIn.Image = global::BraroBex.Resource1.zoomIn;
            this.toolStripButtonZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonZoomIn.Name = "toolStripButtonZoomIn";
            this.toolStripButtonZoomIn.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonZoomIn.Text = "Zoom In(Z)";
            this.toolStripButtonZoomIn.Click += new System.EventHandler(this.toolStripButtonZoomIn_Click);
            // 
            // toolStripButtonZoomOut
            // 
            this.toolStripButtonZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonZoomOut.Image = global::BraroBex.Resource1.zoomOut;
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
            // toolStripButtonStructuredClass
            // 
            this.toolStripButtonStructuredClass.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonStructuredClass.Image = global::BraroBex.Resource1.structureClass;
            this.toolStripButtonStructuredClass.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonStructuredClass.Name = "toolStripButtonStructuredClass";
            this.toolStripButtonStructuredClass.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonStructuredClass.Text = "Structured Class(E)";
            this.toolStripButtonStructuredClass.Click += new System.EventHandler(this.toolStripButtonStructuredClass_Click);
            // 
            // toolStripButtonPart
            // 
            this.toolStripButtonPart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonPart.Image = global::BraroBex.Resource1._object;
            this.toolStripButtonPart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPart.Name = "toolStripButtonPart";
            this.toolStripButtonPart.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonPart.Text = "Part(C)";
            this.toolStripButtonPart.Click += new System.EventHandler(this.toolStripButtonPart_Click);
            // 
            // toolStripButtonConnector
            // 
            this.toolStripButtonConnector.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonConnector.Image = global::BraroBex.Resource1.association;
            this.toolStripButtonConnector.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonConnector.Name = "toolStripButtonConnector";
            this.toolStripButtonConnector.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonConnector.Text = "Connector(A)";
            this.toolStripButtonConnector.Click += new System.EventHandler(this.toolStripButtonConnector_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonNote
            // 
            this.toolStripButtonNote.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonNote.Image = global::BraroBex.Resource1.note;
            this.toolStripButtonNote.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonNote.Name = "toolStripButtonNote";
            this.toolStripButtonNote.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonNote.Text = "Note(N)";
            this.toolStripButtonNote.Click += new System.EventHandler(this.toolStripButtonNote_Click);
            // 
            // toolStripButtonNoteAnchor
            // 
            this.toolStripButtonNoteAnchor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonNoteAnchor.Image = global::BraroBex.Resource1.noteAnchor;
            this.toolStripButtonNoteAnchor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonNoteAnchor.Name = "toolStripButtonNoteAnchor";
            this.toolStripButtonNoteAnchor.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonNoteAnchor.Text = "Note Anchor(B)";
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
            this.toolStripButtonAutoResizeFrame.Image = global::BraroBex.Resource1.autoResizeFrame;
            this.toolStripButtonAutoResizeFrame.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAutoResizeFrame.Name = "toolStripButtonAutoResizeFrame";
            this.toolStripButtonAutoResizeFrame.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonAutoResizeFrame.Text = "Auto Resize Frame(Ctrl+K)";
            this.toolStripButtonAutoResizeFrame.Click += new System.EventHandler(this.toolStripButtonAutoResizeFrame_Click);
            // 
            // toolStripButtonFreeStyleText
            // 
            this.toolStripButtonFreeStyleText.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonFreeStyleText.Image = global::BraroBex.Resource1.freeStyleText;
            this.toolStripButtonFreeStyleText.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonFreeStyleText.Name = "toolStripButtonFreeStyleText";
            this.toolStripButtonFreeStyleText.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonFreeStyleText.Text = "Free Style Text(1)";
            this.toolStripButtonFreeStyleText.Click += new System.EventHandler(this.toolStripButtonFreeStyleText_Click);
            // 
            // toolStripButtonFreeStyleLine
            // 
            this.toolStripButtonFreeStyleLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonFreeStyleLine.Image = global::BraroBex.Resource1.freeStyleLine;
            this.toolStripButtonFreeStyleLine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonFreeStyleLine.Name = "toolStripButtonFreeStyleLine";
            this.toolStripButtonFreeStyleLine.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonFreeStyleLine.Text = "Free Style Line(2)";
            this.toolStripButtonFreeStyleLine.Click += new System.EventHandler(this.toolStripButtonFreeStyleLine_Click);
            // 
            // CompositeStructureDiagramToolStrip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStrip1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CompositeStructureDiagramToolStrip";
            this.Size = new System.Drawing.Size(412, 25);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// InitializeComponent must run first because it creates the buttons. Select is checked
        /// without calling editor.SetTool, so the display assumes the editor starts on the Select
        /// tool.
        /// </summary>
        public CompositeStructureDiagramToolStrip(Editor editor) {
            InitializeComponent();
            this.editor = editor;
            this.toolStripButtonSelect.Checked = true;
        }

        public void Destroy() {
        }


        /// <summary>
        /// Swaps the target editor and resets the highlight to Select. The new editor is not told
        /// to switch tools, so its actual tool may differ from what is shown.
        /// </summary>
        public void SetEditor(Editor editor) {
            this.editor = editor;
            this.OnToolChange(Tool.Type.Select);
        }

        /// <summary>
        /// Clears every tool button, then checks the one that matches toolType, so at most one tool
        /// appears active. Types with no button here fall to the default and show Select; for
        /// example, Tool.Type.UndefinedToUndefinedLink leaves only Select checked. The auto-resize
        /// button is never cleared, since nothing in this code checks it.
        /// </summary>
        protected void OnToolChange(Tool.Type toolType) {
            this.toolStripButtonSelect.Checked = false;
            this.toolStripButtonHand.Checked = false;
            this.toolStripButtonZoomIn.Checked = false;
            this.toolStripButtonZoomOut.Checked = false;
            this.toolStripButtonStructuredClass.Checked = false;
            this.toolStripButtonPart.Checked = false;
            this.toolStripButtonConnector.Checked = false;
            this.toolStripButtonNoteAnchor.Checked = false;
            this.toolStripButtonNote.Checked = false;
            this.toolStripButtonFreeStyleText.Checked = false;
            this.toolStripButtonFreeStyleLine.Checked = false;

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
                case Tool.Type.StructuredClass:
                    this.toolStripButtonStructuredClass.Checked = true;
                    break;
                case Tool.Type.Part:
                    this.toolStripButtonPart.Checked = true;
                    break;
                case Tool.Type.Connector:
                    this.toolStripButtonConnector.Checked = true;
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
                default:
                    this.toolStripButtonSelect.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Each tool handler takes focus first and then asks the editor to switch. The editor, not
        /// the handler, decides whether the highlight changes.
        /// </summary>
        private void toolStripSelect_Click(object sender, EventArgs e) {
            this.Focus();
            this.editor.SetTool(Tool.Type.Select);
        }

        private void toolStripButtonStructuredClass_Click(object sender, EventArgs e) {
            this.Focus();
            this.editor.SetTool(Tool.Type.StructuredClass);
        }

        private void toolStripButtonPart_Click(object sender, EventArgs e) {
            this.Focus();
            this.editor.SetTool(Tool.Type.Part);
        }

        private void toolStripButtonUndefinedToUndefined_Click(object sender, EventArgs e) {
            this.Focus();
            this.editor.SetTool(Tool.Type.UndefinedToUndefinedLink);
        }

        private void toolStripButtonConnector_Click(object sender, EventArgs e) {
            this.Focus();
            this.editor.SetTool(Tool.Type.Connector);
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
        /// Any key combined with Ctrl is ignored, leaving combinations such as Ctrl+K to other
        /// handlers. Shift and Alt are not filtered out. The letters match those in the button
        /// texts, and keys not listed do nothing.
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
                case Keys.E:
                    this.editor.SetTool(Tool.Type.StructuredClass);
                    break;
                case Keys.C:
                    this.editor.SetTool(Tool.Type.Part);
                    break;
                case Keys.A:
                    this.editor.SetTool(Tool.Type.Connector);
                    break;
                case Keys.N:
                    this.editor.SetTool(Tool.Type.Note);
                    break;
                case Keys.B:
                    this.editor.SetTool(Tool.Type.NoteAnchor);
                    break;
                // Toggles between tools using the toolbar's own state. When Select is checked,
                // Space picks Hand. From Hand, or from any other tool such as Part, Space picks
                // Select.
                case Keys.Space:
                    if (this.toolStripButtonSelect.Checked) {
                        this.editor.SetTool(Tool.Type.Hand);
                    } else {
                        this.editor.SetTool(Tool.Type.Select);
                    }
                    break;
                // D1 and D2 are the top-row digit keys; the numeric keypad sends different key
                // codes and is not handled.
                case Keys.D1:
                    this.editor.SetTool(Tool.Type.FreeStyleText);
                    break;
                case Keys.D2:
                    this.editor.SetTool(Tool.Type.FreeStyleLine);
                    break;
            }
        }

        /// <summary>
        /// Only updates the highlight and does not call back into the editor, so syncing the
        /// display from the editor cannot loop back into SetTool.
        /// </summary>
        public void ChangeTool(Tool.Type toolType) {
            this.OnToolChange(toolType);
        }

        private void toolStripButtonHand_Click(object sender, EventArgs e) {
            Focus();
            editor.SetTool(Tool.Type.Hand);
        }

        private void toolStripButtonZoomIn_Click(object sender, EventArgs e) {
            Focus();
            editor.SetTool(Tool.Type.ZoomIn);
        }

        private void toolStripButtonZoomOut_Click(object sender, EventArgs e) {
            Focus();
            editor.SetTool(Tool.Type.ZoomOut);
        }

        /// <summary>
        /// Runs a one-shot editor command. It leaves the current tool and every checked state as
        /// they are.
        /// </summary>
        private void toolStripButtonAutoResizeFrame_Click(object sender, EventArgs e) {
            Focus();
            this.editor.AutoResizeFrame();
        }

        private void toolStripButtonFreeStyleText_Click(object sender, EventArgs e) {
            Focus();
            this.editor.SetTool(Tool.Type.FreeStyleText);
        }

        private void toolStripButtonFreeStyleLine_Click(object sender, EventArgs e) {
            Focus();
            this.editor.SetTool(Tool.Type.FreeStyleLine);
        }
    }
}
