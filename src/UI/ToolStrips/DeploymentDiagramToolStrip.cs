/*
 * A Windows Forms tool strip for the deployment diagram editor that lets the user pick the active
 * drawing tool by button click or key press, and shows the current tool as a single checked
 * button. Clicks and keys never set a button's checked state; they only call editor.SetTool. The
 * checked state changes only in OnToolChange, which is reached through ChangeTool or SetEditor.
 * Every handler uses the shared editor field, so it must hold an editor before any click or key
 * arrives.
 */
using System;
using System.Windows.Forms;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Tools;

namespace BraroBex.UI.ToolStrips
{
    public partial class DeploymentDiagramToolStrip : UserControl,IToolStrip
    {
       
        /// <summary>
        /// Receives every tool request from buttons and shortcut keys. It is set by the constructor
        /// and replaced by SetEditor. It is never null-checked, so a null editor makes the first
        /// click or shortcut throw NullReferenceException.
        /// </summary>
        private Editor editor;

        public DeploymentDiagramToolStrip(Editor editor)
        {
            InitializeComponent();
            this.editor = editor;
            // Sets the Select button directly, without OnToolChange or editor.SetTool, so the
            // strip assumes the editor starts on the Select tool.
            toolStripButtonSelect.Checked = true;
        }
      
        /// <summary>
        /// Required by IToolStrip; this control does no cleanup here.
        /// </summary>
        public void Destroy()
        {

        }

        public void SetEditor(Editor editor)
        {
            this.editor = editor;
            // Only updates the strip to show Select. It does not call editor.SetTool, so the new
            // editor's own active tool is left unchanged.
            OnToolChange(Tool.Type.Select);
        }
        /// <summary>
        /// Clears all fourteen tool buttons, then checks the one that matches toolType, so exactly
        /// one button is checked afterwards. Clearing first keeps a previously checked button from
        /// staying lit.
        /// </summary>
        protected void OnToolChange(Tool.Type toolType)
        {
            toolStripButtonSelect.Checked = false;
            toolStripButtonHand.Checked = false;
            toolStripButtonZoomIn.Checked = false;
            toolStripButtonZoomOut.Checked = false;
            toolStripButtonDeviceNode.Checked = false;
            toolStripButtonExecutionEnvironmentNode.Checked = false;
            toolStripButtonComponent.Checked = false;
            toolStripButtonArtifact.Checked = false;
            toolStripButtonAssociation.Checked = false;
            toolStripButtonDependency.Checked = false;
            toolStripButtonNoteAnchor.Checked = false;
            toolStripButtonNote.Checked = false;
            toolStripButtonFreeStyleText.Checked = false;
            toolStripButtonFreeStyleLine.Checked = false;

            // Each case checks one button. The Association and Dependency buttons stand for the
            // LocationAssociation and LocationDependency types.
            switch (toolType)
            {
                case global::BraroBex.BraroBex.Tools.Tool.Type.Select:
                    toolStripButtonSelect.Checked = true;
                    break;
                case global::BraroBex.BraroBex.Tools.Tool.Type.Hand:
                    toolStripButtonHand.Checked = true;
                    break;
                case global::BraroBex.BraroBex.Tools.Tool.Type.ZoomIn:
                    toolStripButtonZoomIn.Checked = true;
                    break;
                case global::BraroBex.BraroBex.Tools.Tool.Type.ZoomOut:
                    toolStripButtonZoomOut.Checked = true;
                    break;
                case Tool.Type.Note:
                    toolStripButtonNote.Checked = true;
                    break;
                case Tool.Type.NoteAnchor:
                    toolStripButtonNoteAnchor.Checked = true;
                    break;
                case Tool.Type.DeviceNode:
                    toolStripButtonDeviceNode.Checked = true;
                    break;
                case Tool.Type.ExecutionEnvironmentNode:
                    toolStripButtonExecutionEnvironmentNode.Checked = true;
                    break;
                case Tool.Type.Artifact:
                    toolStripButtonArtifact.Checked = true;
                    break;
                case Tool.Type.Component:
                    toolStripButtonComponent.Checked = true;
                    break;
                case Tool.Type.LocationAssociation:
                    toolStripButtonAssociation.Checked = true;
                    break;
                case Tool.Type.LocationDependency:
                    toolStripButtonDependency.Checked = true;
                    break;
                case Tool.Type.FreeStyleText:
                    toolStripButtonFreeStyleText.Checked = true;
                    break;
                case Tool.Type.FreeStyleLine:
                    toolStripButtonFreeStyleLine.Checked = true;
                    break;
                // A tool type with no button of its own falls back to showing Select, so the strip
                // never ends with no button checked.
                default:
                    toolStripButtonSelect.Checked = true;
                    break;

            }
        }
        /// <summary>
        /// Each click handler has the same shape: it moves keyboard focus to this control, then
        /// asks the editor to switch tools. The button's check mark is left to OnToolChange.
        /// </summary>
        private void toolStripSelect_Click(object sender, EventArgs e)
        {
            this.Focus();
            editor.SetTool(global::BraroBex.BraroBex.Tools.Tool.Type.Select);
        }

    

