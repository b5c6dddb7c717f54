/*
 * A toolbar for an object-diagram editor that turns button clicks and plain key shortcuts into
 * tool changes on the held Editor. Every click handler and shortcut forwards a Tool.Type to
 * editor.SetTool or runs editor.AutoResizeFrame, but none of them sets a check mark itself. Check
 * marks change only through ChangeTool or SetEditor, which both go through OnToolChange, so the
 * highlighted button shows whatever tool type is passed back in. All handlers share the editor
 * field, which must be non-null before any click or key arrives.
 */
using System;
using System.Windows.Forms;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Tools;

namespace BraroBex.UI.ToolStrips
{
	public class ObjectDiagramToolStrip : System.Windows.Forms.UserControl, IToolStrip
	{
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton toolStripButtonZoomOut;
		private System.Windows.Forms.ToolStripButton toolStripButtonObject;
		private System.Windows.Forms.ToolStripButton toolStripButtonNavigableToNavigable;
		private System.Windows.Forms.ToolStripButton toolStripButtonUndefinedToNavigable;
		private System.Windows.Forms.ToolStripButton toolStripButtonUndefinedToUndefined;
		private System.Windows.Forms.ToolStripButton toolStripButtonNotNavigableToNavigable;
		private System.Windows.Forms.ToolStripButton toolStripButtonNoteAnchor;
		private System.Windows.Forms.ToolStripButton toolStripButtonNote;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton toolStripButtonNotNavigableToNotNavigable;
		private System.Windows.Forms.ToolStripButton toolStripButtonSelect;
		private System.Windows.Forms.ToolStripButton toolStripButtonHand;
		private System.Windows.Forms.ToolStripButton toolStripButtonZoomIn;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton toolStripButtonAutoResizeFrame;

		#region コンポーネント デザイナで生成されたコード 
		private System.Windows.Forms.ToolStripButton toolStripButtonFreeStyleText;
		private System.Windows.Forms.ToolStripButton toolStripButtonFreeStyleLine;

