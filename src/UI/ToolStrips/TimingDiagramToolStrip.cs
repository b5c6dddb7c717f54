/*
 * Provides the tool bar for a timing diagram editor: each button click and each single-key
 * shortcut asks the current Editor to switch tool through SetTool, and the auto-resize button
 * calls AutoResizeFrame directly. The click and key handlers never change the buttons' check marks
 * themselves. The marks move only when ChangeTool or SetEditor runs OnToolChange, which leaves one
 * tool button checked. The editor field is the shared target of every request, and the Select
 * button's check mark is the state that the Space shortcut reads.
 */
using System;
using System.Windows.Forms;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Tools;

namespace BraroBex.UI.ToolStrips
{
	public class TimingDiagramToolStrip : UserControl, IToolStrip
	{
		/// <summary>
		/// Every handler and shortcut dereferences this field, so it must hold an editor before the
		/// first click or key press; SetEditor replaces it.
		/// </summary>
		private Editor editor;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton toolStripButtonSelect;
		private System.Windows.Forms.ToolStripButton toolStripButtonLifeline;
		private System.Windows.Forms.ToolStripButton toolStripButtonTimingState;
		private System.Windows.Forms.ToolStripButton toolStripButtonMessage;
		private System.Windows.Forms.ToolStripButton toolStripButtonDurationConstraint;
		private System.Windows.Forms.ToolStripButton toolStripButtonNoteAnchor;
		private System.Windows.Forms.ToolStripButton toolStripButtonNote;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton toolStripButtonHand;
		private System.Windows.Forms.ToolStripButton toolStripButtonZoomIn;
		private System.Windows.Forms.ToolStripButton toolStripButtonZoomOut;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton toolStripButtonResizeFrame;
		private System.Windows.Forms.ToolStripButton toolStripButtonFreeStyleText;
		private System.Windows.Forms.ToolStripButton toolStripButtonFreeStyleLine;

		public TimingDiagramToolStrip(Editor editor)
		{
			InitializeComponent();

			this.editor = editor;
			// Matches the Select fallback in OnToolChange, so one button shows checked before any
			// tool change arrives; the Space shortcut also reads this flag.
			this.toolStripButtonSelect.Checked = true;
		}

		public void Destroy()
		{
		}

		public void SetEditor(Editor editor)
		{
			this.editor = editor;
			// Only the check marks are reset to Select; the new editor's own tool is not set by
			// this call.
			this.OnToolChange(Tool.Type.Select);
		}

		/// <summary>
		/// Clears every tool button first and then checks one, so at most one is checked; the
		/// resize-frame button is left out because it runs an action rather than choosing a tool.
		/// </summary>
		protected void OnToolChange(Tool.Type toolType)
		{
			this.toolStripButtonSelect.Checked = false;
			this.toolStripButtonHand.Checked = false;
			this.toolStripButtonZoomIn.Checked = false;
			this.toolStripButtonZoomOut.Checked = false;
			this.toolStripButtonLifeline.Checked = false;
			this.toolStripButtonTimingState.Checked = false;
			this.toolStripButtonDurationConstraint.Checked = false;
			this.toolStripButtonMessage.Checked = false;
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
					this.toolStripButtonHand.Checked = true;
					break;

				case Tool.Type.ZoomIn:
					this.toolStripButtonZoomIn.Checked = true;
					break;

				case Tool.Type.ZoomOut:
					this.toolStripButtonZoomOut.Checked = true;
					break;

				case Tool.Type.TimingLifeline:
					this.toolStripButtonLifeline.Checked = true;
					break;

				case Tool.Type.TimingState:
					this.toolStripButtonTimingState.Checked = true;
					break;

				case Tool.Type.DurationConstraint:
					this.toolStripButtonDurationConstraint.Checked = true;
					break;

				case Tool.Type.TimingMessage:
					this.toolStripButtonMessage.Checked = true;
					break;

				case Tool.Type.Note:
					this.toolStripButtonNote.Checked = true;
					break;

				case Tool.Type.NoteAnchor:
					this.toolStripButtonNoteAnchor.Checked = true;
					break;

				case Tool.Type.FreeStyleText:
					this.toolStripButtonFreeStyleText.Checked = true;
					break;

				case Tool.Type.FreeStyleLine:
					this.toolStripButtonFreeStyleLine.Checked = true;
					break;

				// Tool types with no button here show Select as checked instead of leaving the bar
				// blank.
				default:
					this.toolStripButtonSelect.Checked = true;
					break;
			}
		}