        private void toolStripButtonExecutionEnvironmentNode_Click(object sender, EventArgs e)
        {
            this.Focus();
            editor.SetTool(global::BraroBex.BraroBex.Tools.Tool.Type.ExecutionEnvironmentNode);
        }

        private void toolStripButtonComponent_Click(object sender, EventArgs e)
        {
            this.Focus();
            editor.SetTool(global::BraroBex.BraroBex.Tools.Tool.Type.Component);
        }

      

        private void toolStripButtonAssociation_Click(object sender, EventArgs e)
        {
            this.Focus();
            editor.SetTool(global::BraroBex.BraroBex.Tools.Tool.Type.LocationAssociation);
        }

        private void toolStripButtonDependency_Click(object sender, EventArgs e)
        {
            this.Focus();
            editor.SetTool(global::BraroBex.BraroBex.Tools.Tool.Type.LocationDependency);
        }

        private void toolStripButtonArtifact_Click(object sender, EventArgs e)
        {
            this.Focus();
            editor.SetTool(global::BraroBex.BraroBex.Tools.Tool.Type.Artifact);
        }

        private void toolStripButtonNoteAnchor_Click(object sender, EventArgs e)
        {
            this.Focus();
            editor.SetTool(global::BraroBex.BraroBex.Tools.Tool.Type.NoteAnchor);
        }

        private void toolStripButtonNote_Click(object sender, EventArgs e)
        {
            this.Focus();
            editor.SetTool(global::BraroBex.BraroBex.Tools.Tool.Type.Note);
        }

        private void toolStripButtonDeviceNode_Click(object sender, EventArgs e)
        {
            this.Focus();
            editor.SetTool(global::BraroBex.BraroBex.Tools.Tool.Type.DeviceNode);
        }

