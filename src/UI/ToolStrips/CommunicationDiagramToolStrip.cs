/*
 * Tool strip of the communication diagram editor, with the same view, note and free-style tools as
 * the class diagram strip but lifeline, link and message tools in place of the class tools. Clicks
 * and plain-key shortcuts only ask the editor for a tool, except auto resize frame, which calls
 * the editor's action directly. The checked button follows ChangeTool, and SetEditor resets it to
 * Select without changing the new editor's tool.
 */
using System;
using System.Windows.Forms;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Tools;

namespace BraroBex.UI.ToolStrips
{
	public class CommunicationDiagramToolStrip : System.Windows.Forms.UserControl, IToolStrip
	{
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton toolStripButtonSelect;
		private System.Windows.Forms.ToolStripButton toolStripButtonHand;
		private System.Windows.Forms.ToolStripButton toolStripButtonZoomIn;
		private System.Windows.Forms.ToolStripButton toolStripButtonZoomOut;
		private System.Windows.Forms.ToolStripButton toolStripButtonCommunicationLifeline;
		private System.Windows.Forms.ToolStripButton toolStripButtonLocationLink;
		private System.Windows.Forms.ToolStripButton toolStripButtonCommunicationMessage;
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
		/// Target of every tool request and of auto resize frame; replaced by SetEditor.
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
		/// Item order is display order; each Text names the shortcut handled by OnReceiveShortkey,
		/// e.g. "Link(K)".
		/// </summary>
		private void InitializeComponent()
		{
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripButtonSelect = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonHand = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonZoomIn = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonZoomOut = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonCommunicationLifeline = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonLocationLink = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonCommunicationMessage = new System.Windows.Forms.ToolStripButton();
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
			this.toolStripButtonCommunicationLifeline,
			this.toolStripButtonLocationLink,
			this.toolStripButtonCommunicationMessage,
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
			this.toolStripButtonCommunicationLifeline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonCommunicationLifeline.Image = global::BraroBex.Resource1.communicationLifeline;
			this.toolStripButtonCommunicationLifeline.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonCommunicationLifeline.Name = "toolStripButtonCommunicationLifeline";
			this.toolStripButtonCommunicationLifeline.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonCommunicationLifeline.Text = "Lifeline(L)";
			this.toolStripButtonCommunicationLifeline.Click += new System.EventHandler(this.toolStripButtonCommunicationLifeline_Click);
			this.toolStripButtonLocationLink.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonLocationLink.Image = global::BraroBex.Resource1.locationLink;
			this.toolStripButtonLocationLink.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonLocationLink.Name = "toolStripButtonLocationLink";
			this.toolStripButtonLocationLink.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonLocationLink.Text = "Link(K)";
			this.toolStripButtonLocationLink.Click += new System.EventHandler(this.toolStripButtonLocationLink_Click);
			this.toolStripButtonCommunicationMessage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonCommunicationMessage.Image = global::BraroBex.Resource1.communicationMessage;
			this.toolStripButtonCommunicationMessage.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonCommunicationMessage.Name = "toolStripButtonCommunicationMessage";
			this.toolStripButtonCommunicationMessage.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonCommunicationMessage.Text = "Message(M)";
			this.toolStripButtonCommunicationMessage.Click += new System.EventHandler(this.toolStripButtonCommunicationMessage_Click);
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
			this.Name = "CommunicationDiagramToolStrip";
			this.Size = new System.Drawing.Size(412, 25);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public CommunicationDiagramToolStrip(Editor editor)
		{
			InitializeComponent();
			this.editor = editor;
			// Select is checked directly; the editor is not called.
			toolStripButtonSelect.Checked = true;
		}

		public void SetEditor(Editor editor)
		{
			this.editor = editor;
			// Resets the buttons only, not the tool of the new editor.
			OnToolChange(Tool.Type.Select);
		}

		/// <summary>
		/// Checks the button of the chosen tool
		/// </summary>
		protected void OnToolChange(Tool.Type toolType)
		{
			// Every tool button is cleared so that at most one stays checked; auto resize frame is
			// left out because nothing here checks it.
			toolStripButtonSelect.Checked = false;
			toolStripButtonHand.Checked = false;
			toolStripButtonZoomIn.Checked = false;
			toolStripButtonZoomOut.Checked = false;
			toolStripButtonCommunicationLifeline.Checked = false;
			toolStripButtonLocationLink.Checked = false;
			toolStripButtonCommunicationMessage.Checked = false;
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
				case Tool.Type.CommunicationLifeline: toolStripButtonCommunicationLifeline.Checked = true; break;
				case Tool.Type.LocationLink: toolStripButtonLocationLink.Checked = true; break;
				case Tool.Type.CommunicationMessage: toolStripButtonCommunicationMessage.Checked = true; break;
				case Tool.Type.Note: toolStripButtonNote.Checked = true; break;
				case Tool.Type.NoteAnchor: toolStripButtonNoteAnchor.Checked = true; break;
				case Tool.Type.FreeStyleText: toolStripButtonFreeStyleText.Checked = true; break;
				case Tool.Type.FreeStyleLine: toolStripButtonFreeStyleLine.Checked = true; break;
				// Tool types without a button here, such as Class, show as Select.
				default:
					toolStripButtonSelect.Checked = true;
					break;
			}
		}

		private void toolStripButtonSelect_Click(object sender, System.EventArgs e)
		{
			// The button becomes checked only when ChangeTool later reports the tool, not on the
			// click itself.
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

		private void toolStripButtonCommunicationLifeline_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.SetTool(Tool.Type.CommunicationLifeline);
		}

		private void toolStripButtonLocationLink_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.SetTool(Tool.Type.LocationLink);
		}

		private void toolStripButtonCommunicationMessage_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.SetTool(Tool.Type.CommunicationMessage);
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
			// Runs an editor action and leaves the tool and the checked button unchanged.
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
			// Keys pressed with Control are dropped, so plain K selects the link tool while Ctrl+K
			// is not handled here.
			if( e.Control ) return;

			switch(e.KeyCode)
			{
				case System.Windows.Forms.Keys.Space:
					// Space asks for Hand when Select is checked and for Select in every other
					// case, so repeated presses alternate only if ChangeTool keeps the buttons
					// current.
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
				// L, K and M pick the lifeline, link and message tools, matching their button
				// texts.
				case System.Windows.Forms.Keys.L:
					editor.SetTool( Tool.Type.CommunicationLifeline ); break;
				case System.Windows.Forms.Keys.K:
					editor.SetTool( Tool.Type.LocationLink ); break;
				case System.Windows.Forms.Keys.M:
					editor.SetTool( Tool.Type.CommunicationMessage ); break;
				case System.Windows.Forms.Keys.N:
					editor.SetTool( Tool.Type.Note ); break;
				case System.Windows.Forms.Keys.B:
					editor.SetTool( Tool.Type.NoteAnchor ); break;
				// Only the top-row digit keys match, not the numeric keypad.
				case System.Windows.Forms.Keys.D1:
					editor.SetTool( Tool.Type.FreeStyleText ); break;
				case System.Windows.Forms.Keys.D2:
					editor.SetTool( Tool.Type.FreeStyleLine ); break;
			}
		}

		/// <summary>
		/// Updates the checked buttons without calling the editor.
		/// </summary>
		public void ChangeTool(Tool.Type toolType)
		{
			OnToolChange(toolType);
		}
	}
}