		/// <summary>
		/// Disposes the component container only on explicit disposal (disposing true), then lets
		/// the base control release its own resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region コンポーネント デザイナで生成されたコード 		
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
            this.toolStripButtonObject = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonNavigableToNavigable = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonUndefinedToNavigable = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonNotNavigableToNavigable = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonUndefinedToUndefined = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonNotNavigableToNotNavigable = new System.Windows.Forms.ToolStripButton();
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
            this.toolStripButtonObject,
            this.toolStripButtonNavigableToNavigable,
            this.toolStripButtonUndefinedToNavigable,
            this.toolStripButtonNotNavigableToNavigable,
            this.toolStripButtonUndefinedToUndefined,
            this.toolStripButtonNotNavigableToNotNavigable,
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
            this.toolStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStrip1_ItemClicked);
            // 
            // toolStripButtonSelect
            // 
            this.toolStripButtonSelect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSelect.Image = global::BraroBex.Resource1.select;
            this.toolStripButtonSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSelect.Name = "toolStripButtonSelect";
            this.toolStripButtonSelect.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonSelect.Text = "Select(V)";
            this.toolStripButtonSelect.Click += new System.EventHandler(this.toolStripButtonSelect_Click);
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
            this.toolStripButtonZoomOut.Click += new System.EventHandler(this.toolStripZoomOut_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonObject
            // 
            this.toolStripButtonObject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonObject.Image = global::BraroBex.Resource1._object;
            this.toolStripButtonObject.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonObject.Name = "toolStripButtonObject";
            this.toolStripButtonObject.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonObject.Text = "Object(E)";
            this.toolStripButtonObject.Click += new System.EventHandler(this.toolStripButtonObject_Click);
            // 
            // toolStripButtonNavigableToNavigable
            // 
            this.toolStripButtonNavigableToNavigable.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonNavigableToNavigable.Image = global::BraroBex.Resource1.navigableToNavigable;
            this.toolStripButtonNavigableToNavigable.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonNavigableToNavigable.Name = "toolStripButtonNavigableToNavigable";
            this.toolStripButtonNavigableToNavigable.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonNavigableToNavigable.Text = "Navigable To Navigable(W)";
            this.toolStripButtonNavigableToNavigable.Click += new System.EventHandler(this.toolStripButtonNavigableToNavigable_Click);
            // 
            // toolStripButtonUndefinedToNavigable
            // 
            this.toolStripButtonUndefinedToNavigable.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonUndefinedToNavigable.Image = global::BraroBex.Resource1.transition;
            this.toolStripButtonUndefinedToNavigable.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonUndefinedToNavigable.Name = "toolStripButtonUndefinedToNavigable";
            this.toolStripButtonUndefinedToNavigable.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonUndefinedToNavigable.Text = "Undefined to Navigable(S)";
            this.toolStripButtonUndefinedToNavigable.Click += new System.EventHandler(this.toolStripButtonUndefinedToNavigable_Click);
            // 
            // toolStripButtonNotNavigableToNavigable
            // 
            this.toolStripButtonNotNavigableToNavigable.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonNotNavigableToNavigable.Image = global::BraroBex.Resource1.NotNavigableToNavigable;
            this.toolStripButtonNotNavigableToNavigable.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonNotNavigableToNavigable.Name = "toolStripButtonNotNavigableToNavigable";
            this.toolStripButtonNotNavigableToNavigable.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonNotNavigableToNavigable.Text = "Not Navigable To Navigable(R)";
            this.toolStripButtonNotNavigableToNavigable.Click += new System.EventHandler(this.toolStripButtonNotNavigableToNavigable_Click);
            // 
            // toolStripButtonUndefinedToUndefined
            // 
            this.toolStripButtonUndefinedToUndefined.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonUndefinedToUndefined.Image = global::BraroBex.Resource1.association;
            this.toolStripButtonUndefinedToUndefined.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonUndefinedToUndefined.Name = "toolStripButtonUndefinedToUndefined";
            this.toolStripButtonUndefinedToUndefined.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonUndefinedToUndefined.Text = "Undefined To Undefined(A)";
            this.toolStripButtonUndefinedToUndefined.Click += new System.EventHandler(this.toolStripButtonUndefinedToUndefined_Click);
            // 
            // toolStripButtonNotNavigableToNotNavigable
            // 
            this.toolStripButtonNotNavigableToNotNavigable.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonNotNavigableToNotNavigable.Image = global::BraroBex.Resource1.notNavigableToNotNavigable;
            this.toolStripButtonNotNavigableToNotNavigable.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonNotNavigableToNotNavigable.Name = "toolStripButtonNotNavigableToNotNavigable";
            this.toolStripButtonNotNavigableToNotNavigable.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonNotNavigableToNotNavigable.Text = "Not Navigable To Not Navigable(D)";
            this.toolStripButtonNotNavigableToNotNavigable.Click += new System.EventHandler(this.toolStripButtonNotNavigableToNotNavigable_Click);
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
            // ObjectDiagramToolStrip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStrip1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ObjectDiagramToolStrip";
            this.Size = new System.Drawing.Size(412, 25);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion

		#endregion
		/// <summary>
		/// Target of every tool command from buttons and shortcuts; replaced by SetEditor, and any
		/// handler throws NullReferenceException while it is null.
		/// </summary>
		private Editor editor;
		private System.ComponentModel.IContainer components;
		public ObjectDiagramToolStrip(Editor editor)
		{

			// この呼び出しはデザイナで必要です。
			InitializeComponent();
			
			this.editor = editor;

			// The first state is set directly rather than through OnToolChange, so the other
			// buttons rely on starting unchecked.
			toolStripButtonSelect.Checked = true;
		}
		
		/// <summary>
		/// Does nothing; this toolbar keeps no state to tear down beyond what Dispose releases.
		/// </summary>
		public void Destroy() {}

		/// <summary>
		/// Rebinds the toolbar to another editor and resets the check marks to Select, but does not
		/// call SetTool, so the new editor's own tool is left as it was.
		/// </summary>
		public void SetEditor(Editor editor)
		{
			this.editor = editor;
			OnToolChange(Tool.Type.Select);
		}

		/// <summary>
		/// 選択中のツールに合わせてボタンのチェック状態を更新する
		/// </summary>
		/// <param name="toolType">選択中のツール</param>
		protected void OnToolChange(Tool.Type toolType)
		{
			// Clears every tool button first so that at most one stays checked after the switch;
			// AutoResizeFrame is a one-shot command and is never checked.
			toolStripButtonSelect.Checked			= false;
			toolStripButtonHand.Checked				= false;
			toolStripButtonZoomIn.Checked		= false;
			toolStripButtonZoomOut.Checked		= false;
			toolStripButtonObject.Checked						= false;
			toolStripButtonNavigableToNavigable.Checked			= false;
			toolStripButtonNotNavigableToNavigable.Checked		= false;
			toolStripButtonUndefinedToNavigable.Checked			= false;
			toolStripButtonUndefinedToUndefined.Checked			= false;
			toolStripButtonNotNavigableToNotNavigable.Checked	= false;
			toolStripButtonNoteAnchor.Checked					= false;
			toolStripButtonNote.Checked							= false;
			toolStripButtonFreeStyleText.Checked				= false;
			toolStripButtonFreeStyleLine.Checked				= false;
		
			switch ( toolType )
			{
				case Tool.Type.Select:						toolStripButtonSelect.Checked						= true;	break;
				case Tool.Type.Hand:					toolStripButtonHand.Checked						= true;	break;
				case Tool.Type.ZoomIn:					toolStripButtonZoomIn.Checked					= true;	break;
				case Tool.Type.ZoomOut:					toolStripButtonZoomOut.Checked					= true;	break;

				case Tool.Type.Object:			toolStripButtonObject.Checked		= true;	break;
				case Tool.Type.NavigableToNavigableLink:	toolStripButtonNavigableToNavigable.Checked			= true;	break;
				case Tool.Type.UndefinedToNavigableLink:	toolStripButtonUndefinedToNavigable.Checked			= true;	break;
				case Tool.Type.NotNavigableToNavigableLink:	toolStripButtonNotNavigableToNavigable.Checked		= true;	break;
				case Tool.Type.UndefinedToUndefinedLink:	toolStripButtonUndefinedToUndefined.Checked			= true;	break;
				case Tool.Type.NotNavigableToNotNavigableLink:	toolStripButtonNotNavigableToNotNavigable.Checked	= true;	break;
				case Tool.Type.NoteAnchor:					toolStripButtonNoteAnchor.Checked					= true; break;
				case Tool.Type.Note:						toolStripButtonNote.Checked							= true; break;


				case Tool.Type.FreeStyleText:		toolStripButtonFreeStyleText.Checked		= true;	break;
				case Tool.Type.FreeStyleLine:		toolStripButtonFreeStyleLine.Checked		= true;	break;

				// Any tool type with no button here falls back to showing Select, so exactly one
				// button is checked after every call.
				default: 
					toolStripButtonSelect.Checked = true;
					break;
			}
		}

		private void toolStripZoomOut_Click(object sender, System.EventArgs e)
		{
			// Each click handler moves focus to this control, then forwards the tool type to the
			// editor; the check mark is left for ChangeTool to update.
			this.Focus();
			editor.SetTool(Tool.Type.ZoomOut);
		}

		private void toolStripButtonObject_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.SetTool( Tool.Type.Object);
		}