        /// <summary>
        /// Ignores every key pressed with Control held. Otherwise it maps single keys to tools
        /// through editor.SetTool. Keys that are not listed do nothing.
        /// </summary>
        public void OnReceiveShortkey(KeyEventArgs e)
        {
            if (e.Control)
            {

            }
            else
            {
                switch (e.KeyCode)
                {
                    // Space toggles between tools by reading the Select button's checked state,
                    // not the editor. If Select is active, it switches to Hand. If any other tool
                    // is active, Hand included, it switches back to Select. For example, with Note
                    // active, Space gives Select, and a second Space gives Hand. This depends on
                    // ChangeTool having kept the buttons in step with the editor.
                    case System.Windows.Forms.Keys.Space:
                        if (toolStripButtonSelect.Checked)
                        {
                            editor.SetTool(global::BraroBex.BraroBex.Tools.Tool.Type.Hand);
                        }
                        else
                        {
                            editor.SetTool(global::BraroBex.BraroBex.Tools.Tool.Type.Select);
                        }
                        break;
                    case System.Windows.Forms.Keys.V:
                        editor.SetTool(global::BraroBex.BraroBex.Tools.Tool.Type.Select);
                        break;
                    case System.Windows.Forms.Keys.H:
                        editor.SetTool(global::BraroBex.BraroBex.Tools.Tool.Type.Hand);
                        break;
                    case System.Windows.Forms.Keys.Z:
                        editor.SetTool(global::BraroBex.BraroBex.Tools.Tool.Type.ZoomIn);
                        break;
                    case System.Windows.Forms.Keys.X:
                        editor.SetTool(global::BraroBex.BraroBex.Tools.Tool.Type.ZoomOut);
                        break;
                    case System.Windows.Forms.Keys.W:
                        editor.SetTool(global::BraroBex.BraroBex.Tools.Tool.Type.DeviceNode);
                        break;
                    case System.Windows.Forms.Keys.E:
                        editor.SetTool(global::BraroBex.BraroBex.Tools.Tool.Type.ExecutionEnvironmentNode);
                        break;
                    case System.Windows.Forms.Keys.R:
                        editor.SetTool(global::BraroBex.BraroBex.Tools.Tool.Type.Artifact);
                        break;
                    case System.Windows.Forms.Keys.C:
                        editor.SetTool(global::BraroBex.BraroBex.Tools.Tool.Type.Component);
                        break;
                    case System.Windows.Forms.Keys.D:
                        editor.SetTool(global::BraroBex.BraroBex.Tools.Tool.Type.LocationDependency);
                        break;
                    case System.Windows.Forms.Keys.A:
                        editor.SetTool(global::BraroBex.BraroBex.Tools.Tool.Type.LocationAssociation);
                        break;
                    case System.Windows.Forms.Keys.N:
                        editor.SetTool(global::BraroBex.BraroBex.Tools.Tool.Type.Note);
                        break;
                    case System.Windows.Forms.Keys.B:
                        editor.SetTool(global::BraroBex.BraroBex.Tools.Tool.Type.NoteAnchor);
                        break;
                    // F, G, S, T, U and Y are matched but change nothing, just like unlisted keys.
                    case System.Windows.Forms.Keys.F:
                        break;
                    case System.Windows.Forms.Keys.G:
                        break;
                    case System.Windows.Forms.Keys.S:
                        break;
                    case System.Windows.Forms.Keys.T:
                        break;
                    case System.Windows.Forms.Keys.U:
                        break;
                    case System.Windows.Forms.Keys.Y:
                        break;
                    // Keys.D1 and Keys.D2 are the top-row digit keys 1 and 2. They select the
                    // free-style text and free-style line tools.
                    case System.Windows.Forms.Keys.D1:
                        editor.SetTool(global::BraroBex.BraroBex.Tools.Tool.Type.FreeStyleText);
                        break;
                    case System.Windows.Forms.Keys.D2:
                        editor.SetTool(global::BraroBex.BraroBex.Tools.Tool.Type.FreeStyleLine);
                        break;
                }
            }
        }
        /// <summary>
        /// Public entry for refreshing the checked buttons to match toolType. It does not call the
        /// editor, so it changes only the display, never the active tool.
        /// </summary>
        public void ChangeTool(Tool.Type toolType)
        {
      
            OnToolChange(toolType);
        }

        /// <summary>
        /// Same focus-then-SetTool pattern as the other tool buttons, here for the Hand tool.
        /// </summary>
        private void toolStripButtonHand_Click(object sender, EventArgs e)
        {
            this.Focus();
            editor.SetTool(global::BraroBex.BraroBex.Tools.Tool.Type.Hand);
        }

        /// <summary>
        /// Requests the ZoomIn tool. The checked button updates only when OnToolChange runs.
        /// </summary>
        private void toolStripButtonZoomIn_Click(object sender, EventArgs e)
        {
            this.Focus();
            editor.SetTool(global::BraroBex.BraroBex.Tools.Tool.Type.ZoomIn);
        }

        /// <summary>
        /// Requests the ZoomOut tool, following the same pattern as ZoomIn.
        /// </summary>
        private void toolStripButtonZoomOut_Click(object sender, EventArgs e)
        {
            this.Focus();
            editor.SetTool(global::BraroBex.BraroBex.Tools.Tool.Type.ZoomOut);
        }

        /// <summary>
        /// This button runs a one-off editor action instead of choosing a tool. It does not call
        /// SetTool, so no tool button's checked state changes.
        /// </summary>
        private void toolStripButtonAutoResizeFrame_Click(object sender, EventArgs e)
        {
            this.Focus();
            editor.AutoResizeFrame();
        }

        /// <summary>
        /// Requests the FreeStyleText tool, which is the same tool the D1 shortcut selects.
        /// </summary>
        private void toolStripButtonFreeStyleText_Click(object sender, EventArgs e)
        {
            this.Focus();
            editor.SetTool(global::BraroBex.BraroBex.Tools.Tool.Type.FreeStyleText);
        }

        /// <summary>
        /// Requests the FreeStyleLine tool, which is the same tool the D2 shortcut selects.
        /// </summary>
        private void toolStripButtonFreeStyleLine_Click(object sender, EventArgs e)
        {
            this.Focus();
            editor.SetTool(global::BraroBex.BraroBex.Tools.Tool.Type.FreeStyleLine);
        }
    }
}
