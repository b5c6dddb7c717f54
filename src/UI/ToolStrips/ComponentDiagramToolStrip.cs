/*
 * Tool palette for the component diagram: each button click and each single-key shortcut asks the
 * current Editor to switch tools through SetTool. The check marks are changed only by
 * OnToolChange, reached through ChangeTool or SetEditor, apart from the constructor's initial
 * Select. Clicking a button therefore does not check it by itself; its mark moves only once
 * ChangeTool is called with the new tool type. The AutoResizeFrame button calls an editor action
 * instead of SetTool and has no check state.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using BraroBex.BraroBex.Commands;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Tools;

namespace BraroBex.UI.ToolStrips {
	/// <summary>
	/// Summary description for ComponentDiagramToolStrip.
	/// </summary>
	public class ComponentDiagramToolStrip : UserControl, IToolStrip {
		/// <summary>
		/// The editor that receives tool requests; SetEditor can replace it, and every handler
		/// reads the current one, so it must be non-null before any click or shortcut arrives.
		/// </summary>
		private Editor editor;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton toolStripButtonSelect;
		private System.Windows.Forms.ToolStripButton toolStripButtonClass;
		private System.Windows.Forms.ToolStripButton toolStripButtonComponent;
		private System.Windows.Forms.ToolStripButton toolStripButtonProvidedInterface;
		private System.Windows.Forms.ToolStripButton toolStripButtonDependency;
		private System.Windows.Forms.ToolStripButton toolStripButtonNoteAnchor;
		private System.Windows.Forms.ToolStripButton toolStripButtonNote;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton toolStripButtonRequiredInterface;
		private System.Windows.Forms.ToolStripButton toolStripButtonHand;
		private System.Windows.Forms.ToolStripButton toolStripButtonZoomIn;
		private System.Windows.Forms.ToolStripButton toolStripButtonZoomOut;
		private System.Windows.Forms.ToolStripButton toolStripButtonSubsystem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton toolStripButtonAutoResizeFrame;
		private System.Windows.Forms.ToolStripButton toolStripButtonFreeStyleText;
		private System.Windows.Forms.ToolStripButton toolStripButtonFreeStyleLine;

		public ComponentDiagramToolStrip(Editor editor) {
			this.InitializeComponent();
			this.editor = editor;
			// Only the button mark starts on Select; the editor's tool is not set here.
			this.toolStripButtonSelect.Checked = true;
		}

		public void Destroy() {
		}

		#region IToolStrip Members

		public void SetEditor(Editor editor) {
			this.editor = editor;
			// Resets only the marks to Select; the new editor's own tool is left as it is, so the
			// strip and the editor can disagree until ChangeTool is called.
			this.OnToolChange(Tool.Type.Select);
		}

		/// <summary>
		/// Clears all fourteen tool buttons first so at most one stays checked, then checks the one
		/// matching toolType; AutoResizeFrame is left out, having no tool type.
		/// </summary>
		protected void OnToolChange(Tool.Type toolType) {
			//	ClearAllButtons
			this.toolStripButtonSelect.Checked = false;
			this.toolStripButtonHand.Checked = false;
			this.toolStripButtonZoomIn.Checked = false;
			this.toolStripButtonZoomOut.Checked = false;
			this.toolStripButtonClass.Checked = false;
			this.toolStripButtonComponent.Checked = false;
			this.toolStripButtonSubsystem.Checked = false;
			this.toolStripButtonDependency.Checked = false;
			this.toolStripButtonProvidedInterface.Checked = false;
			this.toolStripButtonRequiredInterface.Checked = false;
			this.toolStripButtonNoteAnchor.Checked = false;
			this.toolStripButtonNote.Checked = false;
			this.toolStripButtonFreeStyleText.Checked = false;
			this.toolStripButtonFreeStyleLine.Checked = false;

			switch (toolType)
			{
				case Tool.Type.Select:
					this.toolStripButtonSelect.Checked = true;
					break;

				case Tool.Type.Hand:
					{
						this.toolStripButtonHand.Checked = true;
						break;
					}

				case Tool.Type.ZoomIn:
					{
						this.toolStripButtonZoomIn.Checked = true;
						break;
					}

				case Tool.Type.ZoomOut:
					{
						this.toolStripButtonZoomOut.Checked = true;
						break;
					}

				// The Class button stands for the NameOnlyClass tool, as Dependency stands for
				// LocationDependency below.
				case Tool.Type.NameOnlyClass:
					{
						this.toolStripButtonClass.Checked = true;
						break;
					}

				case Tool.Type.Component:
					{
						this.toolStripButtonComponent.Checked = true;
						break;
					}


				case Tool.Type.Subsystem:
					{
						this.toolStripButtonSubsystem.Checked = true;
						break;
					}

				case Tool.Type.LocationDependency:
					{
						this.toolStripButtonDependency.Checked = true;
						break;
					}

				case Tool.Type.ProvidedInterface:
					{
						this.toolStripButtonProvidedInterface.Checked = true;
						break;
					}

				case Tool.Type.RequiredInterface:
					{
						this.toolStripButtonRequiredInterface.Checked = true;
						break;
					}

				case Tool.Type.NoteAnchor:
					{
						this.toolStripButtonNoteAnchor.Checked = true;
						break;
					}

				case Tool.Type.Note:
					{
						this.toolStripButtonNote.Checked = true;
						break;
					}

				case Tool.Type.FreeStyleText:
					{
						this.toolStripButtonFreeStyleText.Checked = true;
						break;
					}

				case Tool.Type.FreeStyleLine:
					{
						this.toolStripButtonFreeStyleLine.Checked = true;
						break;
					}
				// Any tool type without a button on this strip falls back to a checked Select, so
				// exactly one button is checked when this method returns.
				default:
					this.toolStripButtonSelect.Checked = true;
					break;
			}
		}
		#endregion

		/// <summary>
		/// Each click handler focuses this control before asking the editor to switch tools; the
		/// button's check mark changes only if ChangeTool is then called.
		/// </summary>
		private void toolStripSelect_Click(object sender, System.EventArgs e) {
			this.Focus();
			this.editor.SetTool(Tool.Type.Select);
		}

		private void toolStripButtonClass_Click(object sender, System.EventArgs e) {
			this.Focus();
			this.editor.SetTool(Tool.Type.NameOnlyClass);
		}

		private void toolStripButtonComponent_Click(object sender, EventArgs e)
		{
			this.Focus();
			this.editor.SetTool(Tool.Type.Component);
		}
		
		private void toolStripButtonProvidedInterface_Click(object sender, EventArgs e)
		{
			this.Focus();
			this.editor.SetTool(Tool.Type.ProvidedInterface);
		}
		
		private void toolStripButtonRequiredInterface_Click(object sender, EventArgs e)
		{
			this.Focus();
			this.editor.SetTool(Tool.Type.RequiredInterface);
		}
		
		private void toolStripButtonDependency_Click(object sender, EventArgs e)
		{
			this.Focus();
			this.editor.SetTool(Tool.Type.LocationDependency);
		}
		
		private void toolStripButtonNoteAnchor_Click(object sender, EventArgs e)
		{
			this.Focus();
			this.editor.SetTool(Tool.Type.NoteAnchor);
		}
		
		private void toolStripButtonNote_Click(object sender, EventArgs e)
		{
			this.Focus();
			this.editor.SetTool(Tool.Type.Note);
		}

		public void OnReceiveShortkey(KeyEventArgs e) {
			// Any shortcut with Ctrl held is ignored, so Ctrl+V, Ctrl+Z, Ctrl+C and Ctrl+X do
			// nothing here; Shift and Alt are not checked, and since KeyCode carries no modifier
			// flags, Shift+V still picks Select.
			if (e.Control == true)	//	Don't response if other key is holding
				return;

			// Shortcuts follow the letters shown in the button texts, for example V for Select, E
			// for Component and Q for Subsystem.
			if (e.KeyCode == Keys.V) {
				this.editor.SetTool(Tool.Type.Select);
			}
			else if (e.KeyCode == Keys.H) {
				this.editor.SetTool(Tool.Type.Hand);
			}
			else if (e.KeyCode == Keys.Z) {
				this.editor.SetTool(Tool.Type.ZoomIn);
			}
			else if (e.KeyCode == Keys.X) {
				this.editor.SetTool(Tool.Type.ZoomOut);
			} else if (e.KeyCode == Keys.E) {
				this.editor.SetTool(Tool.Type.Component);
			}
			else if (e.KeyCode == Keys.C) {
				this.editor.SetTool(Tool.Type.NameOnlyClass);
			}
			else if (e.KeyCode == Keys.Q) {
				this.editor.SetTool(Tool.Type.Subsystem);
			} else if (e.KeyCode == Keys.D) {
				this.editor.SetTool(Tool.Type.LocationDependency);
			} else if (e.KeyCode == Keys.W) {
				this.editor.SetTool(Tool.Type.ProvidedInterface);
			} else if (e.KeyCode == Keys.R) {
				this.editor.SetTool(Tool.Type.RequiredInterface);
			}
			else if (e.KeyCode == Keys.N) {
				this.editor.SetTool(Tool.Type.Note);
			} else if (e.KeyCode == Keys.B) {
				this.editor.SetTool(Tool.Type.NoteAnchor);
			} else if (e.KeyCode == Keys.D1) {
				this.editor.SetTool(Tool.Type.FreeStyleText);
			} else if (e.KeyCode == Keys.D2) {
				this.editor.SetTool(Tool.Type.FreeStyleLine);
			}
			else if (e.KeyCode == Keys.Space)
			{
				// Space decides from the check marks, not the editor: with Select checked it picks
				// Hand, and with any other tool checked, say Note, it picks Select.
				if (this.toolStripButtonSelect.Checked)
					this.editor.SetTool(Tool.Type.Hand);
				else
					this.editor.SetTool(Tool.Type.Select);
			}
		}

		/// <summary>
		/// Keeps the marks in step with a tool chosen elsewhere; it only updates check marks and
		/// never calls back into the editor, so no call loop arises.
		/// </summary>
		public void ChangeTool(Tool.Type toolType) {
			this.OnToolChange(toolType);
		}

		private void toolStripButtonHand_Click(object sender, System.EventArgs e) {
			this.Focus();
			this.editor.SetTool(Tool.Type.Hand);
		}

		private void toolStripButtonZoomIn_Click(object sender, System.EventArgs e) {
			this.Focus();
			this.editor.SetTool(Tool.Type.ZoomIn);
		}

		private void toolStripButtonZoomOut_Click(object sender, System.EventArgs e) {
			this.Focus();
			this.editor.SetTool(Tool.Type.ZoomOut);
		}	
	
		private void toolStripButtonSubsystem_Click(object sender, EventArgs e) {
			this.Focus();
			this.editor.SetTool(Tool.Type.Subsystem);		
		}

		private void toolStripButtonAutoResizeFrame_Click(object sender, System.EventArgs e) {
			this.Focus();
			// Runs an editor action at once instead of choosing a tool, so no button becomes
			// checked.
			this.editor.AutoResizeFrame();
		}

		private void toolStripButtonFreeStyleText_Click(object sender, System.EventArgs e) {
			this.Focus();
			this.editor.SetTool(Tool.Type.FreeStyleText);
		}

		private void toolStripButtonFreeStyleLine_Click(object sender, System.EventArgs e) {
			this.Focus();
			this.editor.SetTool(Tool.Type.FreeStyleLine);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are disposed only on explicit disposal, when disposing is true;
			// base.Dispose runs in both cases.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
						
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComponentDiagramToolStrip));
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripButtonSelect = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonHand = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonZoomIn = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonZoomOut = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonComponent = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonSubsystem = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonClass = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonDependency = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonProvidedInterface = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonRequiredInterface = new System.Windows.Forms.ToolStripButton();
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
            this.toolStripButtonComponent,
            this.toolStripButtonSubsystem,
            this.toolStripButtonClass,
            this.toolStripButtonDependency,
            this.toolStripButtonProvidedInterface,
            this.toolStripButtonRequiredInterface,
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
			this.toolStripButtonSelect.Image = ((System.Drawing.Image)(Resource1.select));
			this.toolStripButtonSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonSelect.Name = "toolStripButtonSelect";
			this.toolStripButtonSelect.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonSelect.Text = "Select(V)";
			this.toolStripButtonSelect.Click += new System.EventHandler(this.toolStripSelect_Click);
			// 
			// toolStripButtonHand
			// 
			this.toolStripButtonHand.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonHand.Image = ((System.Drawing.Image)(Resource1.hand));
			this.toolStripButtonHand.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonHand.Name = "toolStripButtonHand";
			this.toolStripButtonHand.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonHand.Text = "Hand(H)";
			this.toolStripButtonHand.Click += new System.EventHandler(this.toolStripButtonHand_Click);
			// 
			// toolStripButtonZoomIn
			// 
			this.toolStripButtonZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonZoomIn.Image = ((System.Drawing.Image)(Resource1.zoomIn));
			this.toolStripButtonZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonZoomIn.Name = "toolStripButtonZoomIn";
			this.toolStripButtonZoomIn.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonZoomIn.Text = "Zoom In(Z)";
			this.toolStripButtonZoomIn.Click += new System.EventHandler(this.toolStripButtonZoomIn_Click);
			// 
			// toolStripButtonZoomOut
			// 
			this.toolStripButtonZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonZoomOut.Image = ((System.Drawing.Image)(Resource1.zoomOut));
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
			// toolStripButtonComponent
			// 
			this.toolStripButtonComponent.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonComponent.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonComponent.Image")));
			this.toolStripButtonComponent.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonComponent.Name = "toolStripButtonComponent";
			this.toolStripButtonComponent.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonComponent.Text = "Component(E)";
			this.toolStripButtonComponent.Click += new System.EventHandler(this.toolStripButtonComponent_Click);
			// 
			// toolStripButtonSubsystem
			// 
			this.toolStripButtonSubsystem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonSubsystem.Image = ((System.Drawing.Image)(Resource1.subsystem));
			this.toolStripButtonSubsystem.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonSubsystem.Name = "toolStripButtonSubsystem";
			this.toolStripButtonSubsystem.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonSubsystem.Text = "Subsystem(Q)";
			this.toolStripButtonSubsystem.Click += new System.EventHandler(this.toolStripButtonSubsystem_Click);
			// 
			// toolStripButtonClass
			// 
			this.toolStripButtonClass.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonClass.Image = ((System.Drawing.Image)(Resource1._object));
			this.toolStripButtonClass.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonClass.Name = "toolStripButtonClass";
			this.toolStripButtonClass.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonClass.Text = "Class(C)";
			this.toolStripButtonClass.Click += new System.EventHandler(this.toolStripButtonClass_Click);
			// 
			// toolStripButtonDependency
			// 
			this.toolStripButtonDependency.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonDependency.Image = ((System.Drawing.Image)(Resource1.dependency));
			this.toolStripButtonDependency.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonDependency.Name = "toolStripButtonDependency";
			this.toolStripButtonDependency.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonDependency.Text = "Dependency(D)";
			this.toolStripButtonDependency.Click += new System.EventHandler(this.toolStripButtonDependency_Click);
			// 
			// toolStripButtonProvidedInterface
			// 
			this.toolStripButtonProvidedInterface.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonProvidedInterface.Image = ((System.Drawing.Image)(Resource1.providedInterface));
			this.toolStripButtonProvidedInterface.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonProvidedInterface.Name = "toolStripButtonProvidedInterface";
			this.toolStripButtonProvidedInterface.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonProvidedInterface.Text = "Provided Interface(W)";
			this.toolStripButtonProvidedInterface.Click += new System.EventHandler(this.toolStripButtonProvidedInterface_Click);
			// 
			// toolStripButtonRequiredInterface
			// 
			this.toolStripButtonRequiredInterface.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonRequiredInterface.Image = ((System.Drawing.Image)(Resource1.requiredInterface));
			this.toolStripButtonRequiredInterface.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonRequiredInterface.Name = "toolStripButtonRequiredInterface";
			this.toolStripButtonRequiredInterface.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonRequiredInterface.Text = "Required Interface(R)";
			this.toolStripButtonRequiredInterface.Click += new System.EventHandler(this.toolStripButtonRequiredInterface_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripButtonNote
			// 
			this.toolStripButtonNote.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonNote.Image = ((System.Drawing.Image)(Resource1.note));
			this.toolStripButtonNote.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonNote.Name = "toolStripButtonNote";
			this.toolStripButtonNote.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonNote.Text = "Note(N)";
			this.toolStripButtonNote.Click += new System.EventHandler(this.toolStripButtonNote_Click);
			// 
			// toolStripButtonNoteAnchor
			// 
			this.toolStripButtonNoteAnchor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonNoteAnchor.Image = ((System.Drawing.Image)(Resource1.noteAnchor));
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
			this.toolStripButtonAutoResizeFrame.Image = ((System.Drawing.Image)(Resource1.autoResizeFrame));
			this.toolStripButtonAutoResizeFrame.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonAutoResizeFrame.Name = "toolStripButtonAutoResizeFrame";
			this.toolStripButtonAutoResizeFrame.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonAutoResizeFrame.Text = "toolStripButton1";
			this.toolStripButtonAutoResizeFrame.Click += new System.EventHandler(this.toolStripButtonAutoResizeFrame_Click);
			// 
			// toolStripButtonFreeStyleText
			// 
			this.toolStripButtonFreeStyleText.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonFreeStyleText.Image = ((System.Drawing.Image)(Resource1.freeStyleText));
			this.toolStripButtonFreeStyleText.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonFreeStyleText.Name = "toolStripButtonFreeStyleText";
			this.toolStripButtonFreeStyleText.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonFreeStyleText.Text = "toolStripButton2";
			this.toolStripButtonFreeStyleText.Click += new System.EventHandler(this.toolStripButtonFreeStyleText_Click);
			// 
			// toolStripButtonFreeStyleLine
			// 
			this.toolStripButtonFreeStyleLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonFreeStyleLine.Image = ((System.Drawing.Image)(Resource1.freeStyleLine));
			this.toolStripButtonFreeStyleLine.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonFreeStyleLine.Name = "toolStripButtonFreeStyleLine";
			this.toolStripButtonFreeStyleLine.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonFreeStyleLine.Text = "toolStripButton3";
			this.toolStripButtonFreeStyleLine.Click += new System.EventHandler(this.toolStripButtonFreeStyleLine_Click);
			// 
			// ComponentDiagramToolStrip
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.toolStrip1);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "ComponentDiagramToolStrip";
			this.Size = new System.Drawing.Size(412, 25);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
