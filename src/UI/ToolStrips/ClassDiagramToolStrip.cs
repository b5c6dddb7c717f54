/*
 * Tool strip of the class diagram editor: each button click and each single-key shortcut asks the
 * editor to switch tool, while the checked button changes only through ChangeTool. Clicks first
 * focus the strip, then call Editor.SetTool, or AutoResizeFrame for the one button that is an
 * action and not a tool. OnReceiveShortkey maps plain letters and the top-row digits to the same
 * tools, and Space toggles between Select and Hand. SetEditor swaps the target editor and resets
 * the checked button to Select without telling the editor.
 */
using System;
using System.Windows.Forms;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Tools;

namespace BraroBex.UI.ToolStrips
{
	public class ClassDiagramToolStrip : System.Windows.Forms.UserControl, IToolStrip
	{
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton toolStripButtonSelect;
		private System.Windows.Forms.ToolStripButton toolStripButtonHand;
		private System.Windows.Forms.ToolStripButton toolStripButtonZoomIn;
		private System.Windows.Forms.ToolStripButton toolStripButtonZoomOut;
		private System.Windows.Forms.ToolStripButton toolStripButtonClass;
		private System.Windows.Forms.ToolStripButton toolStripButtonAssociation;
		private System.Windows.Forms.ToolStripButton toolStripButtonDependency;
		private System.Windows.Forms.ToolStripButton toolStripButtonGeneralization;
		private System.Windows.Forms.ToolStripButton toolStripButtonAggregation;
		private System.Windows.Forms.ToolStripButton toolStripButtonComposition;
		private System.Windows.Forms.ToolStripButton toolStripButtonRealization;
		private System.Windows.Forms.ToolStripButton toolStripButtonNote;
		private System.Windows.Forms.ToolStripButton toolStripButtonNoteAnchor;
		private System.Windows.Forms.ToolStripButton toolStripButtonAutoResizeFrame;
		private System.Windows.Forms.ToolStripButton toolStripButtonFreeStyleText;
		private System.Windows.Forms.ToolStripButton toolStripButtonFreeStyleLine;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Receives every tool request; set by the constructor and replaced by SetEditor.
		/// </summary>
		private Editor editor;

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Builds the strip in display order, with separators between the view tools, the class and
		/// relationship tools, the note tools, and the frame and free-style buttons; each button's
		/// Text carries the key that OnReceiveShortkey maps to it.
		/// </summary>
		private void InitializeComponent()
		{
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripButtonSelect = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonHand = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonZoomIn = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonZoomOut = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonClass = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonAssociation = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonDependency = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonGeneralization = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonAggregation = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonComposition = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonRealization = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonNote = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonNoteAnchor = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonAutoResizeFrame = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonFreeStyleText = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonFreeStyleLine = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolStrip1.GripMargin = new System.Windows.Forms.Padding(0);
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripButtonSelect,
			this.toolStripButtonHand,
			this.toolStripButtonZoomIn,
			this.toolStripButtonZoomOut,
			this.toolStripSeparator1,
			this.toolStripButtonClass,
			this.toolStripButtonAssociation,
			this.toolStripButtonDependency,
			this.toolStripButtonGeneralization,
			this.toolStripButtonAggregation,
			this.toolStripButtonComposition,
			this.toolStripButtonRealization,
			this.toolStripSeparator2,
			this.toolStripButtonNote,
			this.toolStripButtonNoteAnchor,
			this.toolStripSeparator3,
			this.toolStripButtonAutoResizeFrame,
			this.toolStripButtonFreeStyleText,
			this.toolStripButtonFreeStyleLine});
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Padding = new System.Windows.Forms.Padding(0);
			this.toolStrip1.Size = new System.Drawing.Size(412, 25);
			this.toolStrip1.Text = "toolStrip1";
			this.toolStripButtonSelect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonSelect.Image = global::BraroBex.Resource1.select;
			this.toolStripButtonSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonSelect.Name = "toolStripButtonSelect";
			this.toolStripButtonSelect.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonSelect.Text = "Select(V)";
			this.toolStripButtonSelect.Click += new System.EventHandler(this.toolStripButtonSelect_Click);
			this.toolStripButtonHand.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonHand.Image = global::BraroBex.Resource1.hand;
			this.toolStripButtonHand.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonHand.Name = "toolStripButtonHand";
			this.toolStripButtonHand.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonHand.Text = "Hand(H)";
			this.toolStripButtonHand.Click += new System.EventHandler(this.toolStripButtonHand_Click);
			this.toolStripButtonZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonZoomIn.Image = global::BraroBex.Resource1.zoomIn;
			this.toolStripButtonZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonZoomIn.Name = "toolStripButtonZoomIn";
			this.toolStripButtonZoomIn.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonZoomIn.Text = "Zoom In(Z)";
			this.toolStripButtonZoomIn.Click += new System.EventHandler(this.toolStripButtonZoomIn_Click);
			this.toolStripButtonZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonZoomOut.Image = global::BraroBex.Resource1.zoomOut;
			this.toolStripButtonZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonZoomOut.Name = "toolStripButtonZoomOut";
			this.toolStripButtonZoomOut.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonZoomOut.Text = "Zoom Out(X)";
			this.toolStripButtonZoomOut.Click += new System.EventHandler(this.toolStripButtonZoomOut_Click);
			this.toolStripButtonClass.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonClass.Image = global::BraroBex.Resource1._class;
			this.toolStripButtonClass.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonClass.Name = "toolStripButtonClass";
			this.toolStripButtonClass.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonClass.Text = "Class(C)";
			this.toolStripButtonClass.Click += new System.EventHandler(this.toolStripButtonClass_Click);
			this.toolStripButtonAssociation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonAssociation.Image = global::BraroBex.Resource1.association;
			this.toolStripButtonAssociation.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonAssociation.Name = "toolStripButtonAssociation";
			this.toolStripButtonAssociation.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonAssociation.Text = "Association(A)";
			this.toolStripButtonAssociation.Click += new System.EventHandler(this.toolStripButtonAssociation_Click);
			this.toolStripButtonDependency.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonDependency.Image = global::BraroBex.Resource1.dependency;
			this.toolStripButtonDependency.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonDependency.Name = "toolStripButtonDependency";
			this.toolStripButtonDependency.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonDependency.Text = "Dependency(D)";
			this.toolStripButtonDependency.Click += new System.EventHandler(this.toolStripButtonDependency_Click);
			this.toolStripButtonGeneralization.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonGeneralization.Image = global::BraroBex.Resource1.generalization;
			this.toolStripButtonGeneralization.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonGeneralization.Name = "toolStripButtonGeneralization";
			this.toolStripButtonGeneralization.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonGeneralization.Text = "Generalization(G)";
			this.toolStripButtonGeneralization.Click += new System.EventHandler(this.toolStripButtonGeneralization_Click);
			this.toolStripButtonAggregation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonAggregation.Image = global::BraroBex.Resource1.aggregation;
			this.toolStripButtonAggregation.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonAggregation.Name = "toolStripButtonAggregation";
			this.toolStripButtonAggregation.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonAggregation.Text = "Aggregation(R)";
			this.toolStripButtonAggregation.Click += new System.EventHandler(this.toolStripButtonAggregation_Click);
			this.toolStripButtonComposition.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonComposition.Image = global::BraroBex.Resource1.composition;
			this.toolStripButtonComposition.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonComposition.Name = "toolStripButtonComposition";
			this.toolStripButtonComposition.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonComposition.Text = "Composition(O)";
			this.toolStripButtonComposition.Click += new System.EventHandler(this.toolStripButtonComposition_Click);
			this.toolStripButtonRealization.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonRealization.Image = global::BraroBex.Resource1.realization;
			this.toolStripButtonRealization.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonRealization.Name = "toolStripButtonRealization";
			this.toolStripButtonRealization.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonRealization.Text = "Realization(E)";
			this.toolStripButtonRealization.Click += new System.EventHandler(this.toolStripButtonRealization_Click);
			this.toolStripButtonNote.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonNote.Image = global::BraroBex.Resource1.note;
			this.toolStripButtonNote.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonNote.Name = "toolStripButtonNote";
			this.toolStripButtonNote.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonNote.Text = "Note(N)";
			this.toolStripButtonNote.Click += new System.EventHandler(this.toolStripButtonNote_Click);
			this.toolStripButtonNoteAnchor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonNoteAnchor.Image = global::BraroBex.Resource1.noteAnchor;
			this.toolStripButtonNoteAnchor.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonNoteAnchor.Name = "toolStripButtonNoteAnchor";
			this.toolStripButtonNoteAnchor.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonNoteAnchor.Text = "Note Anchor(B)";
			this.toolStripButtonNoteAnchor.Click += new System.EventHandler(this.toolStripButtonNoteAnchor_Click);
			this.toolStripButtonAutoResizeFrame.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonAutoResizeFrame.Image = global::BraroBex.Resource1.autoResizeFrame;
			this.toolStripButtonAutoResizeFrame.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonAutoResizeFrame.Name = "toolStripButtonAutoResizeFrame";
			this.toolStripButtonAutoResizeFrame.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonAutoResizeFrame.Text = "Auto Resize Frame(Ctrl+K)";
			this.toolStripButtonAutoResizeFrame.Click += new System.EventHandler(this.toolStripButtonAutoResizeFrame_Click);
			this.toolStripButtonFreeStyleText.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonFreeStyleText.Image = global::BraroBex.Resource1.freeStyleText;
			this.toolStripButtonFreeStyleText.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonFreeStyleText.Name = "toolStripButtonFreeStyleText";
			this.toolStripButtonFreeStyleText.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonFreeStyleText.Text = "Free Style Text(1)";
			this.toolStripButtonFreeStyleText.Click += new System.EventHandler(this.toolStripButtonFreeStyleText_Click);
			this.toolStripButtonFreeStyleLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonFreeStyleLine.Image = global::BraroBex.Resource1.freeStyleLine;
			this.toolStripButtonFreeStyleLine.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonFreeStyleLine.Name = "toolStripButtonFreeStyleLine";
			this.toolStripButtonFreeStyleLine.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonFreeStyleLine.Text = "Free Style Line(2)";
			this.toolStripButtonFreeStyleLine.Click += new System.EventHandler(this.toolStripButtonFreeStyleLine_Click);
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
			this.Controls.Add(this.toolStrip1);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "ClassDiagramToolStrip";
			this.Size = new System.Drawing.Size(412, 25);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public ClassDiagramToolStrip(Editor editor)
		{
			InitializeComponent();
			this.editor = editor;
			// Checks Select directly without calling the editor; the strip shows Select until
			// ChangeTool reports another tool.
			toolStripButtonSelect.Checked = true;
		}

