/*
 * Shows a WinForms tool strip for a diagram editor. Button clicks and single-key shortcuts are
 * passed to the bound Editor as SetTool or AutoResizeFrame calls. Handlers never set a button's
 * Checked state themselves. The highlight changes only through OnToolChange, which runs when
 * ChangeTool or SetEditor is called, so it shows whichever tool is reported back. Every handler
 * uses the shared editor field, so it must be set before any click or key arrives.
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
	public class PackageDiagramToolStrip : UserControl, IToolStrip
	{
		/// <summary>
		/// Target of every click and shortcut; assigned in the constructor and replaced by
		/// SetEditor.
		/// </summary>
		private Editor editor = null;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton toolStripButtonSelect;
		private System.Windows.Forms.ToolStripButton toolStripButtonPackage;
		private System.Windows.Forms.ToolStripButton toolStripButtonNoteAnchor;
		private System.Windows.Forms.ToolStripButton toolStripButtonNote;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton toolStripButtonDependency;
		private System.Windows.Forms.ToolStripButton toolStripButtonHand;
		private System.Windows.Forms.ToolStripButton toolStripButtonZoomIn;
		private System.Windows.Forms.ToolStripButton toolStripButtonZoomOut;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton toolStripButtonAutoResizeFrame;
		private System.Windows.Forms.ToolStripButton toolStripButtonFreeStyleText;
		private System.Windows.Forms.ToolStripButton toolStripButtonFreeStyleLine;

		public PackageDiagramToolStrip(Editor editor)
		{
			// Must run first because it creates the buttons; touching Checked before this would
			// throw NullReferenceException.
			InitializeComponent();
			this.editor = editor;
			// Highlights Select directly without calling the editor, so the editor's own starting
			// tool is not changed here.
			this.toolStripButtonSelect.Checked = true;
		}
		public void Destroy()
		{
		}

		public void SetEditor(Editor editor)
		{
			this.editor = editor;
			// Resets only the button highlight to Select; the new editor itself is not told to
			// switch tool.
			OnToolChange(Tool.Type.Select);
		}

		/// <summary>
		/// Clears all ten tool buttons before checking one, so at most one is highlighted at a
		/// time. Any type not listed falls back to Select. AutoResizeFrame is not a tool and is
		/// never checked.
		/// </summary>
		protected void OnToolChange(Tool.Type toolType)
		{
			toolStripButtonSelect.Checked = false;
			toolStripButtonHand.Checked = false;
			toolStripButtonZoomIn.Checked = false;
			toolStripButtonZoomOut.Checked = false;
			toolStripButtonPackage.Checked = false;
			toolStripButtonDependency.Checked = false;
			toolStripButtonNoteAnchor.Checked = false;
			toolStripButtonNote.Checked = false;
			toolStripButtonFreeStyleText.Checked = false;
			toolStripButtonFreeStyleLine.Checked = false;

			switch (toolType)
			{
				case Tool.Type.Select:
					toolStripButtonSelect.Checked = true;
					break;
				case Tool.Type.NoteAnchor:
					toolStripButtonNoteAnchor.Checked = true;
					break;
				case Tool.Type.Note:
					toolStripButtonNote.Checked = true;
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
				case Tool.Type.Package:
					toolStripButtonPackage.Checked = true;
					break;
				case Tool.Type.LocationDependency:
					toolStripButtonDependency.Checked = true;
					break;
				case Tool.Type.FreeStyleText:
					this.toolStripButtonFreeStyleText.Checked = true;
					break;
				case Tool.Type.FreeStyleLine:
					this.toolStripButtonFreeStyleLine.Checked = true;
					break;
				default:
					toolStripButtonSelect.Checked = true;
					break;
			}
		}
		#region Handlers

		private void toolStripSelect_Click(object sender, EventArgs e)
		{
			// Each click handler moves keyboard focus to this control and then asks the editor to
			// change tool, leaving the highlight to OnToolChange.
			Focus();
			editor.SetTool(Tool.Type.Select);
		}

		private void toolStripButtonPackage_Click(object sender, EventArgs e)
		{
			Focus();
			editor.SetTool(Tool.Type.Package);
		}

		private void toolStripButtonNoteAnchor_Click(object sender, EventArgs e)
		{
			Focus();
			editor.SetTool(Tool.Type.NoteAnchor);
		}

		private void toolStripButtonNote_Click(object sender, EventArgs e)
		{
			Focus();
			editor.SetTool(Tool.Type.Note);
		}

		private void toolStripButtonLocationDependency_Click(object sender, EventArgs e)
		{
			Focus();
			editor.SetTool(Tool.Type.LocationDependency);
		}

		#endregion

		public void OnReceiveShortkey(KeyEventArgs e)
		{
			// Any key pressed with Ctrl held is ignored here, so combinations such as Ctrl+V or
			// Ctrl+Z never switch tools.
			if (e.Control) return;

			switch (e.KeyCode)
			{
				case Keys.V:
					editor.SetTool(Tool.Type.Select);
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
					// Package is bound to E.
					editor.SetTool(Tool.Type.Package);
					break;
				case Keys.D:
					editor.SetTool(Tool.Type.LocationDependency);
					break;
				case Keys.N:
					editor.SetTool(Tool.Type.Note);
					break;
				case Keys.B:
					editor.SetTool(Tool.Type.NoteAnchor);
					break;
				// D1 and D2 are the top-row digit keys, not the numeric keypad.
				case Keys.D1:
					editor.SetTool(Tool.Type.FreeStyleText);
					break;
				case Keys.D2:
					editor.SetTool(Tool.Type.FreeStyleLine);
					break;

				case Keys.Space:
					// Space toggles on the current highlight. With Select checked it switches to
					// Hand. With any other tool checked, for example Zoom In, it switches back to
					// Select.
					if (toolStripButtonSelect.Checked)
					{
						editor.SetTool(Tool.Type.Hand);
					}
					else
					{
						editor.SetTool(Tool.Type.Select);
					}
					break;
			}
		}

		/// <summary>
		/// Updates only the highlight and does not call the editor, so it can be called in response
		/// to the editor's own tool change without looping.
		/// </summary>
		public void ChangeTool(Tool.Type toolType)
		{
			OnToolChange(toolType);
		}

		private void toolStripButtonHand_Click(object sender, EventArgs e)
		{
			Focus();
			editor.SetTool(Tool.Type.Hand);
		}

		private void toolStripButtonZoomIn_Click(object sender, EventArgs e)
		{
			Focus();
			editor.SetTool(Tool.Type.ZoomIn);
		}

		private void toolStripButtonZoomOut_Click(object sender, EventArgs e)
		{
			Focus();
			editor.SetTool(Tool.Type.ZoomOut);
		}

		private void toolStripButtonAutoResizeFrame_Click(object sender, EventArgs e)
		{
			Focus();
			// Acts once and leaves the current tool and its highlight unchanged.
			editor.AutoResizeFrame();
		}

		private void toolStripButtonFreeStyleText_Click(object sender, EventArgs e)
		{
			Focus();
			editor.SetTool(Tool.Type.FreeStyleText);
		}

		private void toolStripButtonFreeStyleLine_Click(object sender, EventArgs e)
		{
			Focus();
			editor.SetTool(Tool.Type.FreeStyleLine);
		}

		protected override void Dispose(bool disposing)
		{
			// components is never assigned in this class, so this branch is skipped. The child
			// controls are disposed through base.Dispose.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// The order passed to Items.AddRange sets the left-to-right order of the buttons. The
		/// Suspend and Resume calls batch the layout work until every item is configured.
		/// </summary>
		private void InitializeComponent()
		{
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripButtonSelect = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonHand = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonZoomIn = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonZoomOut = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonPackage = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonDependency = new System.Windows.Forms.ToolStripButton();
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
			this.toolStripButtonPackage,
			this.toolStripButtonDependency,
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
			// toolStripButtonPackage
			// 
			this.toolStripButtonPackage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonPackage.Image = Resource1.package;
			this.toolStripButtonPackage.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonPackage.Name = "toolStripButtonPackage";
			this.toolStripButtonPackage.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonPackage.Text = "Package(P)";
			this.toolStripButtonPackage.Click += new System.EventHandler(this.toolStripButtonPackage_Click);
			// 
			// toolStripButtonDependency
			// 
			this.toolStripButtonDependency.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonDependency.Image = Resource1.dependency;
			this.toolStripButtonDependency.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonDependency.Name = "toolStripButtonDependency";
			this.toolStripButtonDependency.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonDependency.Text = "Dependency(D)";
			this.toolStripButtonDependency.Click += new System.EventHandler(this.toolStripButtonLocationDependency_Click);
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
			// PackageDiagramToolStrip
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.toolStrip1);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "PackageDiagramToolStrip";
			this.Size = new System.Drawing.Size(412, 25);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
