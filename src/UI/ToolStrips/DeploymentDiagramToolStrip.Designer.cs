namespace BraroBex.UI.ToolStrips
{
    public partial class DeploymentDiagramToolStrip
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonSelect = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonHand = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonZoomIn = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonZoomOut = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonDeviceNode = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonExecutionEnvironmentNode = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonArtifact = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonComponent = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonAssociation = new System.Windows.Forms.ToolStripButton();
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
            this.toolStripButtonDeviceNode,
            this.toolStripButtonExecutionEnvironmentNode,
            this.toolStripButtonArtifact,
            this.toolStripButtonComponent,
            this.toolStripButtonAssociation,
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
            // toolStripButtonDeviceNode
            // 
            this.toolStripButtonDeviceNode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDeviceNode.Image = ((System.Drawing.Image)(Resource1.deviceNode));
            this.toolStripButtonDeviceNode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDeviceNode.Name = "toolStripButtonDeviceNode";
            this.toolStripButtonDeviceNode.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonDeviceNode.Text = "Device Node(W)";
            this.toolStripButtonDeviceNode.Click += new System.EventHandler(this.toolStripButtonDeviceNode_Click);
            // 
            // toolStripButtonExecutionEnvironmentNode
            // 
            this.toolStripButtonExecutionEnvironmentNode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonExecutionEnvironmentNode.Image = ((System.Drawing.Image)(Resource1.executionEnvironment));
            this.toolStripButtonExecutionEnvironmentNode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonExecutionEnvironmentNode.Name = "toolStripButtonExecutionEnvironmentNode";
            this.toolStripButtonExecutionEnvironmentNode.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonExecutionEnvironmentNode.Text = "Execution EnvironmentNode(E)";
            this.toolStripButtonExecutionEnvironmentNode.Click += new System.EventHandler(this.toolStripButtonExecutionEnvironmentNode_Click);
            // 
            // toolStripButtonArtifact
            // 
            this.toolStripButtonArtifact.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonArtifact.Image = ((System.Drawing.Image)(Resource1.artifact));
            this.toolStripButtonArtifact.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonArtifact.Name = "toolStripButtonArtifact";
            this.toolStripButtonArtifact.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonArtifact.Text = "Artifact(R)";
            this.toolStripButtonArtifact.Click += new System.EventHandler(this.toolStripButtonArtifact_Click);
            // 
            // toolStripButtonComponent
            // 
            this.toolStripButtonComponent.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonComponent.Image = ((System.Drawing.Image)(Resource1.component));
            this.toolStripButtonComponent.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonComponent.Name = "toolStripButtonComponent";
            this.toolStripButtonComponent.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonComponent.Text = "Component(C)";
            this.toolStripButtonComponent.Click += new System.EventHandler(this.toolStripButtonComponent_Click);
            // 
            // toolStripButtonAssociation
            // 
            this.toolStripButtonAssociation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonAssociation.Image = ((System.Drawing.Image)(Resource1.association));
            this.toolStripButtonAssociation.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAssociation.Name = "toolStripButtonAssociation";
            this.toolStripButtonAssociation.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonAssociation.Text = "Association(A)";
            this.toolStripButtonAssociation.Click += new System.EventHandler(this.toolStripButtonAssociation_Click);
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
            this.toolStripButtonAutoResizeFrame.Text = "Auto Resize Frame(Ctrl+K)";
            this.toolStripButtonAutoResizeFrame.Click += new System.EventHandler(this.toolStripButtonAutoResizeFrame_Click);
            // 
            // toolStripButtonFreeStyleText
            // 
            this.toolStripButtonFreeStyleText.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonFreeStyleText.Image = ((System.Drawing.Image)(Resource1.freeStyleText));
            this.toolStripButtonFreeStyleText.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonFreeStyleText.Name = "toolStripButtonFreeStyleText";
            this.toolStripButtonFreeStyleText.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonFreeStyleText.Text = "Free Style Text(1)";
            this.toolStripButtonFreeStyleText.Click += new System.EventHandler(this.toolStripButtonFreeStyleText_Click);
            // 
            // toolStripButtonFreeStyleLine
            // 
            this.toolStripButtonFreeStyleLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonFreeStyleLine.Image = ((System.Drawing.Image)(Resource1.freeStyleLine));
            this.toolStripButtonFreeStyleLine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonFreeStyleLine.Name = "toolStripButtonFreeStyleLine";
            this.toolStripButtonFreeStyleLine.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonFreeStyleLine.Text = "Free Style Line(2)";
            this.toolStripButtonFreeStyleLine.Click += new System.EventHandler(this.toolStripButtonFreeStyleLine_Click);
            // 
            // DeploymentDiagramToolStrip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStrip1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "DeploymentDiagramToolStrip";
            this.Size = new System.Drawing.Size(412, 25);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.ToolStripButton toolStripButtonHand;
        private System.Windows.Forms.ToolStripButton toolStripButtonExecutionEnvironmentNode;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButtonSelect;
		private System.Windows.Forms.ToolStripButton toolStripButtonComponent;
        private System.Windows.Forms.ToolStripButton toolStripButtonAssociation;
        private System.Windows.Forms.ToolStripButton toolStripButtonDependency;
        private System.Windows.Forms.ToolStripButton toolStripButtonArtifact;
        private System.Windows.Forms.ToolStripButton toolStripButtonNoteAnchor;
        private System.Windows.Forms.ToolStripButton toolStripButtonNote;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripButtonDeviceNode;
        private System.Windows.Forms.ToolStripButton toolStripButtonZoomIn;
        private System.Windows.Forms.ToolStripButton toolStripButtonZoomOut;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStripButtonAutoResizeFrame;
        private System.Windows.Forms.ToolStripButton toolStripButtonFreeStyleText;
        private System.Windows.Forms.ToolStripButton toolStripButtonFreeStyleLine;
    }
}