		public void SetEditor(Editor editor)
		{
			// Only the buttons are reset to Select here; the new editor's own tool is not set.
			this.editor = editor;
			OnToolChange(Tool.Type.Select);
		}

		/// <summary>
		/// Checks the button of the chosen tool
		/// </summary>
		protected void OnToolChange(Tool.Type toolType)
		{
			// Clearing every tool button first leaves at most one checked; the auto resize frame
			// button is not listed because nothing here checks it.
			toolStripButtonSelect.Checked = false;
			toolStripButtonHand.Checked = false;
			toolStripButtonZoomIn.Checked = false;
			toolStripButtonZoomOut.Checked = false;
			toolStripButtonClass.Checked = false;
			toolStripButtonAssociation.Checked = false;
			toolStripButtonDependency.Checked = false;
			toolStripButtonGeneralization.Checked = false;
			toolStripButtonAggregation.Checked = false;
			toolStripButtonComposition.Checked = false;
			toolStripButtonRealization.Checked = false;
			toolStripButtonNote.Checked = false;
			toolStripButtonNoteAnchor.Checked = false;
			toolStripButtonFreeStyleText.Checked = false;
			toolStripButtonFreeStyleLine.Checked = false;

			switch ( toolType )
			{
				case Tool.Type.Select: toolStripButtonSelect.Checked = true; break;
				case Tool.Type.Hand: toolStripButtonHand.Checked = true; break;
				case Tool.Type.ZoomIn: toolStripButtonZoomIn.Checked = true; break;
				case Tool.Type.ZoomOut: toolStripButtonZoomOut.Checked = true; break;
				case Tool.Type.Class: toolStripButtonClass.Checked = true; break;
				case Tool.Type.Association: toolStripButtonAssociation.Checked = true; break;
				case Tool.Type.Dependency: toolStripButtonDependency.Checked = true; break;
				case Tool.Type.Generalization: toolStripButtonGeneralization.Checked = true; break;
				case Tool.Type.Aggregation: toolStripButtonAggregation.Checked = true; break;
				case Tool.Type.Composition: toolStripButtonComposition.Checked = true; break;
				case Tool.Type.Realization: toolStripButtonRealization.Checked = true; break;
				case Tool.Type.Note: toolStripButtonNote.Checked = true; break;
				case Tool.Type.NoteAnchor: toolStripButtonNoteAnchor.Checked = true; break;
				case Tool.Type.FreeStyleText: toolStripButtonFreeStyleText.Checked = true; break;
				case Tool.Type.FreeStyleLine: toolStripButtonFreeStyleLine.Checked = true; break;
				// A tool type with no button on this strip, such as CommunicationLifeline, falls
				// back to checking Select.
				default:
					toolStripButtonSelect.Checked = true;
					break;
			}
		}

