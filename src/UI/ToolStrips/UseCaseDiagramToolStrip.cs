/*
 * A WinForms user control that shows the use-case diagram tool buttons and forwards the user's
 * choice to an Editor. Each button click and each shortcut key calls editor.SetTool with a
 * Tool.Type, except Auto Resize Frame, which calls editor.AutoResizeFrame. The buttons never check
 * themselves. Their checked marks change only in OnToolChange, which runs through ChangeTool or
 * SetEditor. The editor field is used without a null check, so it must be set before any click or
 * key reaches this control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Tools;

namespace BraroBex.UI.ToolStrips
{
    public class UseCaseDiagramToolStrip : UserControl, IToolStrip
    {
        /// <summary>
        /// Passed to Dispose, but InitializeComponent never assigns it, so it stays null and the
        /// check in Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButtonSelect;
        private System.Windows.Forms.ToolStripButton toolStripButtonActor;
        private System.Windows.Forms.ToolStripButton toolStripButtonUseCase;
        private System.Windows.Forms.ToolStripButton toolStripButtonAssociation;
        private System.Windows.Forms.ToolStripButton toolStripButtonInclude;
        private System.Windows.Forms.ToolStripButton toolStripButtonExtend;
        private System.Windows.Forms.ToolStripButton toolStripButtonGeneralization;
        private System.Windows.Forms.ToolStripButton toolStripButtonSystemBoundary;
        private System.Windows.Forms.ToolStripButton toolStripButtonNote;
        private System.Windows.Forms.ToolStripButton toolStripButtonNoteAnchor;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStripButtonHand;
        private System.Windows.Forms.ToolStripButton toolStripButtonZoomIn;
        private System.Windows.Forms.ToolStripButton toolStripButtonZoomOut;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolStripButtonAutoResizeFrame;
        private System.Windows.Forms.ToolStripButton toolStripButtonFreeStyleText;
        private System.Windows.Forms.ToolStripButton toolStripButtonFreeStyleLine;

        /// <summary>
        /// Target of every tool request from the buttons and shortcuts; the constructor sets it and
        /// SetEditor replaces it.
        /// </summary>
        private Editor editor;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds items to the strip in the order they are displayed, with separators between groups.
        /// Images come from either this class's resource file or Resource1. Each Text is the
        /// tooltip, with its shortcut key in parentheses, and those keys must match the cases in
        /// OnReceiveShortkey. Layout stays suspended until all items are configured, then resumes
        /// once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UseCaseDiagramToolStrip));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonSelect = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonHand = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonZoomIn = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonZoomOut = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonActor = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonUseCase = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonAssociation = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonInclude = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonExtend = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonGeneralization = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonSystemBoundary = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonNote = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonNoteAnchor = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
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
            this.toolStripButtonActor,
            this.toolStripButtonUseCase,
            this.toolStripButtonAssociation,
            this.toolStripButtonInclude,
            this.toolStripButtonExtend,
            this.toolStripButtonGeneralization,
            this.toolStripSeparator2,
            this.toolStripButtonSystemBoundary,
            this.toolStripSeparator3,
            this.toolStripButtonNote,
            this.toolStripButtonNoteAnchor,
            this.toolStripSeparator4,
            this.toolStripButtonAutoResizeFrame,
            this.toolStripButtonFreeStyleText,
            this.toolStripButtonFreeStyleLine});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(0);
            this.toolStrip1.Size = new System.Drawing.Size(562, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "Use Case";
            // 
            // toolStripButtonSelect
            // 
            this.toolStripButtonSelect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSelect.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSelect.Image")));
            this.toolStripButtonSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSelect.Name = "toolStripButtonSelect";
            this.toolStripButtonSelect.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonSelect.Text = "Select(V)";
            this.toolStripButtonSelect.Click += new System.EventHandler(this.toolStripButtonSelect_Click);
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
            // toolStripButtonActor
            // 
            this.toolStripButtonActor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonActor.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonActor.Image")));
            this.toolStripButtonActor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonActor.Name = "toolStripButtonActor";
            this.toolStripButtonActor.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonActor.Text = "Actor(E)";
            this.toolStripButtonActor.Click += new System.EventHandler(this.toolStripButtonActor_Click);
            // 
            // toolStripButtonUseCase
            // 
            this.toolStripButtonUseCase.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonUseCase.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonUseCase.Image")));
            this.toolStripButtonUseCase.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonUseCase.Name = "toolStripButtonUseCase";
            this.toolStripButtonUseCase.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonUseCase.Text = "Use Case(C)";
            this.toolStripButtonUseCase.Click += new System.EventHandler(this.toolStripButtonUseCase_Click);
            // 
            // toolStripButtonAssociation
            // 
            this.toolStripButtonAssociation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonAssociation.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonAssociation.Image")));
            this.toolStripButtonAssociation.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAssociation.Name = "toolStripButtonAssociation";
            this.toolStripButtonAssociation.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonAssociation.Text = "Association(A)";
            this.toolStripButtonAssociation.Click += new System.EventHandler(this.toolStripButtonAssociation_Click);
            // 
            // toolStripButtonInclude
            // 
            this.toolStripButtonInclude.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonInclude.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonInclude.Image")));
            this.toolStripButtonInclude.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonInclude.Name = "toolStripButtonInclude";
            this.toolStripButtonInclude.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonInclude.Text = "Include(W)";
            this.toolStripButtonInclude.Click += new System.EventHandler(this.toolStripButtonInclude_Click);
            // 
            // toolStripButtonExtend
            // 
            this.toolStripButtonExtend.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonExtend.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonExtend.Image")));
            this.toolStripButtonExtend.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonExtend.Name = "toolStripButtonExtend";
            this.toolStripButtonExtend.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonExtend.Text = "Extend(R)";
            this.toolStripButtonExtend.Click += new System.EventHandler(this.toolStripButtonExtend_Click);
            // 
            // toolStripButtonGeneralization
            // 
            this.toolStripButtonGeneralization.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonGeneralization.Image = Resource1.generalization;
            this.toolStripButtonGeneralization.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonGeneralization.Name = "toolStripButtonGeneralization";
            this.toolStripButtonGeneralization.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonGeneralization.Text = "Generalization(G)";
            this.toolStripButtonGeneralization.Click += new System.EventHandler(this.toolStripButtonGeneralization_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonSystemBoundary
            // 
            this.toolStripButtonSystemBoundary.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSystemBoundary.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSystemBoundary.Image")));
            this.toolStripButtonSystemBoundary.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSystemBoundary.Name = "toolStripButtonSystemBoundary";
            this.toolStripButtonSystemBoundary.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonSystemBoundary.Text = "System Boundary(T)";
            this.toolStripButtonSystemBoundary.Click += new System.EventHandler(this.toolStripButtonSystemBoundary_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonNote
            // 
            this.toolStripButtonNote.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonNote.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonNote.Image")));
            this.toolStripButtonNote.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonNote.Name = "toolStripButtonNote";
            this.toolStripButtonNote.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonNote.Text = "Note(N)";
            this.toolStripButtonNote.Click += new System.EventHandler(this.toolStripButtonNote_Click);
            // 
            // toolStripButtonNoteAnchor
            // 
            this.toolStripButtonNoteAnchor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonNoteAnchor.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonNoteAnchor.Image")));
            this.toolStripButtonNoteAnchor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonNoteAnchor.Name = "toolStripButtonNoteAnchor";
            this.toolStripButtonNoteAnchor.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonNoteAnchor.Text = "Note Anchor(B)";
            this.toolStripButtonNoteAnchor.Click += new System.EventHandler(this.toolStripButtonNoteAnchor_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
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
            // UseCaseDiagramToolStrip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStrip1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UseCaseDiagramToolStrip";
            this.Size = new System.Drawing.Size(562, 25);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Checks Select directly instead of calling OnToolChange, and does not tell the editor, so
        /// the strip shows Select until the first ChangeTool or SetEditor call.
        /// </summary>
        public UseCaseDiagramToolStrip(Editor editor)
        {
            InitializeComponent();
            this.editor = editor;
            this.toolStripButtonSelect.Checked = true;

        }

        public void Destroy()
        {

        }

        /// <summary>
        /// Resets the checked mark to Select for the new editor but does not call SetTool on it, so
        /// the new editor's own tool is left as it was.
        /// </summary>
        public void SetEditor(Editor editor)
        {
            this.editor = editor;
            OnToolChange(Tool.Type.Select);
        }

        /// <summary>
        /// Each click handler focuses this control first, then asks the editor for a tool; the
        /// button's checked mark is not set here.
        /// </summary>
        private void toolStripButtonSelect_Click(object sender, EventArgs e)
        {
            this.Focus();
            editor.SetTool(Tool.Type.Select);
        }


        private void toolStripButtonActor_Click(object sender, EventArgs e)
        {
            this.Focus();
            editor.SetTool(Tool.Type.Actor);
        }

        private void toolStripButtonUseCase_Click(object sender, EventArgs e)
        {
            this.Focus();
            editor.SetTool(Tool.Type.UseCase);
        }

        private void toolStripButtonAssociation_Click(object sender, EventArgs e)
        {
            this.Focus();
            editor.SetTool(Tool.Type.Association);
        }

        private void toolStripButtonInclude_Click(object sender, EventArgs e)
        {
            this.Focus();
            editor.SetTool(Tool.Type.Include);
        }

        private void toolStripButtonExtend_Click(object sender, EventArgs e)
        {
            this.Focus();
            editor.SetTool(Tool.Type.Extend);
        }

        private void toolStripButtonGeneralization_Click(object sender, EventArgs e)
        {
            this.Focus();
            editor.SetTool(Tool.Type.Generalization);
        }

        private void toolStripButtonSystemBoundary_Click(object sender, EventArgs e)
        {
            this.Focus();
            editor.SetTool(Tool.Type.SystemBoundary);
        }

        private void toolStripButtonNote_Click(object sender, EventArgs e)
        {
            this.Focus();
            editor.SetTool(Tool.Type.Note);
        }

        private void toolStripButtonNoteAnchor_Click(object sender, EventArgs e)
        {
            this.Focus();
            editor.SetTool(Tool.Type.NoteAnchor);
        }

        /// <summary>
        /// Clears all fifteen tool buttons, then checks the one matching toolType, so at most one
        /// is checked at a time. Auto Resize Frame has no case because it is an action, not a tool.
        /// Any other Tool.Type falls to default and checks Select.
        /// </summary>
        protected void OnToolChange(Tool.Type toolType)
        {
            toolStripButtonSelect.Checked = false;
            toolStripButtonActor.Checked = false;
            toolStripButtonUseCase.Checked = false;
            toolStripButtonAssociation.Checked = false;
            toolStripButtonInclude.Checked = false;
            toolStripButtonExtend.Checked = false;
            toolStripButtonGeneralization.Checked = false;
            toolStripButtonSystemBoundary.Checked = false;
            toolStripButtonNote.Checked = false;
            toolStripButtonNoteAnchor.Checked = false;

            toolStripButtonHand.Checked = false;
            toolStripButtonZoomIn.Checked = false;
            toolStripButtonZoomOut.Checked = false;

            toolStripButtonFreeStyleText.Checked = false;
            toolStripButtonFreeStyleLine.Checked = false;

            // Example: ChangeTool(Tool.Type.Hand) clears Select, then the Hand case checks only
            // toolStripButtonHand.
            switch (toolType)
            {
                case Tool.Type.Select: toolStripButtonSelect.Checked = true; break;
                case Tool.Type.Actor: toolStripButtonActor.Checked = true; break;
                case Tool.Type.UseCase: toolStripButtonUseCase.Checked = true; break;
                case Tool.Type.Association: toolStripButtonAssociation.Checked = true; break;
                case Tool.Type.Include: toolStripButtonInclude.Checked = true; break;
                case Tool.Type.Extend: toolStripButtonExtend.Checked = true; break;
                case Tool.Type.Generalization: toolStripButtonGeneralization.Checked = true; break;
                case Tool.Type.SystemBoundary: toolStripButtonSystemBoundary.Checked = true; break;
                case Tool.Type.Note: toolStripButtonNote.Checked = true; break;
                case Tool.Type.NoteAnchor: toolStripButtonNoteAnchor.Checked = true; break;

                case Tool.Type.Hand: toolStripButtonHand.Checked = true; break;
                case Tool.Type.ZoomIn: toolStripButtonZoomIn.Checked = true; break;
                case Tool.Type.ZoomOut: toolStripButtonZoomOut.Checked = true; break;

                case Tool.Type.FreeStyleText: toolStripButtonFreeStyleText.Checked = true; break;
                case Tool.Type.FreeStyleLine: toolStripButtonFreeStyleLine.Checked = true; break;
                default: toolStripButtonSelect.Checked = true; break;
            }

        }

        /// <summary>
        /// Public entry that brings the checked marks in line with a tool type chosen elsewhere.
        /// </summary>
        public void ChangeTool(Tool.Type toolType)
        {
            OnToolChange(toolType);
        }

        /// <summary>
        /// Any key held with Ctrl is ignored here, so Ctrl combinations such as Ctrl+K for Auto
        /// Resize Frame are left to other handlers. Keys without a case do nothing.
        /// </summary>
        public void OnReceiveShortkey(KeyEventArgs e)
        {
            if (e.Control) return;
            switch (e.KeyCode)
            {
                // Space toggles based on the checked mark, not on the editor's tool. If Select is
                // checked it asks for Hand; from Hand, Actor or any other checked tool it asks for
                // Select. A stale mark therefore changes which tool Space picks.
                case Keys.Space: if (toolStripButtonSelect.Checked) editor.SetTool(Tool.Type.Hand); else editor.SetTool(Tool.Type.Select); break;
                case Keys.V: editor.SetTool(Tool.Type.Select); break;
                case Keys.H: editor.SetTool(Tool.Type.Hand); break;
                case Keys.Z: editor.SetTool(Tool.Type.ZoomIn); break;
                case Keys.X: editor.SetTool(Tool.Type.ZoomOut); break;
                case Keys.E: editor.SetTool(Tool.Type.Actor); break;
                case Keys.A: editor.SetTool(Tool.Type.Association); break;
                case Keys.C: editor.SetTool(Tool.Type.UseCase); break;
                case Keys.W: editor.SetTool(Tool.Type.Include); break;
                case Keys.R: editor.SetTool(Tool.Type.Extend); break;
                case Keys.T: editor.SetTool(Tool.Type.SystemBoundary); break;
                case Keys.G: editor.SetTool(Tool.Type.Generalization); break;
                case Keys.N: editor.SetTool(Tool.Type.Note); break;
                case Keys.B: editor.SetTool(Tool.Type.NoteAnchor); break;
                // D1 and D2 are the top-row digit keys; numeric keypad digits have different key
                // codes and do nothing here.
                case Keys.D1: editor.SetTool(Tool.Type.FreeStyleText); break;
                case Keys.D2: editor.SetTool(Tool.Type.FreeStyleLine); break;
            }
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

        /// <summary>
        /// Runs a one-time action on the editor without switching tools, so no checked mark
        /// changes.
        /// </summary>
        private void toolStripButtonAutoResizeFrame_Click(object sender, EventArgs e)
        {
            this.Focus();
            editor.AutoResizeFrame();
        }

        private void toolStripButtonFreeStyleText_Click(object sender, EventArgs e)
        {
            this.Focus();
            editor.SetTool(Tool.Type.FreeStyleText);
        }

        private void toolStripButtonFreeStyleLine_Click(object sender, EventArgs e)
        {
            this.Focus();
            editor.SetTool(Tool.Type.FreeStyleLine);
        }

    }
}