		private void toolStripButtonNavigableToNavigable_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.SetTool( Tool.Type.NavigableToNavigableLink);
		}

		private void toolStripButtonUndefinedToNavigable_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.SetTool(Tool.Type.UndefinedToNavigableLink);
		}

		private void toolStripButtonUndefinedToUndefined_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.SetTool(Tool.Type.UndefinedToUndefinedLink);
		}

		private void toolStripButtonNotNavigableToNavigable_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.SetTool( Tool.Type.NotNavigableToNavigableLink);
		}

		private void toolStripButtonNoteAnchor_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.SetTool( Tool.Type.NoteAnchor);
		}

		private void toolStripButtonNote_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.SetTool( Tool.Type.Note);
		}

		private void toolStripButtonNotNavigableToNotNavigable_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.SetTool( Tool.Type.NotNavigableToNotNavigableLink);
		}

		/// <summary>
		/// Maps single keys to tools, using the letters shown in the button tooltips. Any key with
		/// Ctrl held returns at once, so the Ctrl+K shown for AutoResizeFrame is not handled here;
		/// Shift and Alt are not checked, so Shift+V still selects. Unlisted keys do nothing.
		/// </summary>
		public void OnReceiveShortkey(System.Windows.Forms.KeyEventArgs e)
		{
			if( e.Control ) return;

			switch(e.KeyCode)
			{
				case System.Windows.Forms.Keys.D1:
					editor.SetTool( Tool.Type.FreeStyleText ); break;
				case System.Windows.Forms.Keys.D2:
					editor.SetTool( Tool.Type.FreeStyleLine ); break;
				case System.Windows.Forms.Keys.Space:

					// Space toggles by reading the Select button's check mark, not the editor, so
					// it is only right while the marks are in sync. With Select checked it goes to
					// Hand; with Hand, Zoom, Object or any other tool checked it goes back to
					// Select.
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

				case System.Windows.Forms.Keys.E:
					editor.SetTool( Tool.Type.Object ); break;
				case System.Windows.Forms.Keys.W:
					editor.SetTool( Tool.Type.NavigableToNavigableLink ); break;
				case System.Windows.Forms.Keys.S:
					editor.SetTool( Tool.Type.UndefinedToNavigableLink ); break;
				case System.Windows.Forms.Keys.A:
					editor.SetTool( Tool.Type.UndefinedToUndefinedLink ); break;
				case System.Windows.Forms.Keys.R:
					editor.SetTool( Tool.Type.NotNavigableToNavigableLink ); break;
				case System.Windows.Forms.Keys.D:
					editor.SetTool( Tool.Type.NotNavigableToNotNavigableLink ); break;
				case System.Windows.Forms.Keys.N:
					editor.SetTool( Tool.Type.Note ); break;
				case System.Windows.Forms.Keys.B:
					editor.SetTool( Tool.Type.NoteAnchor ); break;
			}
		}

		/// <summary>
		/// Public entry that only refreshes the check marks; it never calls editor.SetTool, so an
		/// editor can call it after its tool changes without the call coming back to the editor.
		/// </summary>
		public void ChangeTool(Tool.Type toolType)
		{
			OnToolChange(toolType);
		}

		/// <summary>
		/// Left empty; each button's own Click handler does the work.
		/// </summary>
		private void toolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
		}

		private void toolStripButtonHand_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.SetTool( Tool.Type.Hand);
	
		}

		private void toolStripButtonZoomIn_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.SetTool(Tool.Type.ZoomIn);
	
		}

		private void toolStripButtonSelect_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.SetTool( Tool.Type.Select);
		}

		/// <summary>
		/// Runs a command on the editor instead of selecting a tool, so no button becomes checked
		/// and the current tool stays.
		/// </summary>
		private void toolStripButtonAutoResizeFrame_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.AutoResizeFrame();
		}

		/// <summary>
		/// The two free-style tools are also reachable through the digit keys 1 and 2 in
		/// OnReceiveShortkey.
		/// </summary>
		private void toolStripButtonFreeStyleText_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.SetTool( Tool.Type.FreeStyleText );
		}

		private void toolStripButtonFreeStyleLine_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			editor.SetTool( Tool.Type.FreeStyleLine );
		
		}

	}
}