		private void toolStripButtonSelect_Click(object sender, System.EventArgs e)
		{
			// Clicking does not check the button itself; that waits until ChangeTool is called
			// with the tool.
			this.Focus();
			editor.SetTool(Tool.Type.Select);
		}

		private void toolStripButtonHand_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.SetTool(Tool.Type.Hand);
		}

		private void toolStripButtonZoomIn_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.SetTool(Tool.Type.ZoomIn);
		}

		private void toolStripButtonZoomOut_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.SetTool(Tool.Type.ZoomOut);
		}

		private void toolStripButtonClass_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.SetTool(Tool.Type.Class);
		}

		private void toolStripButtonAssociation_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.SetTool(Tool.Type.Association);
		}

		private void toolStripButtonDependency_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.SetTool(Tool.Type.Dependency);
		}

		private void toolStripButtonGeneralization_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.SetTool(Tool.Type.Generalization);
		}

		private void toolStripButtonAggregation_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.SetTool(Tool.Type.Aggregation);
		}

		private void toolStripButtonComposition_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.SetTool(Tool.Type.Composition);
		}

		private void toolStripButtonRealization_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.SetTool(Tool.Type.Realization);
		}

		private void toolStripButtonNote_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.SetTool(Tool.Type.Note);
		}

		private void toolStripButtonNoteAnchor_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.SetTool(Tool.Type.NoteAnchor);
		}

		private void toolStripButtonAutoResizeFrame_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			// An action, not a tool: the current tool and the checked button stay as they are.
			editor.AutoResizeFrame();
		}

		private void toolStripButtonFreeStyleText_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.SetTool(Tool.Type.FreeStyleText);
		}

		private void toolStripButtonFreeStyleLine_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.SetTool(Tool.Type.FreeStyleLine);
		}

		public void OnReceiveShortkey(System.Windows.Forms.KeyEventArgs e)
		{
			// Any key with Control held is ignored, so Ctrl+K, named on the auto resize frame
			// button, is not handled here.
			if( e.Control ) return;

			// Keys without a case below do nothing.
			switch(e.KeyCode)
			{
				case System.Windows.Forms.Keys.Space:
					// The toggle reads the checked button: with Select checked it asks for Hand,
					// otherwise, Hand included, for Select; e.g. with Class checked, Space gives
					// Select, and a second Space gives Hand if ChangeTool updated the buttons in
					// between.
					if( toolStripButtonSelect.Checked )
						editor.SetTool(Tool.Type.Hand);
					else
						editor.SetTool(Tool.Type.Select);
					break;
				case System.Windows.Forms.Keys.V:
					editor.SetTool( Tool.Type.Select ); break;
				case System.Windows.Forms.Keys.H:
					editor.SetTool( Tool.Type.Hand ); break;
				case System.Windows.Forms.Keys.Z:
					editor.SetTool( Tool.Type.ZoomIn ); break;
				case System.Windows.Forms.Keys.X:
					editor.SetTool( Tool.Type.ZoomOut ); break;
				case System.Windows.Forms.Keys.C:
					editor.SetTool( Tool.Type.Class ); break;
				case System.Windows.Forms.Keys.A:
					editor.SetTool( Tool.Type.Association ); break;
				case System.Windows.Forms.Keys.D:
					editor.SetTool( Tool.Type.Dependency ); break;
				case System.Windows.Forms.Keys.G:
					editor.SetTool( Tool.Type.Generalization ); break;
				// Not every letter follows the name: Aggregation is R, Composition O and
				// Realization E.
				case System.Windows.Forms.Keys.R:
					editor.SetTool( Tool.Type.Aggregation ); break;
				case System.Windows.Forms.Keys.O:
					editor.SetTool( Tool.Type.Composition ); break;
				case System.Windows.Forms.Keys.E:
					editor.SetTool( Tool.Type.Realization ); break;
				case System.Windows.Forms.Keys.N:
					editor.SetTool( Tool.Type.Note ); break;
				case System.Windows.Forms.Keys.B:
					editor.SetTool( Tool.Type.NoteAnchor ); break;
				// D1 and D2 are the digit keys above the letters; the numeric keypad keys do not
				// match them.
				case System.Windows.Forms.Keys.D1:
					editor.SetTool( Tool.Type.FreeStyleText ); break;
				case System.Windows.Forms.Keys.D2:
					editor.SetTool( Tool.Type.FreeStyleLine ); break;
			}
		}

		/// <summary>
		/// Public IToolStrip entry that updates only the checked buttons through OnToolChange; it
		/// does not call the editor.
		/// </summary>
		public void ChangeTool(Tool.Type toolType)
		{
			OnToolChange(toolType);
		}
	}
}