		private void toolStripSelect_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			this.editor.SetTool(Tool.Type.Select);
		}

		private void toolStripButtonTimingLifeline_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			this.editor.SetTool(Tool.Type.TimingLifeline);
		}

		private void toolStripButtonTimingState_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			this.editor.SetTool(Tool.Type.TimingState);
		}

		private void toolStripButtonTimingMessage_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			this.editor.SetTool(Tool.Type.TimingMessage);
		}

		private void toolStripButtonUndefinedToUndefined_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			this.editor.SetTool(Tool.Type.UndefinedToUndefinedLink);
		}

		private void toolStripButtonDurationConstraint_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			this.editor.SetTool(Tool.Type.DurationConstraint);
		}

		private void toolStripButtonNoteAnchor_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			this.editor.SetTool(Tool.Type.NoteAnchor);
		}

		private void toolStripButtonNote_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			this.editor.SetTool(Tool.Type.Note);
		}

		private void toolStripButtonNotNavigableToNotNavigable_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			this.editor.SetTool(Tool.Type.NotNavigableToNotNavigableLink);
		}

		/// <summary>
		/// Any key with Ctrl held is ignored here, so combinations such as the Ctrl+K shown on the
		/// resize button never reach this switch; Shift and Alt are not checked, and unmapped keys
		/// do nothing.
		/// </summary>
		public void OnReceiveShortkey(KeyEventArgs e)
		{
			if (e.Control)
			{
				return;
			}

			switch (e.KeyCode)
			{
				case Keys.D1:
					this.editor.SetTool(Tool.Type.FreeStyleText);
					break;

				case Keys.D2:
					this.editor.SetTool(Tool.Type.FreeStyleLine);
					break;

				// Toggles on the Select button's check mark rather than asking the editor: with
				// Zoom In shown, one press gives Select, and a second press gives Hand once
				// ChangeTool has checked Select.
				case Keys.Space:
				{
					if (this.toolStripButtonSelect.Checked)
					{
						this.editor.SetTool(Tool.Type.Hand);
					}
					else
					{
						this.editor.SetTool(Tool.Type.Select);
					}
				}
					break;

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
					{
						this.editor.SetTool(Tool.Type.TimingLifeline);
					}
					break;

				case Keys.C:
					{
						this.editor.SetTool(Tool.Type.TimingState);
					}
					break;

				case Keys.R:
					{
						this.editor.SetTool(Tool.Type.DurationConstraint);
					}
					break;

				case Keys.S:
					{
						this.editor.SetTool(Tool.Type.TimingMessage);
					}
					break;

				case Keys.N:
					{
						this.editor.SetTool(Tool.Type.Note);
					}
					break;

				case Keys.B:
					{
						this.editor.SetTool(Tool.Type.NoteAnchor);
					}
					break;

				default:
					break;
			}
		}

		/// <summary>
		/// Public way to keep the check marks in step with a tool chosen elsewhere; it updates only
		/// the buttons and sends nothing to the editor.
		/// </summary>
		public void ChangeTool(Tool.Type toolType)
		{
			this.OnToolChange(toolType);
		}

		#region Win Form Designer

		protected override void Dispose(bool disposing)
		{
			// Nothing in InitializeComponent assigns components, so it can still be null at this
			// point; the null test guards that case.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The AddRange order fixes the left-to-right button order, and each button's Text is its
		/// tooltip, naming the key that OnReceiveShortkey maps to the same tool. The strip and the
		/// control share the 412×25 size, and the strip fills the control.
		/// </summary>
		private void InitializeComponent()
		{
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripButtonSelect = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonHand = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonZoomIn = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonZoomOut = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonLifeline = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonTimingState = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonDurationConstraint = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonMessage = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonNote = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonNoteAnchor = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonResizeFrame = new System.Windows.Forms.ToolStripButton();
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
			this.toolStripButtonLifeline,
			this.toolStripButtonTimingState,
			this.toolStripButtonDurationConstraint,
			this.toolStripButtonMessage,
			this.toolStripSeparator2,
			this.toolStripButtonNote,
			this.toolStripButtonNoteAnchor,
			this.toolStripSeparator3,
			this.toolStripButtonResizeFrame,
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
			this.toolStripButtonHand.Click += new System.EventHandler(this.toolStripButton3_Click);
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
			// toolStripButtonLifeline
			// 
			this.toolStripButtonLifeline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonLifeline.Image = Resource1.timingLifeline;
			this.toolStripButtonLifeline.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonLifeline.Name = "toolStripButtonLifeline";
			this.toolStripButtonLifeline.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonLifeline.Text = "Lifeline(E)";
			this.toolStripButtonLifeline.Click += new System.EventHandler(this.toolStripButtonTimingLifeline_Click);
			// 
			// toolStripButtonTimingState
			// 
			this.toolStripButtonTimingState.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonTimingState.Image = Resource1.timingState;
			this.toolStripButtonTimingState.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonTimingState.Name = "toolStripButtonTimingState";
			this.toolStripButtonTimingState.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonTimingState.Text = "State(C)";
			this.toolStripButtonTimingState.Click += new System.EventHandler(this.toolStripButtonTimingState_Click);
			// 
			// toolStripButtonDurationConstraint
			// 
			this.toolStripButtonDurationConstraint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonDurationConstraint.Image = Resource1.durationConstraint;
			this.toolStripButtonDurationConstraint.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonDurationConstraint.Name = "toolStripButtonDurationConstraint";
			this.toolStripButtonDurationConstraint.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonDurationConstraint.Text = "Duration Constraint(R)";
			this.toolStripButtonDurationConstraint.Click += new System.EventHandler(this.toolStripButtonDurationConstraint_Click);
			// 
			// toolStripButtonMessage
			// 
			this.toolStripButtonMessage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonMessage.Image = Resource1.timingMessage;
			this.toolStripButtonMessage.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonMessage.Name = "toolStripButtonMessage";
			this.toolStripButtonMessage.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonMessage.Text = "Message(S)";
			this.toolStripButtonMessage.Click += new System.EventHandler(this.toolStripButtonTimingMessage_Click);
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
			// toolStripButtonResizeFrame
			// 
			this.toolStripButtonResizeFrame.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonResizeFrame.Image = Resource1.autoResizeFrame;
			this.toolStripButtonResizeFrame.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonResizeFrame.Name = "toolStripButtonResizeFrame";
			this.toolStripButtonResizeFrame.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonResizeFrame.Text = "Auto Resize Frame(Ctrl+K)";
			this.toolStripButtonResizeFrame.Click += new System.EventHandler(this.toolStripButtonResizeFrame_Click);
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
			// TimingDiagramToolStrip
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.toolStrip1);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "TimingDiagramToolStrip";
			this.Size = new System.Drawing.Size(412, 25);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

	    /// <summary>
	    /// Wired to the Hand button's Click, giving the same request as the H key.
	    /// </summary>
	    private void toolStripButton3_Click(object sender, EventArgs e)
	    {
	        this.Focus();
	        this.editor.SetTool(Tool.Type.Hand);
	    }

	    private void toolStripButtonZoomIn_Click(object sender, EventArgs e)
	    {
	        this.Focus();
	        this.editor.SetTool(Tool.Type.ZoomIn);
	    }

	    private void toolStripButtonZoomOut_Click(object sender, EventArgs e)
	    {
	        this.Focus();
	        this.editor.SetTool(Tool.Type.ZoomOut);
	    }

	    /// <summary>
	    /// Runs an action at once instead of selecting a tool, so this button never takes a check
	    /// mark.
	    /// </summary>
	    private void toolStripButtonResizeFrame_Click(object sender, EventArgs e)
	    {
	        this.Focus();
	        this.editor.AutoResizeFrame();
	    }

	    /// <summary>
	    /// Same request as the 1 key in OnReceiveShortkey.
	    /// </summary>
	    private void toolStripButtonFreeStyleText_Click(object sender, EventArgs e)
	    {
	        this.Focus();
	        this.editor.SetTool(Tool.Type.FreeStyleText);
	    }

	    /// <summary>
	    /// Same request as the 2 key in OnReceiveShortkey.
	    /// </summary>
	    private void toolStripButtonFreeStyleLine_Click(object sender, EventArgs e)
	    {
	        this.Focus();
	        this.editor.SetTool(Tool.Type.FreeStyleLine);
	    }
	}
}
