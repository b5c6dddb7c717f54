/*
 * Runs the main window of a diagram editor. It lays out menus, toolbars, a package tree, a
 * side-form area and a diagram area, then passes most work to manager objects created in
 * MainForm_Load. Tree commands turn the node hit by the last mouse-down into a tab-separated path
 * and hand that path to ModelManager, which adds, renames, moves and removes model objects. Edit
 * commands go to the current diagram editor when the focused control is named "dummyControl";
 * otherwise they edit TextBox or RichTextBox text directly. A timer recomputes every enabled
 * state, the title and the status bar on each tick. Preferences are read from the application-data
 * folder on load and written back when the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;

using BraroBex.BraroBex;
using BraroBex.BraroBex.ModelElements;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;
using BraroBex.UI;
using BraroBex.UI.Forms;
using BraroBex.UI.TreeView;
using BraroBex.UI.Popups;
using BraroBex.BraroBex.Commands;


namespace BraroBex
{
    public class MainForm : Form
    {
        /// <summary>
        /// Bit tested in DragEventArgs.KeyState. WinForms sets 8 there while Ctrl is held during a
        /// drag, and mainTreeView_DragEnter uses it to choose between a copy effect and a move
        /// effect.
        /// </summary>
        private const byte CtrlMask = 8;
        /// <summary>
        /// Owns the components built with this container: the tree image list, the three context
        /// menus and timer1. Dispose releases all of them together through this one object.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip mainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertToolStripMenuItem;
        private System.Windows.Forms.ToolStrip mainToolStrip;
        private System.Windows.Forms.SplitContainer verticalSplitContainer;
        private System.Windows.Forms.TreeView applicationTreeView;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutBraroBexToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem undoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem redoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip mainContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem addDiagramToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addModelElementToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem actorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem packageToolStripMenuItem;
        private System.Windows.Forms.ImageList treeViewImageList;
        private System.Windows.Forms.ContextMenuStrip modelElementContextMenuStrip;
        private System.Windows.Forms.ContextMenuStrip diagramContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDiagramRename;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDiagramProperties;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDiagramDelete;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemModelElementRename;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemModelElementDelete;
        private System.Windows.Forms.ToolStripMenuItem renameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem exportMultiDiagramsAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportDiagramAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem printMultiDiagramsAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printDiagramToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.ToolStripMenuItem pageSetupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printPreviewToolStripMenuItem;
        private System.Windows.Forms.PageSetupDialog pageSetupDialog;
        private System.Windows.Forms.PrintDialog printDialog;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.ToolStripContainer toolStripContainer2;
        private System.Windows.Forms.ToolStripContainer toolStripCreateDiagram;
        private System.Windows.Forms.ToolStripContainer toolStripContainer4;
        private System.Windows.Forms.ToolStripButton newToolStripButton;
        private System.Windows.Forms.ToolStripButton openToolStripButton;
        private System.Windows.Forms.ToolStripButton saveToolStripButton;
        private System.Windows.Forms.ToolStripButton printToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripButton cutToolStripButton;
        private System.Windows.Forms.ToolStripButton copyToolStripButton;
        private System.Windows.Forms.ToolStripButton pasteToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton helpToolStripButton;
        private System.Windows.Forms.Panel diagramPanel;
        private System.Windows.Forms.SplitContainer horizontalSplitContainer;
        private System.Windows.Forms.TabControl overviewTabControl;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.SaveFileDialog diagramExportFileDialog;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem copyToClipboardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pNGToolStripMenuItem;
        private System.Windows.Forms.TreeView mainTreeView;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton undoToolStripButton;
        private System.Windows.Forms.ToolStripButton redoToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripMenuItem unselectToolStripMenuItem;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBoxZoomRatio;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripMenuItem structureDiagramToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem testToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem compositeStructureDiagramToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem componentDiagramToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem deploymentDiagramToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem objectDiagramToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem packageDiagramToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem behaviorDiagramToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem activityDiagramToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem interactionDiagramToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem useCaseDiagramToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem stateMachineDiagramToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem sequenceDiagramToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem communicationDiagramToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem interactionOverviewDiagramToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem timingDiagramToolStripMenuItem1;
        private System.Windows.Forms.ToolStrip toolStripDiagram;
        private System.Windows.Forms.ToolStripButton toolStripButtonComponentDiagram;
        private System.Windows.Forms.ToolStripButton toolStripButtonDeploymentDiagram;
        private System.Windows.Forms.ToolStripButton toolStripButtonObjectDiagram;
        private System.Windows.Forms.ToolStripButton toolStripButtonPackageDiagram;
        private System.Windows.Forms.ToolStripButton toolStripButtonActivityDiagram;
        private System.Windows.Forms.ToolStripButton toolStripButtonUseCaseDiagram;
        private System.Windows.Forms.ToolStripButton toolStripButtonStateMachineDiagram;
        private System.Windows.Forms.ToolStripButton toolStripButtonSequenceDiagram;
        private System.Windows.Forms.ToolStripButton toolStripButtonCommunicationDiagram;
        private System.Windows.Forms.ToolStripButton toolStripButtonInteractionOverviewDiagram;
        private System.Windows.Forms.ToolStripButton toolStripButtonTimingDiagram;
        private System.Windows.Forms.ToolStripButton toolStripButtonCompositeStructureDiagram;
        private System.Windows.Forms.ToolStripButton toolStripButtonClass;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem structureDiagramToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem classDiagramToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem compositeStructureDiagramToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem componentDiagramToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deploymentDiagramToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem objectDiagramToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem packageDiagramToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem behaviorDiagramToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem activityDiagramToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem interactionDiagramToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem sequenceDiagramToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem communicationDiagramToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem interactionOverviewDiagramToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem timingDiagramToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem useCaseDiagramToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stateMachineDiagramToolStripMenuItem;
        private System.Windows.Forms.ToolStripContainer toolStripContainer3;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem autoAdjustFrameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alignLifelineToolStripMenuItem;
        private System.Windows.Forms.ToolStripContainer toolStripContainer5;
        private System.Windows.Forms.ToolStripMenuItem classToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        /// <summary>
        /// Application model created in MainForm_Load and shared with every manager. Handlers that
        /// use it must not run before Load has finished.
        /// </summary>
        private BraroBexApplication braroBex;
        /// <summary>
        /// Carries out tree-driven model edits (add, rename, move, remove) from the tab-separated
        /// paths that GetPathFromNode builds.
        /// </summary>
        private ModelManager modelManager;
        /// <summary>
        /// Wraps mainTreeView. At load its root is the current package, and the add handlers ask it
        /// to select each newly created node.
        /// </summary>
        private TreeViewManager treeViewManager;
        /// <summary>
        /// Node under the pointer at the last mouse-down in mainTreeView, or null if empty space
        /// was hit. Every path-based tree command reads its target from here, not from the
        /// TreeView's own SelectedNode.
        /// </summary>
        private TreeNode selectedNode;
        private TreeViewModel treeViewModel;
        /// <summary>
        /// Created lazily by CreateDiagramIfNeed, or anew by page setup. Print, preview and
        /// multi-print then reuse it, so page settings chosen once carry over between them.
        /// </summary>
        private DiagramPrintDocument diagramPrintDocument;
        private FormManager formManager;
        /// <summary>
        /// Receives every other manager. The form reaches the current editor through it and asks it
        /// for full refreshes.
        /// </summary>
        private EventManager eventManager;
        private PanelManager panelManager;
        private PopupManager popupManager;
        private UserControl toolStrip;
        /// <summary>
        /// Set by LoadPreference and reused by SavePreference, so preferences are written back to
        /// the same file they were read from.
        /// </summary>
        private string preferencePath;
        /// <summary>
        /// Out-flag of CloseExistingFile. Each call resets it to false and sets it to true only
        /// when the user cancels or a requested save leaves the data dirty. Callers read it right
        /// after the call.
        /// </summary>
        private bool closeCancelled;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the managed pass releases the component container. base.Dispose then disposes
            // the form and its child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree inside nested ToolStripContainers. The outermost holds one with
        /// the status strip at the bottom. That one holds one with the menu on top, which holds the
        /// main toolbar, which holds the diagram-type toolbar above verticalSplitContainer. Its
        /// left pane stacks the Packages tab (mainTreeView) over horizontalSplitContainer.Panel2.
        /// Toolbar buttons reuse the menu Click handlers. The image keys "packageOpen" and
        /// "packageClose" registered here are the ones the expand and collapse handlers switch
        /// between. timer1 gets no Interval, so the WinForms default of 100 ms applies.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.mainMenuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.exportMultiDiagramsAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportDiagramAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.pageSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printPreviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printMultiDiagramsAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printDiagramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.undoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.redoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pNGToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unselectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.alignLifelineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.autoAdjustFrameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.structureDiagramToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.classDiagramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.componentDiagramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.compositeStructureDiagramToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.deploymentDiagramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.objectDiagramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.packageDiagramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.behaviorDiagramToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.activityDiagramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.interactionDiagramToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.communicationDiagramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.interactionOverviewDiagramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sequenceDiagramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timingDiagramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.useCaseDiagramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stateMachineDiagramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutBraroBexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainToolStrip = new System.Windows.Forms.ToolStrip();
            this.newToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.openToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.printToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.cutToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.copyToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.pasteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.undoToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.redoToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripComboBoxZoomRatio = new System.Windows.Forms.ToolStripComboBox();
            this.helpToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.verticalSplitContainer = new System.Windows.Forms.SplitContainer();
            this.horizontalSplitContainer = new System.Windows.Forms.SplitContainer();
            this.overviewTabControl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.mainTreeView = new System.Windows.Forms.TreeView();
            this.treeViewImageList = new System.Windows.Forms.ImageList(this.components);
            this.applicationTreeView = new System.Windows.Forms.TreeView();
            this.diagramPanel = new System.Windows.Forms.Panel();
            this.mainContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.renameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addDiagramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.structureDiagramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.testToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.componentDiagramToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.compositeStructureDiagramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deploymentDiagramToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.objectDiagramToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.packageDiagramToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.behaviorDiagramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.activityDiagramToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.interactionDiagramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sequenceDiagramToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.communicationDiagramToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.interactionOverviewDiagramToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.timingDiagramToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.useCaseDiagramToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.stateMachineDiagramToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.addModelElementToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.actorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.classToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.packageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modelElementContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemModelElementRename = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemModelElementDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.diagramContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemDiagramRename = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDiagramDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDiagramProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.pageSetupDialog = new System.Windows.Forms.PageSetupDialog();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.printPreviewDialog = new System.Windows.Forms.PrintPreviewDialog();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.toolStripDiagram = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonClass = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonComponentDiagram = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonCompositeStructureDiagram = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDeploymentDiagram = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonObjectDiagram = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPackageDiagram = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonActivityDiagram = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonUseCaseDiagram = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonStateMachineDiagram = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonCommunicationDiagram = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonInteractionOverviewDiagram = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSequenceDiagram = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonTimingDiagram = new System.Windows.Forms.ToolStripButton();
            this.toolStripContainer2 = new System.Windows.Forms.ToolStripContainer();
            this.toolStripCreateDiagram = new System.Windows.Forms.ToolStripContainer();
            this.toolStripContainer4 = new System.Windows.Forms.ToolStripContainer();
            this.diagramExportFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolStripContainer3 = new System.Windows.Forms.ToolStripContainer();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripContainer5 = new System.Windows.Forms.ToolStripContainer();
            this.mainMenuStrip.SuspendLayout();
            this.mainToolStrip.SuspendLayout();
            this.verticalSplitContainer.Panel1.SuspendLayout();
            this.verticalSplitContainer.Panel2.SuspendLayout();
            this.verticalSplitContainer.SuspendLayout();
            this.horizontalSplitContainer.Panel1.SuspendLayout();
            this.horizontalSplitContainer.SuspendLayout();
            this.overviewTabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.mainContextMenuStrip.SuspendLayout();
            this.modelElementContextMenuStrip.SuspendLayout();
            this.diagramContextMenuStrip.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.toolStripDiagram.SuspendLayout();
            this.toolStripContainer2.SuspendLayout();
            this.toolStripCreateDiagram.ContentPanel.SuspendLayout();
            this.toolStripCreateDiagram.TopToolStripPanel.SuspendLayout();
            this.toolStripCreateDiagram.SuspendLayout();
            this.toolStripContainer4.ContentPanel.SuspendLayout();
            this.toolStripContainer4.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer4.SuspendLayout();
            this.toolStripContainer3.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer3.ContentPanel.SuspendLayout();
            this.toolStripContainer3.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.toolStripContainer5.ContentPanel.SuspendLayout();
            this.toolStripContainer5.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenuStrip
            // 
            this.mainMenuStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.mainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.insertToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.mainMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.mainMenuStrip.Name = "mainMenuStrip";
            this.mainMenuStrip.Size = new System.Drawing.Size(679, 24);
            this.mainMenuStrip.TabIndex = 0;
            this.mainMenuStrip.Text = "mainMenuStrip";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.toolStripSeparator1,
            this.closeToolStripMenuItem,
            this.toolStripSeparator2,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.toolStripSeparator3,
            this.exportMultiDiagramsAsToolStripMenuItem,
            this.exportDiagramAsToolStripMenuItem,
            this.toolStripSeparator4,
            this.pageSetupToolStripMenuItem,
            this.printPreviewToolStripMenuItem,
            this.printMultiDiagramsAsToolStripMenuItem,
            this.printDiagramToolStripMenuItem,
            this.toolStripSeparator5,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.newToolStripMenuItem.Text = "New ...";
            this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.openToolStripMenuItem.Text = "Open ...";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(206, 6);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.closeToolStripMenuItem.Text = "Close";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(206, 6);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control)));
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.saveToolStripMenuItem.Text = "Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.saveAsToolStripMenuItem.Text = "Save As ...";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(206, 6);
            // 
            // exportMultiDiagramsAsToolStripMenuItem
            // 
            this.exportMultiDiagramsAsToolStripMenuItem.Name = "exportMultiDiagramsAsToolStripMenuItem";
            this.exportMultiDiagramsAsToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.exportMultiDiagramsAsToolStripMenuItem.Text = "Export Multi-Diagrams As ...";
            this.exportMultiDiagramsAsToolStripMenuItem.Click += new System.EventHandler(this.exportMultiDiagramsAsToolStripMenuItem_Click);
            // 
            // exportDiagramAsToolStripMenuItem
            // 
            this.exportDiagramAsToolStripMenuItem.Name = "exportDiagramAsToolStripMenuItem";
            this.exportDiagramAsToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.exportDiagramAsToolStripMenuItem.Text = "Export Diagram As ...";
            this.exportDiagramAsToolStripMenuItem.Click += new System.EventHandler(this.exportDiagramAsToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(206, 6);
            // 
            // pageSetupToolStripMenuItem
            // 
            this.pageSetupToolStripMenuItem.Name = "pageSetupToolStripMenuItem";
            this.pageSetupToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.pageSetupToolStripMenuItem.Text = "Page Setup ...";
            this.pageSetupToolStripMenuItem.Click += new System.EventHandler(this.pageSetupToolStripMenuItem_Click);
            // 
            // printPreviewToolStripMenuItem
            // 
            this.printPreviewToolStripMenuItem.Name = "printPreviewToolStripMenuItem";
            this.printPreviewToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.printPreviewToolStripMenuItem.Text = "Print Preview ...";
            this.printPreviewToolStripMenuItem.Click += new System.EventHandler(this.printPreviewToolStripMenuItem_Click);
            // 
            // printMultiDiagramsAsToolStripMenuItem
            // 
            this.printMultiDiagramsAsToolStripMenuItem.Name = "printMultiDiagramsAsToolStripMenuItem";
            this.printMultiDiagramsAsToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.printMultiDiagramsAsToolStripMenuItem.Text = "Print Multi-Diagrams ...";
            this.printMultiDiagramsAsToolStripMenuItem.Click += new System.EventHandler(this.printMultiDiagramsAsToolStripMenuItem_Click);
            // 
            // printDiagramToolStripMenuItem
            // 
            this.printDiagramToolStripMenuItem.Name = "printDiagramToolStripMenuItem";
            this.printDiagramToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.printDiagramToolStripMenuItem.Text = "Print Diagram ...";
            this.printDiagramToolStripMenuItem.Click += new System.EventHandler(this.printDiagramToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(206, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.undoToolStripMenuItem,
            this.redoToolStripMenuItem,
            this.toolStripSeparator7,
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.copyToClipboardToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.deleteToolStripMenuItem1,
            this.selectAllToolStripMenuItem,
            this.unselectToolStripMenuItem,
            this.toolStripSeparator11,
            this.alignLifelineToolStripMenuItem,
            this.autoAdjustFrameToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.editToolStripMenuItem.Text = "Edit";
            // 
            // undoToolStripMenuItem
            // 
            this.undoToolStripMenuItem.Name = "undoToolStripMenuItem";
            this.undoToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Z | System.Windows.Forms.Keys.Control)));
            this.undoToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.undoToolStripMenuItem.Text = "Undo";
            this.undoToolStripMenuItem.Click += new System.EventHandler(this.undoToolStripMenuItem_Click);
            // 
            // redoToolStripMenuItem
            // 
            this.redoToolStripMenuItem.Name = "redoToolStripMenuItem";
            this.redoToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Y | System.Windows.Forms.Keys.Control)));
            this.redoToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.redoToolStripMenuItem.Text = "Redo";
            this.redoToolStripMenuItem.Click += new System.EventHandler(this.redoToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(199, 6);
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Control)));
            this.cutToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.cutToolStripMenuItem.Text = "Cut";
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control)));
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.copyToolStripMenuItem.Text = "Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // copyToClipboardToolStripMenuItem
            // 
            this.copyToClipboardToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pNGToolStripMenuItem});
            this.copyToClipboardToolStripMenuItem.Name = "copyToClipboardToolStripMenuItem";
            this.copyToClipboardToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.copyToClipboardToolStripMenuItem.Text = "Copy To Clipboard";
            // 
            // pNGToolStripMenuItem
            // 
            this.pNGToolStripMenuItem.Name = "pNGToolStripMenuItem";
            this.pNGToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Shift)
                        | System.Windows.Forms.Keys.Control)));
            this.pNGToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.pNGToolStripMenuItem.Text = "Bitmap";
            this.pNGToolStripMenuItem.Click += new System.EventHandler(this.bitmapToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control)));
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.pasteToolStripMenuItem.Text = "Paste";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem1
            // 
            this.deleteToolStripMenuItem1.Name = "deleteToolStripMenuItem1";
            this.deleteToolStripMenuItem1.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.deleteToolStripMenuItem1.Size = new System.Drawing.Size(202, 22);
            this.deleteToolStripMenuItem1.Text = "Delete";
            this.deleteToolStripMenuItem1.Click += new System.EventHandler(this.deleteToolStripMenuItem1_Click);
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Control)));
            this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.selectAllToolStripMenuItem.Text = "Select All";
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
            // 
            // unselectToolStripMenuItem
            // 
            this.unselectToolStripMenuItem.Name = "unselectToolStripMenuItem";
            this.unselectToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.U | System.Windows.Forms.Keys.Control)));
            this.unselectToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.unselectToolStripMenuItem.Text = "Unselect All";
            this.unselectToolStripMenuItem.Click += new System.EventHandler(this.unselectToolStripMenuItem_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(199, 6);
            // 
            // alignLifelineToolStripMenuItem
            // 
            this.alignLifelineToolStripMenuItem.Name = "alignLifelineToolStripMenuItem";
            this.alignLifelineToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.L | System.Windows.Forms.Keys.Control)));
            this.alignLifelineToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.alignLifelineToolStripMenuItem.Text = "Align Lifeline";
            this.alignLifelineToolStripMenuItem.Click += new System.EventHandler(this.alignLifelineToolStripMenuItem_Click);
            // 
            // autoAdjustFrameToolStripMenuItem
            // 
            this.autoAdjustFrameToolStripMenuItem.Name = "autoAdjustFrameToolStripMenuItem";
            this.autoAdjustFrameToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.K | System.Windows.Forms.Keys.Control)));
            this.autoAdjustFrameToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.autoAdjustFrameToolStripMenuItem.Text = "Auto Resize Frame";
            this.autoAdjustFrameToolStripMenuItem.Click += new System.EventHandler(this.autoAdjustFrameToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.refreshToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
            this.viewToolStripMenuItem.Text = "View";
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.refreshToolStripMenuItem.Text = "Refresh";
            this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
            // 
            // insertToolStripMenuItem
            // 
            this.insertToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.structureDiagramToolStripMenuItem1,
            this.behaviorDiagramToolStripMenuItem1});
            this.insertToolStripMenuItem.Name = "insertToolStripMenuItem";
            this.insertToolStripMenuItem.Size = new System.Drawing.Size(38, 20);
            this.insertToolStripMenuItem.Text = "Add";
            // 
            // structureDiagramToolStripMenuItem1
            // 
            this.structureDiagramToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.classDiagramToolStripMenuItem,
            this.componentDiagramToolStripMenuItem,
            this.compositeStructureDiagramToolStripMenuItem1,
            this.deploymentDiagramToolStripMenuItem,
            this.objectDiagramToolStripMenuItem,
            this.packageDiagramToolStripMenuItem});
            this.structureDiagramToolStripMenuItem1.Name = "structureDiagramToolStripMenuItem1";
            this.structureDiagramToolStripMenuItem1.Size = new System.Drawing.Size(161, 22);
            this.structureDiagramToolStripMenuItem1.Text = "Structure Diagram";
            // 
            // classDiagramToolStripMenuItem
            // 
            this.classDiagramToolStripMenuItem.Name = "classDiagramToolStripMenuItem";
            this.classDiagramToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
            this.classDiagramToolStripMenuItem.Text = "Class Diagram";
            this.classDiagramToolStripMenuItem.Click += new System.EventHandler(this.classDiagramToolStripMenuItem_Click);
            // 
            // componentDiagramToolStripMenuItem
            // 
            this.componentDiagramToolStripMenuItem.Name = "componentDiagramToolStripMenuItem";
            this.componentDiagramToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
            this.componentDiagramToolStripMenuItem.Text = "Component Diagram";
            this.componentDiagramToolStripMenuItem.Click += new System.EventHandler(this.componentDiagramToolStripMenuItem1_Click);
            // 
            // compositeStructureDiagramToolStripMenuItem1
            // 
            this.compositeStructureDiagramToolStripMenuItem1.Name = "compositeStructureDiagramToolStripMenuItem1";
            this.compositeStructureDiagramToolStripMenuItem1.Size = new System.Drawing.Size(214, 22);
            this.compositeStructureDiagramToolStripMenuItem1.Text = "Composite Structure Diagram";
            this.compositeStructureDiagramToolStripMenuItem1.Click += new System.EventHandler(this.compositeStructureDiagramToolStripMenuItem_Click);
            // 
            // deploymentDiagramToolStripMenuItem
            // 
            this.deploymentDiagramToolStripMenuItem.Name = "deploymentDiagramToolStripMenuItem";
            this.deploymentDiagramToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
            this.deploymentDiagramToolStripMenuItem.Text = "Deployment Diagram";
            this.deploymentDiagramToolStripMenuItem.Click += new System.EventHandler(this.deploymentDiagramToolStripMenuItem1_Click);
            // 
            // objectDiagramToolStripMenuItem
            // 
            this.objectDiagramToolStripMenuItem.Name = "objectDiagramToolStripMenuItem";
            this.objectDiagramToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
            this.objectDiagramToolStripMenuItem.Text = "Object Diagram";
            this.objectDiagramToolStripMenuItem.Click += new System.EventHandler(this.objectDiagramToolStripMenuItem1_Click);
            // 
            // packageDiagramToolStripMenuItem
            // 
            this.packageDiagramToolStripMenuItem.Name = "packageDiagramToolStripMenuItem";
            this.packageDiagramToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
            this.packageDiagramToolStripMenuItem.Text = "Package Diagram";
            this.packageDiagramToolStripMenuItem.Click += new System.EventHandler(this.packageDiagramToolStripMenuItem1_Click);
            // 
            // behaviorDiagramToolStripMenuItem1
            // 
            this.behaviorDiagramToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.activityDiagramToolStripMenuItem,
            this.interactionDiagramToolStripMenuItem1,
            this.useCaseDiagramToolStripMenuItem,
            this.stateMachineDiagramToolStripMenuItem});
            this.behaviorDiagramToolStripMenuItem1.Name = "behaviorDiagramToolStripMenuItem1";
            this.behaviorDiagramToolStripMenuItem1.Size = new System.Drawing.Size(161, 22);
            this.behaviorDiagramToolStripMenuItem1.Text = "Behavior Diagram";
            // 
            // activityDiagramToolStripMenuItem
            // 
            this.activityDiagramToolStripMenuItem.Name = "activityDiagramToolStripMenuItem";
            this.activityDiagramToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.activityDiagramToolStripMenuItem.Text = "Activity Diagram";
            this.activityDiagramToolStripMenuItem.Click += new System.EventHandler(this.activityDiagramToolStripMenuItem1_Click);
            // 
            // interactionDiagramToolStripMenuItem1
            // 
            this.interactionDiagramToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.communicationDiagramToolStripMenuItem,
            this.interactionOverviewDiagramToolStripMenuItem,
            this.sequenceDiagramToolStripMenuItem,
            this.timingDiagramToolStripMenuItem});
            this.interactionDiagramToolStripMenuItem1.Name = "interactionDiagramToolStripMenuItem1";
            this.interactionDiagramToolStripMenuItem1.Size = new System.Drawing.Size(184, 22);
            this.interactionDiagramToolStripMenuItem1.Text = "Interaction Diagram";
            // 
            // communicationDiagramToolStripMenuItem
            // 
            this.communicationDiagramToolStripMenuItem.Name = "communicationDiagramToolStripMenuItem";
            this.communicationDiagramToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.communicationDiagramToolStripMenuItem.Text = "Communication Diagram";
            this.communicationDiagramToolStripMenuItem.Click += new System.EventHandler(this.communicationDiagramToolStripMenuItem1_Click);
            // 
            // interactionOverviewDiagramToolStripMenuItem
            // 
            this.interactionOverviewDiagramToolStripMenuItem.Name = "interactionOverviewDiagramToolStripMenuItem";
            this.interactionOverviewDiagramToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.interactionOverviewDiagramToolStripMenuItem.Text = "Interaction Overview Diagram";
            this.interactionOverviewDiagramToolStripMenuItem.Click += new System.EventHandler(this.interactionOverviewDiagramToolStripMenuItem1_Click);
            // 
            // sequenceDiagramToolStripMenuItem
            // 
            this.sequenceDiagramToolStripMenuItem.Name = "sequenceDiagramToolStripMenuItem";
            this.sequenceDiagramToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.sequenceDiagramToolStripMenuItem.Text = "Sequence Diagram";
            this.sequenceDiagramToolStripMenuItem.Click += new System.EventHandler(this.sequenceDiagramToolStripMenuItem1_Click);
            // 
            // timingDiagramToolStripMenuItem
            // 
            this.timingDiagramToolStripMenuItem.Name = "timingDiagramToolStripMenuItem";
            this.timingDiagramToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.timingDiagramToolStripMenuItem.Text = "Timing Diagram";
            this.timingDiagramToolStripMenuItem.Click += new System.EventHandler(this.timingDiagramToolStripMenuItem1_Click);
            // 
            // useCaseDiagramToolStripMenuItem
            // 
            this.useCaseDiagramToolStripMenuItem.Name = "useCaseDiagramToolStripMenuItem";
            this.useCaseDiagramToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.useCaseDiagramToolStripMenuItem.Text = "Use Case Diagram";
            this.useCaseDiagramToolStripMenuItem.Click += new System.EventHandler(this.useCaseDiagramToolStripMenuItem1_Click);
            // 
            // stateMachineDiagramToolStripMenuItem
            // 
            this.stateMachineDiagramToolStripMenuItem.Name = "stateMachineDiagramToolStripMenuItem";
            this.stateMachineDiagramToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.stateMachineDiagramToolStripMenuItem.Text = "State Machine Diagram";
            this.stateMachineDiagramToolStripMenuItem.Click += new System.EventHandler(this.stateMachineDiagramToolStripMenuItem1_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionsToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.toolsToolStripMenuItem.Text = "Tools";
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.optionsToolStripMenuItem.Text = "System Properties";
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.aboutBraroBexToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItem1.Text = "Register";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // aboutBraroBexToolStripMenuItem
            // 
            this.aboutBraroBexToolStripMenuItem.Name = "aboutBraroBexToolStripMenuItem";
            this.aboutBraroBexToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.aboutBraroBexToolStripMenuItem.Text = "About BraroBex";
            this.aboutBraroBexToolStripMenuItem.Click += new System.EventHandler(this.aboutBraroBexToolStripMenuItem_Click);
            // 
            // mainToolStrip
            // 
            this.mainToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.mainToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripButton,
            this.openToolStripButton,
            this.saveToolStripButton,
            this.printToolStripButton,
            this.toolStripSeparator,
            this.cutToolStripButton,
            this.copyToolStripButton,
            this.pasteToolStripButton,
            this.toolStripSeparator6,
            this.undoToolStripButton,
            this.redoToolStripButton,
            this.toolStripSeparator8,
            this.toolStripLabel1,
            this.toolStripComboBoxZoomRatio,
            this.helpToolStripButton});
            this.mainToolStrip.Location = new System.Drawing.Point(3, 0);
            this.mainToolStrip.Name = "mainToolStrip";
            this.mainToolStrip.Size = new System.Drawing.Size(370, 25);
            this.mainToolStrip.TabIndex = 1;
            this.mainToolStrip.Text = "mainToolStrip";
            // 
            // newToolStripButton
            // 
            this.newToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.newToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("newToolStripButton.Image")));
            this.newToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.newToolStripButton.Name = "newToolStripButton";
            this.newToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.newToolStripButton.Text = "&New";
            this.newToolStripButton.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // openToolStripButton
            // 
            this.openToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.openToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("openToolStripButton.Image")));
            this.openToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.openToolStripButton.Name = "openToolStripButton";
            this.openToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.openToolStripButton.Text = "&Open";
            this.openToolStripButton.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // saveToolStripButton
            // 
            this.saveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.saveToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("saveToolStripButton.Image")));
            this.saveToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveToolStripButton.Name = "saveToolStripButton";
            this.saveToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.saveToolStripButton.Text = "&Save";
            this.saveToolStripButton.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // printToolStripButton
            // 
            this.printToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.printToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("printToolStripButton.Image")));
            this.printToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.printToolStripButton.Name = "printToolStripButton";
            this.printToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.printToolStripButton.Text = "&Print";
            this.printToolStripButton.Click += new System.EventHandler(this.printDiagramToolStripMenuItem_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(6, 25);
            // 
            // cutToolStripButton
            // 
            this.cutToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cutToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("cutToolStripButton.Image")));
            this.cutToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cutToolStripButton.Name = "cutToolStripButton";
            this.cutToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.cutToolStripButton.Text = "C&ut";
            this.cutToolStripButton.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // copyToolStripButton
            // 
            this.copyToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.copyToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("copyToolStripButton.Image")));
            this.copyToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.copyToolStripButton.Name = "copyToolStripButton";
            this.copyToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.copyToolStripButton.Text = "&Copy";
            this.copyToolStripButton.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // pasteToolStripButton
            // 
            this.pasteToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.pasteToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("pasteToolStripButton.Image")));
            this.pasteToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.pasteToolStripButton.Name = "pasteToolStripButton";
            this.pasteToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.pasteToolStripButton.Text = "&Paste";
            this.pasteToolStripButton.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // undoToolStripButton
            // 
            this.undoToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.undoToolStripButton.Image = global::BraroBex.Resource1.undo;
            this.undoToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.undoToolStripButton.Name = "undoToolStripButton";
            this.undoToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.undoToolStripButton.Text = "Undo";
            this.undoToolStripButton.Click += new System.EventHandler(this.undoToolStripMenuItem_Click);
            // 
            // redoToolStripButton
            // 
            this.redoToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.redoToolStripButton.Image = global::BraroBex.Resource1.redo;
            this.redoToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.redoToolStripButton.Name = "redoToolStripButton";
            this.redoToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.redoToolStripButton.Text = "Redo";
            this.redoToolStripButton.Click += new System.EventHandler(this.redoToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(37, 22);
            this.toolStripLabel1.Text = "Zoom:";
            this.toolStripLabel1.ToolTipText = "Zoom";
            // 
            // toolStripComboBoxZoomRatio
            // 
            this.toolStripComboBoxZoomRatio.DropDownWidth = 100;
            this.toolStripComboBoxZoomRatio.Items.AddRange(new object[] {
            "10%",
            "25%",
            "50%",
            "75%",
            "100%",
            "125%",
            "150%",
            "200%",
            "400%",
            "800%"});
            this.toolStripComboBoxZoomRatio.Name = "toolStripComboBoxZoomRatio";
            this.toolStripComboBoxZoomRatio.Size = new System.Drawing.Size(80, 25);
            this.toolStripComboBoxZoomRatio.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBoxZoomRatio_SelectedIndexChanged);
            this.toolStripComboBoxZoomRatio.KeyUp += new System.Windows.Forms.KeyEventHandler(this.toolStripComboBoxZoomRatio_KeyUp);
            this.toolStripComboBoxZoomRatio.OwnerChanged += new System.EventHandler(this.toolStripComboBoxZoomRatio_OwnerChanged);
            this.toolStripComboBoxZoomRatio.DropDownClosed += new System.EventHandler(this.toolStripComboBoxZoomRatio_DropDownClosed);
            this.toolStripComboBoxZoomRatio.Click += new System.EventHandler(this.toolStripComboBox1_Click);
            // 
            // helpToolStripButton
            // 
            this.helpToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.helpToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("helpToolStripButton.Image")));
            this.helpToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.helpToolStripButton.Name = "helpToolStripButton";
            this.helpToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.helpToolStripButton.Text = "He&lp";
            this.helpToolStripButton.Click += new System.EventHandler(this.aboutBraroBexToolStripMenuItem_Click);
            // 
            // verticalSplitContainer
            // 
            this.verticalSplitContainer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.verticalSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.verticalSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.verticalSplitContainer.Name = "verticalSplitContainer";
            // 
            // verticalSplitContainer.Panel1
            // 
            this.verticalSplitContainer.Panel1.Controls.Add(this.horizontalSplitContainer);
            this.verticalSplitContainer.Panel1.Controls.Add(this.applicationTreeView);
            // 
            // verticalSplitContainer.Panel2
            // 
            this.verticalSplitContainer.Panel2.Controls.Add(this.diagramPanel);
            this.verticalSplitContainer.Size = new System.Drawing.Size(679, 364);
            this.verticalSplitContainer.SplitterDistance = 214;
            this.verticalSplitContainer.SplitterWidth = 3;
            this.verticalSplitContainer.TabIndex = 2;
            this.verticalSplitContainer.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.verticalSplitContainer_SplitterMoved);
            // 
            // horizontalSplitContainer
            // 
            this.horizontalSplitContainer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.horizontalSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.horizontalSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.horizontalSplitContainer.Name = "horizontalSplitContainer";
            this.horizontalSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // horizontalSplitContainer.Panel1
            // 
            this.horizontalSplitContainer.Panel1.Controls.Add(this.overviewTabControl);
            // 
            // horizontalSplitContainer.Panel2
            // 
            this.horizontalSplitContainer.Panel2.AutoScroll = true;
            this.horizontalSplitContainer.Size = new System.Drawing.Size(214, 364);
            this.horizontalSplitContainer.SplitterDistance = 120;
            this.horizontalSplitContainer.SplitterWidth = 3;
            this.horizontalSplitContainer.TabIndex = 1;
            this.horizontalSplitContainer.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.horizontalSplitContainer_SplitterMoved);
            // 
            // overviewTabControl
            // 
            this.overviewTabControl.Controls.Add(this.tabPage1);
            this.overviewTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.overviewTabControl.Location = new System.Drawing.Point(0, 0);
            this.overviewTabControl.Name = "overviewTabControl";
            this.overviewTabControl.SelectedIndex = 0;
            this.overviewTabControl.Size = new System.Drawing.Size(210, 116);
            this.overviewTabControl.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.mainTreeView);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(202, 90);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Packages";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // mainTreeView
            // 
            this.mainTreeView.AllowDrop = true;
            this.mainTreeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mainTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTreeView.ImageIndex = 0;
            this.mainTreeView.ImageList = this.treeViewImageList;
            this.mainTreeView.LabelEdit = true;
            this.mainTreeView.Location = new System.Drawing.Point(3, 3);
            this.mainTreeView.Name = "mainTreeView";
            this.mainTreeView.PathSeparator = "\\t";
            this.mainTreeView.SelectedImageIndex = 0;
            this.mainTreeView.Size = new System.Drawing.Size(196, 84);
            this.mainTreeView.TabIndex = 1;
            this.mainTreeView.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.mainTreeView_AfterCollapse);
            this.mainTreeView.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.mainTreeView_AfterLabelEdit);
            this.mainTreeView.DragDrop += new System.Windows.Forms.DragEventHandler(this.mainTreeView_DragDrop);
            this.mainTreeView.Leave += new System.EventHandler(this.mainTreeView_Leave);
            this.mainTreeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mainTreeView_MouseDown);
            this.mainTreeView.DragEnter += new System.Windows.Forms.DragEventHandler(this.mainTreeView_DragEnter);
            this.mainTreeView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mainTreeView_KeyDown);
            this.mainTreeView.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.mainTreeView_AfterExpand);
            this.mainTreeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.mainTreeView_ItemDrag);
            // 
            // treeViewImageList
            // 
            this.treeViewImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("treeViewImageList.ImageStream")));
            this.treeViewImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.treeViewImageList.Images.SetKeyName(0, "transparency.png");
            this.treeViewImageList.Images.SetKeyName(1, "packageClose");
            this.treeViewImageList.Images.SetKeyName(2, "packageOpen");
            this.treeViewImageList.Images.SetKeyName(3, "actor");
            this.treeViewImageList.Images.SetKeyName(4, "useCase");
            this.treeViewImageList.Images.SetKeyName(5, "classDiagram");
            this.treeViewImageList.Images.SetKeyName(6, "compositeStructureDiagram");
            this.treeViewImageList.Images.SetKeyName(7, "componentDiagram");
            this.treeViewImageList.Images.SetKeyName(8, "objectDiagram");
            this.treeViewImageList.Images.SetKeyName(9, "packageDiagram");
            this.treeViewImageList.Images.SetKeyName(10, "deploymentDiagram");
            this.treeViewImageList.Images.SetKeyName(11, "useCaseDiagram");
            this.treeViewImageList.Images.SetKeyName(12, "communicationDiagram");
            this.treeViewImageList.Images.SetKeyName(13, "activityDiagram");
            this.treeViewImageList.Images.SetKeyName(14, "sequenceDiagram");
            this.treeViewImageList.Images.SetKeyName(15, "timingDiagram");
            this.treeViewImageList.Images.SetKeyName(16, "interactionOverviewDiagram");
            this.treeViewImageList.Images.SetKeyName(17, "stateMachineDiagram");
            this.treeViewImageList.Images.SetKeyName(18, "class");
            // 
            // applicationTreeView
            // 
            this.applicationTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.applicationTreeView.Location = new System.Drawing.Point(0, 0);
            this.applicationTreeView.Name = "applicationTreeView";
            this.applicationTreeView.Size = new System.Drawing.Size(214, 364);
            this.applicationTreeView.TabIndex = 0;
            // 
            // diagramPanel
            // 
            this.diagramPanel.Location = new System.Drawing.Point(73, 109);
            this.diagramPanel.Margin = new System.Windows.Forms.Padding(0);
            this.diagramPanel.Name = "diagramPanel";
            this.diagramPanel.Size = new System.Drawing.Size(93, 68);
            this.diagramPanel.TabIndex = 2;
            // 
            // mainContextMenuStrip
            // 
            this.mainContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.renameToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.addDiagramToolStripMenuItem,
            this.addModelElementToolStripMenuItem});
            this.mainContextMenuStrip.Name = "mainContextMenuStrip";
            this.mainContextMenuStrip.Size = new System.Drawing.Size(166, 92);
            // 
            // renameToolStripMenuItem
            // 
            this.renameToolStripMenuItem.Name = "renameToolStripMenuItem";
            this.renameToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.renameToolStripMenuItem.Text = "Rename";
            this.renameToolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItemModelElementRename_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItemModelElementDelete_Click);
            // 
            // addDiagramToolStripMenuItem
            // 
            this.addDiagramToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.structureDiagramToolStripMenuItem,
            this.behaviorDiagramToolStripMenuItem});
            this.addDiagramToolStripMenuItem.Name = "addDiagramToolStripMenuItem";
            this.addDiagramToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.addDiagramToolStripMenuItem.Text = "Add Diagram";
            // 
            // structureDiagramToolStripMenuItem
            // 
            this.structureDiagramToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.testToolStripMenuItem,
            this.componentDiagramToolStripMenuItem1,
            this.compositeStructureDiagramToolStripMenuItem,
            this.deploymentDiagramToolStripMenuItem1,
            this.objectDiagramToolStripMenuItem1,
            this.packageDiagramToolStripMenuItem1});
            this.structureDiagramToolStripMenuItem.Name = "structureDiagramToolStripMenuItem";
            this.structureDiagramToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.structureDiagramToolStripMenuItem.Text = "Structure Diagram";
            this.structureDiagramToolStripMenuItem.Click += new System.EventHandler(this.structureDiagramToolStripMenuItem_Click);
            // 
            // testToolStripMenuItem
            // 
            this.testToolStripMenuItem.Name = "testToolStripMenuItem";
            this.testToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
            this.testToolStripMenuItem.Text = "Class Diagram";
            this.testToolStripMenuItem.Click += new System.EventHandler(this.classDiagramToolStripMenuItem_Click);
            // 
            // componentDiagramToolStripMenuItem1
            // 
            this.componentDiagramToolStripMenuItem1.Name = "componentDiagramToolStripMenuItem1";
            this.componentDiagramToolStripMenuItem1.Size = new System.Drawing.Size(214, 22);
            this.componentDiagramToolStripMenuItem1.Text = "Component Diagram";
            this.componentDiagramToolStripMenuItem1.Click += new System.EventHandler(this.componentDiagramToolStripMenuItem1_Click);
            // 
            // compositeStructureDiagramToolStripMenuItem
            // 
            this.compositeStructureDiagramToolStripMenuItem.Name = "compositeStructureDiagramToolStripMenuItem";
            this.compositeStructureDiagramToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
            this.compositeStructureDiagramToolStripMenuItem.Text = "Composite Structure Diagram";
            this.compositeStructureDiagramToolStripMenuItem.Click += new System.EventHandler(this.compositeStructureDiagramToolStripMenuItem_Click);
            // 
            // deploymentDiagramToolStripMenuItem1
            // 
            this.deploymentDiagramToolStripMenuItem1.Name = "deploymentDiagramToolStripMenuItem1";
            this.deploymentDiagramToolStripMenuItem1.Size = new System.Drawing.Size(214, 22);
            this.deploymentDiagramToolStripMenuItem1.Text = "Deployment Diagram";
            this.deploymentDiagramToolStripMenuItem1.Click += new System.EventHandler(this.deploymentDiagramToolStripMenuItem1_Click);
            // 
            // objectDiagramToolStripMenuItem1
            // 
            this.objectDiagramToolStripMenuItem1.Name = "objectDiagramToolStripMenuItem1";
            this.objectDiagramToolStripMenuItem1.Size = new System.Drawing.Size(214, 22);
            this.objectDiagramToolStripMenuItem1.Text = "Object Diagram";
            this.objectDiagramToolStripMenuItem1.Click += new System.EventHandler(this.objectDiagramToolStripMenuItem1_Click);
            // 
            // packageDiagramToolStripMenuItem1
            // 
            this.packageDiagramToolStripMenuItem1.Name = "packageDiagramToolStripMenuItem1";
            this.packageDiagramToolStripMenuItem1.Size = new System.Drawing.Size(214, 22);
            this.packageDiagramToolStripMenuItem1.Text = "Package Diagram";
            this.packageDiagramToolStripMenuItem1.Click += new System.EventHandler(this.packageDiagramToolStripMenuItem1_Click);
            // 
            // behaviorDiagramToolStripMenuItem
            // 
            this.behaviorDiagramToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.activityDiagramToolStripMenuItem1,
            this.interactionDiagramToolStripMenuItem,
            this.useCaseDiagramToolStripMenuItem1,
            this.stateMachineDiagramToolStripMenuItem1});
            this.behaviorDiagramToolStripMenuItem.Name = "behaviorDiagramToolStripMenuItem";
            this.behaviorDiagramToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.behaviorDiagramToolStripMenuItem.Text = "Behavior Diagram";
            this.behaviorDiagramToolStripMenuItem.Click += new System.EventHandler(this.behaviorDiagramToolStripMenuItem_Click);
            // 
            // activityDiagramToolStripMenuItem1
            // 
            this.activityDiagramToolStripMenuItem1.Name = "activityDiagramToolStripMenuItem1";
            this.activityDiagramToolStripMenuItem1.Size = new System.Drawing.Size(184, 22);
            this.activityDiagramToolStripMenuItem1.Text = "Activity Diagram";
            this.activityDiagramToolStripMenuItem1.Click += new System.EventHandler(this.activityDiagramToolStripMenuItem1_Click);
            // 
            // interactionDiagramToolStripMenuItem
            // 
            this.interactionDiagramToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sequenceDiagramToolStripMenuItem1,
            this.communicationDiagramToolStripMenuItem1,
            this.interactionOverviewDiagramToolStripMenuItem1,
            this.timingDiagramToolStripMenuItem1});
            this.interactionDiagramToolStripMenuItem.Name = "interactionDiagramToolStripMenuItem";
            this.interactionDiagramToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.interactionDiagramToolStripMenuItem.Text = "Interaction Diagram";
            this.interactionDiagramToolStripMenuItem.Click += new System.EventHandler(this.interactionDiagramToolStripMenuItem_Click);
            // 
            // sequenceDiagramToolStripMenuItem1
            // 
            this.sequenceDiagramToolStripMenuItem1.Name = "sequenceDiagramToolStripMenuItem1";
            this.sequenceDiagramToolStripMenuItem1.Size = new System.Drawing.Size(218, 22);
            this.sequenceDiagramToolStripMenuItem1.Text = "Sequence Diagram";
            this.sequenceDiagramToolStripMenuItem1.Click += new System.EventHandler(this.sequenceDiagramToolStripMenuItem1_Click);
            // 
            // communicationDiagramToolStripMenuItem1
            // 
            this.communicationDiagramToolStripMenuItem1.Name = "communicationDiagramToolStripMenuItem1";
            this.communicationDiagramToolStripMenuItem1.Size = new System.Drawing.Size(218, 22);
            this.communicationDiagramToolStripMenuItem1.Text = "Communication Diagram";
            this.communicationDiagramToolStripMenuItem1.Click += new System.EventHandler(this.communicationDiagramToolStripMenuItem1_Click);
            // 
            // interactionOverviewDiagramToolStripMenuItem1
            // 
            this.interactionOverviewDiagramToolStripMenuItem1.Name = "interactionOverviewDiagramToolStripMenuItem1";
            this.interactionOverviewDiagramToolStripMenuItem1.Size = new System.Drawing.Size(218, 22);
            this.interactionOverviewDiagramToolStripMenuItem1.Text = "Interaction Overview Diagram";
            this.interactionOverviewDiagramToolStripMenuItem1.Click += new System.EventHandler(this.interactionOverviewDiagramToolStripMenuItem1_Click);
            // 
            // timingDiagramToolStripMenuItem1
            // 
            this.timingDiagramToolStripMenuItem1.Name = "timingDiagramToolStripMenuItem1";
            this.timingDiagramToolStripMenuItem1.Size = new System.Drawing.Size(218, 22);
            this.timingDiagramToolStripMenuItem1.Text = "Timing Diagram";
            this.timingDiagramToolStripMenuItem1.Click += new System.EventHandler(this.timingDiagramToolStripMenuItem1_Click);
            // 
            // useCaseDiagramToolStripMenuItem1
            // 
            this.useCaseDiagramToolStripMenuItem1.Name = "useCaseDiagramToolStripMenuItem1";
            this.useCaseDiagramToolStripMenuItem1.Size = new System.Drawing.Size(184, 22);
            this.useCaseDiagramToolStripMenuItem1.Text = "Use Case Diagram";
            this.useCaseDiagramToolStripMenuItem1.Click += new System.EventHandler(this.useCaseDiagramToolStripMenuItem1_Click);
            // 
            // stateMachineDiagramToolStripMenuItem1
            // 
            this.stateMachineDiagramToolStripMenuItem1.Name = "stateMachineDiagramToolStripMenuItem1";
            this.stateMachineDiagramToolStripMenuItem1.Size = new System.Drawing.Size(184, 22);
            this.stateMachineDiagramToolStripMenuItem1.Text = "State Machine Diagram";
            this.stateMachineDiagramToolStripMenuItem1.Click += new System.EventHandler(this.stateMachineDiagramToolStripMenuItem1_Click);
            // 
            // addModelElementToolStripMenuItem
            // 
            this.addModelElementToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.actorToolStripMenuItem,
            this.classToolStripMenuItem,
            this.packageToolStripMenuItem});
            this.addModelElementToolStripMenuItem.Name = "addModelElementToolStripMenuItem";
            this.addModelElementToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.addModelElementToolStripMenuItem.Text = "Add Model Element";
            // 
            // actorToolStripMenuItem
            // 
            this.actorToolStripMenuItem.Name = "actorToolStripMenuItem";
            this.actorToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.actorToolStripMenuItem.Text = "Actor";
            this.actorToolStripMenuItem.Click += new System.EventHandler(this.actorToolStripMenuItem_Click);
            // 
            // classToolStripMenuItem
            // 
            this.classToolStripMenuItem.Name = "classToolStripMenuItem";
            this.classToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.classToolStripMenuItem.Text = "Class";
            this.classToolStripMenuItem.Click += new System.EventHandler(this.classToolStripMenuItem_Click);
            // 
            // packageToolStripMenuItem
            // 
            this.packageToolStripMenuItem.Name = "packageToolStripMenuItem";
            this.packageToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.packageToolStripMenuItem.Text = "Package";
            this.packageToolStripMenuItem.Click += new System.EventHandler(this.packageToolStripMenuItem_Click);
            // 
            // modelElementContextMenuStrip
            // 
            this.modelElementContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemModelElementRename,
            this.toolStripMenuItemModelElementDelete});
            this.modelElementContextMenuStrip.Name = "modelElementContextMenuStrip";
            this.modelElementContextMenuStrip.Size = new System.Drawing.Size(114, 48);
            // 
            // toolStripMenuItemModelElementRename
            // 
            this.toolStripMenuItemModelElementRename.Name = "toolStripMenuItemModelElementRename";
            this.toolStripMenuItemModelElementRename.Size = new System.Drawing.Size(113, 22);
            this.toolStripMenuItemModelElementRename.Text = "Rename";
            this.toolStripMenuItemModelElementRename.Click += new System.EventHandler(this.toolStripMenuItemModelElementRename_Click);
            // 
            // toolStripMenuItemModelElementDelete
            // 
            this.toolStripMenuItemModelElementDelete.Name = "toolStripMenuItemModelElementDelete";
            this.toolStripMenuItemModelElementDelete.Size = new System.Drawing.Size(113, 22);
            this.toolStripMenuItemModelElementDelete.Text = "Delete";
            this.toolStripMenuItemModelElementDelete.Click += new System.EventHandler(this.toolStripMenuItemModelElementDelete_Click);
            // 
            // diagramContextMenuStrip
            // 
            this.diagramContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemDiagramRename,
            this.toolStripMenuItemDiagramDelete,
            this.toolStripMenuItemDiagramProperties});
            this.diagramContextMenuStrip.Name = "diagramContextMenuStrip";
            this.diagramContextMenuStrip.Size = new System.Drawing.Size(124, 70);
            // 
            // toolStripMenuItemDiagramRename
            // 
            this.toolStripMenuItemDiagramRename.Name = "toolStripMenuItemDiagramRename";
            this.toolStripMenuItemDiagramRename.Size = new System.Drawing.Size(123, 22);
            this.toolStripMenuItemDiagramRename.Text = "Rename";
            this.toolStripMenuItemDiagramRename.Click += new System.EventHandler(this.toolStripMenuItemDiagramRename_Click);
            // 
            // toolStripMenuItemDiagramDelete
            // 
            this.toolStripMenuItemDiagramDelete.Name = "toolStripMenuItemDiagramDelete";
            this.toolStripMenuItemDiagramDelete.Size = new System.Drawing.Size(123, 22);
            this.toolStripMenuItemDiagramDelete.Text = "Delete";
            this.toolStripMenuItemDiagramDelete.Click += new System.EventHandler(this.toolStripMenuItemDiagramDelete_Click);
            // 
            // toolStripMenuItemDiagramProperties
            // 
            this.toolStripMenuItemDiagramProperties.Name = "toolStripMenuItemDiagramProperties";
            this.toolStripMenuItemDiagramProperties.Size = new System.Drawing.Size(123, 22);
            this.toolStripMenuItemDiagramProperties.Text = "Properties";
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "rkd";
            this.openFileDialog.Filter = "BraroBex Project (*.rkd) | *.rkd";
            this.openFileDialog.RestoreDirectory = true;
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "rkd";
            this.saveFileDialog.Filter = "BraroBex Project (*.rkd) | *.rkd";
            this.saveFileDialog.RestoreDirectory = true;
            // 
            // pageSetupDialog
            // 
            this.pageSetupDialog.ShowHelp = true;
            // 
            // printDialog
            // 
            this.printDialog.UseEXDialog = true;
            // 
            // printPreviewDialog
            // 
            this.printPreviewDialog.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog.Enabled = true;
            this.printPreviewDialog.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog.Icon")));
            this.printPreviewDialog.Name = "printPreviewDialog1";
            this.printPreviewDialog.Visible = false;
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.AutoScroll = true;
            this.toolStripContainer1.ContentPanel.Controls.Add(this.verticalSplitContainer);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(679, 364);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(679, 389);
            this.toolStripContainer1.TabIndex = 4;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStripDiagram);
            // 
            // toolStripDiagram
            // 
            this.toolStripDiagram.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripDiagram.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripDiagram.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonClass,
            this.toolStripButtonComponentDiagram,
            this.toolStripButtonCompositeStructureDiagram,
            this.toolStripButtonDeploymentDiagram,
            this.toolStripButtonObjectDiagram,
            this.toolStripButtonPackageDiagram,
            this.toolStripSeparator9,
            this.toolStripButtonActivityDiagram,
            this.toolStripButtonUseCaseDiagram,
            this.toolStripButtonStateMachineDiagram,
            this.toolStripSeparator10,
            this.toolStripButtonCommunicationDiagram,
            this.toolStripButtonInteractionOverviewDiagram,
            this.toolStripButtonSequenceDiagram,
            this.toolStripButtonTimingDiagram});
            this.toolStripDiagram.Location = new System.Drawing.Point(3, 0);
            this.toolStripDiagram.Name = "toolStripDiagram";
            this.toolStripDiagram.Size = new System.Drawing.Size(314, 25);
            this.toolStripDiagram.TabIndex = 8;
            this.toolStripDiagram.Text = "toolStrip1";
            // 
            // toolStripButtonClass
            // 
            this.toolStripButtonClass.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonClass.Image = global::BraroBex.Resource1.classDiagram;
            this.toolStripButtonClass.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonClass.Name = "toolStripButtonClass";
            this.toolStripButtonClass.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonClass.Text = "Class Diagram";
            this.toolStripButtonClass.Click += new System.EventHandler(this.classDiagramToolStripMenuItem_Click);
            // 
            // toolStripButtonComponentDiagram
            // 
            this.toolStripButtonComponentDiagram.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonComponentDiagram.Image = global::BraroBex.Resource1.componentDiagram;
            this.toolStripButtonComponentDiagram.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonComponentDiagram.Name = "toolStripButtonComponentDiagram";
            this.toolStripButtonComponentDiagram.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonComponentDiagram.Text = "Component Diagram";
            this.toolStripButtonComponentDiagram.Click += new System.EventHandler(this.componentDiagramToolStripMenuItem1_Click);
            // 
            // toolStripButtonCompositeStructureDiagram
            // 
            this.toolStripButtonCompositeStructureDiagram.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonCompositeStructureDiagram.Image = global::BraroBex.Resource1.compositionStructureDiagram;
            this.toolStripButtonCompositeStructureDiagram.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonCompositeStructureDiagram.Name = "toolStripButtonCompositeStructureDiagram";
            this.toolStripButtonCompositeStructureDiagram.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonCompositeStructureDiagram.Text = "Composite Structure Diagram";
            this.toolStripButtonCompositeStructureDiagram.Click += new System.EventHandler(this.compositeStructureDiagramToolStripMenuItem_Click);
            // 
            // toolStripButtonDeploymentDiagram
            // 
            this.toolStripButtonDeploymentDiagram.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDeploymentDiagram.Image = global::BraroBex.Resource1.deploymentDiagram;
            this.toolStripButtonDeploymentDiagram.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDeploymentDiagram.Name = "toolStripButtonDeploymentDiagram";
            this.toolStripButtonDeploymentDiagram.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonDeploymentDiagram.Text = "Deployment Diagram";
            this.toolStripButtonDeploymentDiagram.Click += new System.EventHandler(this.deploymentDiagramToolStripMenuItem1_Click);
            // 
            // toolStripButtonObjectDiagram
            // 
            this.toolStripButtonObjectDiagram.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonObjectDiagram.Image = global::BraroBex.Resource1.objectDiagram;
            this.toolStripButtonObjectDiagram.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonObjectDiagram.Name = "toolStripButtonObjectDiagram";
            this.toolStripButtonObjectDiagram.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonObjectDiagram.Text = "Object Diagram";
            this.toolStripButtonObjectDiagram.Click += new System.EventHandler(this.objectDiagramToolStripMenuItem1_Click);
            // 
            // toolStripButtonPackageDiagram
            // 
            this.toolStripButtonPackageDiagram.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonPackageDiagram.Image = global::BraroBex.Resource1.packageDiagram;
            this.toolStripButtonPackageDiagram.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPackageDiagram.Name = "toolStripButtonPackageDiagram";
            this.toolStripButtonPackageDiagram.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonPackageDiagram.Text = "Package Diagram";
            this.toolStripButtonPackageDiagram.Click += new System.EventHandler(this.packageDiagramToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonActivityDiagram
            // 
            this.toolStripButtonActivityDiagram.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonActivityDiagram.Image = global::BraroBex.Resource1.activityDiagram;
            this.toolStripButtonActivityDiagram.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonActivityDiagram.Name = "toolStripButtonActivityDiagram";
            this.toolStripButtonActivityDiagram.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonActivityDiagram.Text = "Activity Diagram";
            this.toolStripButtonActivityDiagram.Click += new System.EventHandler(this.activityDiagramToolStripMenuItem1_Click);
            // 
            // toolStripButtonUseCaseDiagram
            // 
            this.toolStripButtonUseCaseDiagram.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonUseCaseDiagram.Image = global::BraroBex.Resource1.useCaseDiagram;
            this.toolStripButtonUseCaseDiagram.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonUseCaseDiagram.Name = "toolStripButtonUseCaseDiagram";
            this.toolStripButtonUseCaseDiagram.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonUseCaseDiagram.Text = "Use Case Diagram";
            this.toolStripButtonUseCaseDiagram.Click += new System.EventHandler(this.useCaseDiagramToolStripMenuItem1_Click);
            // 
            // toolStripButtonStateMachineDiagram
            // 
            this.toolStripButtonStateMachineDiagram.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonStateMachineDiagram.Image = global::BraroBex.Resource1.stateMachineDiagram;
            this.toolStripButtonStateMachineDiagram.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonStateMachineDiagram.Name = "toolStripButtonStateMachineDiagram";
            this.toolStripButtonStateMachineDiagram.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonStateMachineDiagram.Text = "State Machine Diagram";
            this.toolStripButtonStateMachineDiagram.Click += new System.EventHandler(this.stateMachineDiagramToolStripMenuItem1_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonCommunicationDiagram
            // 
            this.toolStripButtonCommunicationDiagram.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonCommunicationDiagram.Image = global::BraroBex.Resource1.communicationDiagram;
            this.toolStripButtonCommunicationDiagram.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonCommunicationDiagram.Name = "toolStripButtonCommunicationDiagram";
            this.toolStripButtonCommunicationDiagram.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonCommunicationDiagram.Text = "Communication Diagram";
            this.toolStripButtonCommunicationDiagram.Click += new System.EventHandler(this.communicationDiagramToolStripMenuItem1_Click);
            // 
            // toolStripButtonInteractionOverviewDiagram
            // 
            this.toolStripButtonInteractionOverviewDiagram.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonInteractionOverviewDiagram.Image = global::BraroBex.Resource1.interactionOverviewDiagram;
            this.toolStripButtonInteractionOverviewDiagram.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonInteractionOverviewDiagram.Name = "toolStripButtonInteractionOverviewDiagram";
            this.toolStripButtonInteractionOverviewDiagram.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonInteractionOverviewDiagram.Text = "Interaction Overview Diagram";
            this.toolStripButtonInteractionOverviewDiagram.Click += new System.EventHandler(this.interactionOverviewDiagramToolStripMenuItem1_Click);
            // 
            // toolStripButtonSequenceDiagram
            // 
            this.toolStripButtonSequenceDiagram.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSequenceDiagram.Image = global::BraroBex.Resource1.sequenceDiagram;
            this.toolStripButtonSequenceDiagram.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSequenceDiagram.Name = "toolStripButtonSequenceDiagram";
            this.toolStripButtonSequenceDiagram.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonSequenceDiagram.Text = "Sequence Diagram";
            this.toolStripButtonSequenceDiagram.Click += new System.EventHandler(this.sequenceDiagramToolStripMenuItem1_Click);
            // 
            // toolStripButtonTimingDiagram
            // 
            this.toolStripButtonTimingDiagram.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonTimingDiagram.Image = global::BraroBex.Resource1.timingDiagram;
            this.toolStripButtonTimingDiagram.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonTimingDiagram.Name = "toolStripButtonTimingDiagram";
            this.toolStripButtonTimingDiagram.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonTimingDiagram.Text = "Timing Diagram";
            this.toolStripButtonTimingDiagram.Click += new System.EventHandler(this.timingDiagramToolStripMenuItem1_Click);
            // 
            // toolStripContainer2
            // 
            // 
            // toolStripContainer2.ContentPanel
            // 
            this.toolStripContainer2.ContentPanel.Size = new System.Drawing.Size(679, 364);
            this.toolStripContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer2.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer2.Name = "toolStripContainer2";
            this.toolStripContainer2.Size = new System.Drawing.Size(679, 389);
            this.toolStripContainer2.TabIndex = 5;
            this.toolStripContainer2.Text = "toolStripContainer2";
            // 
            // toolStripCreateDiagram
            // 
            // 
            // toolStripCreateDiagram.ContentPanel
            // 
            this.toolStripCreateDiagram.ContentPanel.AutoScroll = true;
            this.toolStripCreateDiagram.ContentPanel.Controls.Add(this.toolStripContainer1);
            this.toolStripCreateDiagram.ContentPanel.Controls.Add(this.toolStripContainer2);
            this.toolStripCreateDiagram.ContentPanel.Size = new System.Drawing.Size(679, 389);
            this.toolStripCreateDiagram.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripCreateDiagram.Location = new System.Drawing.Point(0, 0);
            this.toolStripCreateDiagram.Name = "toolStripCreateDiagram";
            this.toolStripCreateDiagram.Size = new System.Drawing.Size(679, 414);
            this.toolStripCreateDiagram.TabIndex = 6;
            this.toolStripCreateDiagram.Text = "toolStripContainer3";
            // 
            // toolStripCreateDiagram.TopToolStripPanel
            // 
            this.toolStripCreateDiagram.TopToolStripPanel.Controls.Add(this.mainToolStrip);
            this.toolStripCreateDiagram.TopToolStripPanel.Click += new System.EventHandler(this.toolStripContainer3_TopToolStripPanel_Click);
            // 
            // toolStripContainer4
            // 
            this.toolStripContainer4.BottomToolStripPanelVisible = false;
            // 
            // toolStripContainer4.ContentPanel
            // 
            this.toolStripContainer4.ContentPanel.AutoScroll = true;
            this.toolStripContainer4.ContentPanel.Controls.Add(this.toolStripCreateDiagram);
            this.toolStripContainer4.ContentPanel.Size = new System.Drawing.Size(679, 414);
            this.toolStripContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer4.LeftToolStripPanelVisible = false;
            this.toolStripContainer4.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer4.Name = "toolStripContainer4";
            this.toolStripContainer4.RightToolStripPanelVisible = false;
            this.toolStripContainer4.Size = new System.Drawing.Size(679, 438);
            this.toolStripContainer4.TabIndex = 7;
            this.toolStripContainer4.Text = "toolStripContainer4";
            // 
            // toolStripContainer4.TopToolStripPanel
            // 
            this.toolStripContainer4.TopToolStripPanel.Controls.Add(this.mainMenuStrip);
            // 
            // diagramExportFileDialog
            // 
            this.diagramExportFileDialog.DefaultExt = "*.bmp";
            this.diagramExportFileDialog.Filter = "Bitmap (*.bmp)|*.bmp|PNG (*.png)|*.png|GIF (*.gif)|*.gif|WMF (*.wmf)|*.wmf";
            this.diagramExportFileDialog.RestoreDirectory = true;
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // toolStripContainer3
            // 
            // 
            // toolStripContainer3.BottomToolStripPanel
            // 
            this.toolStripContainer3.BottomToolStripPanel.Controls.Add(this.statusStrip1);
            // 
            // toolStripContainer3.ContentPanel
            // 
            this.toolStripContainer3.ContentPanel.AutoScroll = true;
            this.toolStripContainer3.ContentPanel.Controls.Add(this.toolStripContainer4);
            this.toolStripContainer3.ContentPanel.Size = new System.Drawing.Size(679, 438);
            this.toolStripContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer3.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer3.Name = "toolStripContainer3";
            this.toolStripContainer3.Size = new System.Drawing.Size(679, 485);
            this.toolStripContainer3.TabIndex = 8;
            this.toolStripContainer3.Text = "toolStripContainer3";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.statusStrip1.Location = new System.Drawing.Point(0, 0);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(679, 22);
            this.statusStrip1.TabIndex = 0;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(53, 17);
            this.toolStripStatusLabel1.Text = "BraroBex";
            // 
            // toolStripContainer5
            // 
            this.toolStripContainer5.BottomToolStripPanelVisible = false;
            // 
            // toolStripContainer5.ContentPanel
            // 
            this.toolStripContainer5.ContentPanel.AutoScroll = true;
            this.toolStripContainer5.ContentPanel.Controls.Add(this.toolStripContainer3);
            this.toolStripContainer5.ContentPanel.Size = new System.Drawing.Size(679, 485);
            this.toolStripContainer5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer5.LeftToolStripPanelVisible = false;
            this.toolStripContainer5.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer5.Name = "toolStripContainer5";
            this.toolStripContainer5.RightToolStripPanelVisible = false;
            this.toolStripContainer5.Size = new System.Drawing.Size(679, 485);
            this.toolStripContainer5.TabIndex = 9;
            this.toolStripContainer5.Text = "toolStripContainer5";
            this.toolStripContainer5.TopToolStripPanelVisible = false;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(679, 485);
            this.Controls.Add(this.toolStripContainer5);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mainMenuStrip;
            this.Name = "MainForm";
            this.Text = "BraroBex";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Leave += new System.EventHandler(this.MainForm_Leave);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseDown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.mainMenuStrip.ResumeLayout(false);
            this.mainMenuStrip.PerformLayout();
            this.mainToolStrip.ResumeLayout(false);
            this.mainToolStrip.PerformLayout();
            this.verticalSplitContainer.Panel1.ResumeLayout(false);
            this.verticalSplitContainer.Panel2.ResumeLayout(false);
            this.verticalSplitContainer.ResumeLayout(false);
            this.horizontalSplitContainer.Panel1.ResumeLayout(false);
            this.horizontalSplitContainer.ResumeLayout(false);
            this.overviewTabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.mainContextMenuStrip.ResumeLayout(false);
            this.modelElementContextMenuStrip.ResumeLayout(false);
            this.diagramContextMenuStrip.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.toolStripDiagram.ResumeLayout(false);
            this.toolStripDiagram.PerformLayout();
            this.toolStripContainer2.ResumeLayout(false);
            this.toolStripContainer2.PerformLayout();
            this.toolStripCreateDiagram.ContentPanel.ResumeLayout(false);
            this.toolStripCreateDiagram.TopToolStripPanel.ResumeLayout(false);
            this.toolStripCreateDiagram.TopToolStripPanel.PerformLayout();
            this.toolStripCreateDiagram.ResumeLayout(false);
            this.toolStripCreateDiagram.PerformLayout();
            this.toolStripContainer4.ContentPanel.ResumeLayout(false);
            this.toolStripContainer4.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer4.TopToolStripPanel.PerformLayout();
            this.toolStripContainer4.ResumeLayout(false);
            this.toolStripContainer4.PerformLayout();
            this.toolStripContainer3.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer3.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer3.ContentPanel.ResumeLayout(false);
            this.toolStripContainer3.ResumeLayout(false);
            this.toolStripContainer3.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolStripContainer5.ContentPanel.ResumeLayout(false);
            this.toolStripContainer5.ResumeLayout(false);
            this.toolStripContainer5.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Only builds the controls. The model, the managers and the preferences are set up later
        /// in MainForm_Load.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
        }

        private void aboutBraroBexToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The help toolbar button is wired here too. The dialog is modal, so the main window
            // waits until it closes.
            AboutBraroBex about = new AboutBraroBex();
            about.ShowDialog();
        }

        private void LoadPreference()
        {
            // Preferences live in a fixed subfolder of the roaming application-data folder. It is
            // created on first run so that SavePreference has a folder to write into.
            string appDataDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string braroBexDir = appDataDir + @"\RedKoda";

            if (!Directory.Exists(braroBexDir))
            {
                Directory.CreateDirectory(appDataDir + @"\RedKoda");
            }

            // Assigned before the read is attempted, so SavePreference can still write the file at
            // close even if reading it fails here.
            preferencePath = braroBexDir + @"\preference.dat";
            try
            {
                BraroBexProperties.GetInstance().DeserializeObjectFrom(preferencePath);
            }
            catch (Exception ex)
            {
                // Exceptions hands out shared instances, so this test compares references. Only
                // that exact object gets the advice to delete the file; any other failure shows
                // its own message.
                if (ex == Exceptions.GetInstance().GetException(Exceptions.Type.InvalidFileForBraroBexPreference))
                {
                    this.ShowWarningMessage("You have an invalid preference file in " + preferencePath + " please delete it and open BraroBex again.");
                }
                else
                {
                    this.ShowWarningMessage(ex.Message);
                }
            }
        }

        private void ResetManager()
        {  
        }

        private void UpdateTitle()
        {
            // Called on every timer tick through CheckStatus, so the title follows the key state
            // as soon as the properties change, for example after the Register dialog closes.
            if (BraroBexProperties.GetInstance().HasValidKey())
            {
                this.Text = "BraroBex Commercial";
            }
            else
            {
                this.Text = "BraroBex Community (Non Commercial Use)";
            }
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Preferences are loaded first because UpdateTitle and the splitter restore below both
            // read BraroBexProperties.
            this.WindowState = FormWindowState.Maximized;
            LoadPreference();

            this.UpdateTitle();
            braroBex = new BraroBexApplication();
            // The managers all wrap the same application object. Each gets the control collection
            // it draws into, so their construction order follows what each one needs.
            modelManager = new ModelManager(braroBex);

            // Side forms go into the auto-scrolling lower part of the left pane. Diagrams go into
            // the right pane of the vertical split.
            formManager = new FormManager(horizontalSplitContainer.Panel2.Controls);
            panelManager = new PanelManager(verticalSplitContainer.Panel2.Controls);

            // This is the same combo box that validateZoomText writes to just before calling
            // ChangeZoomRatioInPanel.
            panelManager.SetZoomRatioComboBox(this.toolStripComboBoxZoomRatio);

            treeViewManager = new TreeViewManager(this.mainTreeView);
            treeViewManager.SetRootPackage(braroBex.GetCurrentPackage());

            popupManager = new PopupManager(verticalSplitContainer.Panel2);
            // Built last because it takes every other manager as an argument.
            eventManager = new EventManager(braroBex, modelManager, formManager, panelManager, treeViewManager, popupManager);

            // Publishes the application through the Session singleton for code that has no
            // reference to this form.
            Session.GetInstance().SetApplication(braroBex);

            // Each kind of tree node (diagram, non-package element, package) gets its own context
            // menu through TreeNodeComponents. All three are registered before the first Refresh
            // runs.
            TreeNodeComponents.GetInstance().DiagramContextMenuStrip = diagramContextMenuStrip;
            TreeNodeComponents.GetInstance().NonPackageModelElementContextMenuStrip = modelElementContextMenuStrip;
            TreeNodeComponents.GetInstance().PackageContextMenuStrip = mainContextMenuStrip;

            eventManager.Refresh();

            // Zoom starts at 100% on every launch. The combo text and the stored ratio are set
            // together, so the KeyUp fallback, which reads the stored ratio, restores a matching
            // value.
            this.toolStripComboBoxZoomRatio.Text = "100%";
            BraroBexProperties.GetInstance().SetZoomRatio(1.0f);

            // Restores the splitter positions that the SplitterMoved handlers stored in the
            // properties, which SavePreference wrote to file at the previous close.
            this.verticalSplitContainer.SplitterDistance = BraroBexProperties.GetInstance().GetVerticalSplitterDistance();
            this.horizontalSplitContainer.SplitterDistance = BraroBexProperties.GetInstance().GetHorizontalSplitterDistance();

            // Starts the polling loop that keeps menus, buttons, title and status bar current (see
            // CheckStatus).
            this.timer1.Start();

            this.Refresh();
        }

        private void UpdateCurrentEditorAndPanel(Diagram diagram)
        {  
        }

        public void OnNonPackageModelElementChange(ModelElement modelElement)
        {
        }

        private void OnDiagramChange(Diagram diagram)
        {   
        }

        public void OnPackageChange(ModelElement modelElement)
        {
            Package package = (Package)modelElement;
            treeViewModel.UpdatePackageTreeNode(package);
        }

        private void undoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Checked before undoing. The enabled states are then updated at once instead of
            // waiting for the next timer tick.
            if (CommandManager.GetIntance().CanUndo())
            {
                CommandManager.GetIntance().Undo(braroBex);
                UpdateUndoRedoMenuItemStatus();
            }
        }

        private void redoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CommandManager.GetIntance().CanRedo())
            {
                // Mirrors undo: redo only when CommandManager has something to redo, then refresh
                // both redo and undo states.
                CommandManager.GetIntance().Redo(braroBex);
                UpdateUndoRedoMenuItemStatus();
            }
        }

        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventManager.Refresh();
        }

        private void mainTreeView_MouseDown(object sender, MouseEventArgs e)
        {
            // Records the hit node for any mouse button, so a right-click sets the target of the
            // context menu that follows. Clicking empty space sets selectedNode to null and skips
            // ChangeSelection.
            Point treeViewClick = new Point(e.X, e.Y);
            selectedNode = mainTreeView.GetNodeAt(treeViewClick);
            if (selectedNode != null)
            {
                treeViewManager.ChangeSelection(selectedNode);
            }
        }

        /// <summary>
        /// Depth-first search from sourceTreeNode for treeNode. On the way back it joins node Name
        /// values (not Text) with a tab character, so for root "Model" &gt; "pkg" &gt; "A" the path
        /// of A is "Model\tpkg\tA". It returns "" when the node is not found, including when
        /// treeNode is null. It does not use FullPath, which would use the TreeView's
        /// PathSeparator.
        /// </summary>
        private string GetPathFromNode(TreeNode sourceTreeNode, TreeNode treeNode)
        {
            string path = "";

            if (sourceTreeNode == treeNode)
            {
                return sourceTreeNode.Name;
            }

            foreach (TreeNode childNode in sourceTreeNode.Nodes)
            {
                string childPath = GetPathFromNode(childNode, treeNode);
                if (childPath != "")
                {
                    // A non-empty child result means the target lies in this subtree. The search
                    // stops at the first match and prefixes this node's name.
                    path = sourceTreeNode.Name + "\t" + childPath;
                    return path;
                }
            }
            return "";
        }

        #region Add ModelElement

        /// <summary>
        /// The add handlers share one shape. The model manager receives the raw selected path and
        /// returns the new element's path. The resolved package, or the current package when the
        /// path names no package, is used only to find and select the new node.
        /// </summary>
        private void packageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            String path = this.GetSelectedNodePath();
            Package package = GetPackage(path);
            if (package == null)
            {
                package = braroBex.GetCurrentPackage();
            }

            string newPackagePath = modelManager.ProcessAddPackage(path);
            treeViewManager.SelectTreeNode(package, newPackagePath);
        }

        private void actorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            String path = this.GetSelectedNodePath();
            Package package = GetPackage(path);
            if (package == null)
            {
                package = braroBex.GetCurrentPackage();
            }

            // Same flow as the package handler, creating an actor under the selected path.
            string newActorPath = modelManager.ProcessAddActor(path);
            treeViewManager.SelectTreeNode(package, newActorPath);
        }

        private void classToolStripMenuItem_Click(object sender, EventArgs e)
        {
            String path = this.GetSelectedNodePath();
            Package package = GetPackage(path);
            if (package == null)
            {
                package = braroBex.GetCurrentPackage();
            }

            // Same flow again, creating a class under the selected path.
            string newClassPath = modelManager.ProcessAddClass(path);
            treeViewManager.SelectTreeNode(package, newClassPath);
        }

        /// <summary>
        /// Returns null both when the path resolves to nothing and when it names a non-package
        /// element such as a diagram or an actor, so callers fall back to the current package.
        /// </summary>
        private Package GetPackage(string path)
        {
            ModelElement modelElement = braroBex.GetModelElement(path);
            if (modelElement != null && modelElement is Package)
            {
                return (Package)modelElement;
            }
            return null;
        }
        #endregion

        #region Add Diagram
        private void useCaseDiagramToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.AddDiagram(global::BraroBex.BraroBex.Diagrams.Type.UseCaseDiagram);
        }

        private void sequenceDiagramToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.AddDiagram(global::BraroBex.BraroBex.Diagrams.Type.SequenceDiagram);
        }

        private void stateMachineDiagramToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.AddDiagram(global::BraroBex.BraroBex.Diagrams.Type.StateMachineDiagram);
        }

        #endregion

        private string GetSelectedNodePath()
        {
            // Path of selectedNode starting from the first root node, or "" when the last
            // mouse-down hit nothing. The tree must have at least one root node, because Nodes[0]
            // is read directly.
            string path = GetPathFromNode(mainTreeView.Nodes[0], selectedNode);
            return path;
        }

        private string GetSelectNodeParentPath()
        {
            string path = GetSelectedNodePath();
            int parentNodeLastLoc = path.LastIndexOf('\t');
            string parentPath = path.Substring(0, parentNodeLastLoc);
            return parentPath;
        }

        private void mainTreeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Cancelling stops the TreeView from committing the typed text itself. The only rename
            // performed is the ProcessRenameObject call below.
            e.CancelEdit = true;
            e.Node.EndEdit(true);
            // Label editing is switched off again, so the next edit starts only through the rename
            // menu items or F2, which turn it back on.
            mainTreeView.LabelEdit = false;
            string path = this.GetSelectedNodePath();
            string newName = e.Label;

            // e.Label is null when the user cancels the edit or leaves the text unchanged, and in
            // that case nothing is renamed.
            if (newName != null)
            {
                try
                {
                    // Refusals from the model arrive as exceptions and are shown as a warning box
                    // instead of leaving this handler.
                    modelManager.ProcessRenameObject(path, newName);
                }
                catch (Exception ex)
                {
                    this.ShowWarningMessage(ex.Message);
                }
            }
        }

        private void toolStripMenuItemModelElementRename_Click(object sender, EventArgs e)
        {
            // Editing is enabled first. BeginEdit runs only when the path resolves to a model
            // element, so a node without one never shows an edit box.
            mainTreeView.LabelEdit = true;
            string path = GetSelectedNodePath();
            ModelElement element = braroBex.GetModelElement(path);
            if (element != null)
            {
                selectedNode.BeginEdit();
            }
        }

        private void toolStripMenuItemModelElementDelete_Click(object sender, EventArgs e)
        {
            try
            {
                string path = GetSelectedNodePath();
                // The element named by the last mouse-down path is removed by the model manager.
                // Its exceptions become warning boxes.
                modelManager.ProcessRemoveObject(path);
            }
            catch (Exception ex)
            {
                this.ShowWarningMessage(ex.Message);
            }
        }

        private void toolStripMenuItemDiagramRename_Click(object sender, EventArgs e)
        {
            mainTreeView.LabelEdit = true;
            string path = GetSelectedNodePath();
            // Same as the element rename, except the path must resolve to a diagram before the
            // edit box opens.
            Diagram diagram = braroBex.GetDiagram(path);
            if (diagram != null)
            {
                selectedNode.BeginEdit();
            }
        }

        private void toolStripMenuItemDiagramDelete_Click(object sender, EventArgs e)
        {
            string path = GetSelectedNodePath();
            modelManager.ProcessRemoveObject(path);
        }

        private void mainTreeView_AfterExpand(object sender, TreeViewEventArgs e)
        {
            // Tag carries the model object. Only package nodes switch between the open and closed
            // images keyed in treeViewImageList, and SelectedImageKey is set too so the icon stays
            // the same while the node is selected.
            if (e.Node.Tag is Package)
            {
                e.Node.ImageKey = "packageOpen";
                e.Node.SelectedImageKey = "packageOpen";
            }
        }

        private void mainTreeView_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Tag is Package)
            {
                // Collapsing reverses the expand handler, putting package nodes back on the closed
                // image in both the normal and the selected state.
                e.Node.ImageKey = "packageClose";
                e.Node.SelectedImageKey = "packageClose";
            }
        }

        private void mainTreeView_DragDrop(object sender, DragEventArgs e)
        {
            // DragEventArgs gives screen coordinates, so they are converted to the tree's client
            // space before hit-testing. Dropping on empty space gives a null target and therefore
            // an empty target path, which is passed on unchanged.
            Point targetPoint = ((TreeView)sender).PointToClient(new Point(e.X, e.Y));
            TreeNode target = mainTreeView.GetNodeAt(targetPoint);
            string targetPath = GetPathFromNode(mainTreeView.Nodes[0], target);

            // The dragged node comes back under the TreeNode type-name format, which is the format
            // DoDragDrop stores when it is given a TreeNode.
            TreeNode source = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");
            string sourcePath = GetPathFromNode(mainTreeView.Nodes[0], source);

            try
            {
                // ModelManager decides whether the move is allowed. Refusals surface as warning
                // boxes and leave the tree as it was.
                modelManager.ProcessMoveObject(sourcePath, targetPath);
            }
            catch (Exception ex)
            {
                this.ShowWarningMessage(ex.Message);
            }
        }

        private void mainTreeView_DragEnter(object sender, DragEventArgs e)
        {
            Point targetPoint = ((TreeView)sender).PointToClient(new Point(e.X, e.Y));
            TreeNode target = mainTreeView.GetNodeAt(targetPoint);
            // Selecting the node under the pointer on entry marks the drop target the user is
            // aiming at.
            mainTreeView.SelectedNode = target;

            // Holding Ctrl asks for a copy effect; otherwise the drag is shown as a move.
            if ((e.KeyState & CtrlMask) == CtrlMask)
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.Move;
            }
            
        }

        private void mainTreeView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Only left-button drags start. The node itself is the drag data that DragDrop reads
            // back.
            if (e.Button == MouseButtons.Left)
            {
                TreeNode treeNode = (TreeNode)e.Item;
                String sourcePath = this.GetPathFromNode(mainTreeView.Nodes[0], treeNode); 
                this.DoDragDrop(treeNode, DragDropEffects.Move);
            }
        }

        private void SavePreference()
        {
            // File.Create truncates any existing file, so each save replaces the whole preference
            // file. It depends on preferencePath having been set by LoadPreference.
            FileStream file = File.Create(preferencePath);
            BraroBexProperties.GetInstance().SerializeObjectTo(file);
            file.Close();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Application.Exit raises FormClosing on open forms, so exiting still runs the
            // preference save and the unsaved-changes prompt in MainForm_FormClosing.
            Application.Exit();
        }

        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The prompt appears only when there are unsaved changes. A cancelled prompt, or a
            // save that leaves data dirty, returns before FileManager.New replaces the model.
            if (braroBex.HasDirtyData())
            {
                this.CloseExistingFile();
                if (closeCancelled)
                {
                    return;
                }
            }
            FileManager.GetIntance().New(braroBex);
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Nothing happens if the dialog is dismissed. Errors raised while opening the chosen
            // file are shown as warnings.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string fileName = openFileDialog.FileName;
                try
                {
                    FileManager.GetIntance().Open(braroBex, fileName);
                }
                catch (Exception ex)
                {
                    this.ShowWarningMessage(ex.Message);
                }
            }
        }


        private void performSaveAs()
        {
            // Nothing is saved when the dialog is dismissed. CloseExistingFile notices this
            // afterwards through HasDirtyData.
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                FileManager.GetIntance().Save(braroBex, saveFileDialog.FileName);
            }
        }

        private void performSave()
        {
            // Saves to the file FileManager already holds. It is used only when a file name or
            // file is known.
            FileManager.GetIntance().Save(braroBex);
        }

        private void ShowWarningMessage(string message)
        {
            MessageBox.Show(message, "BraroBex", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void performAskForSaving()
        {
            string message = "Do you want to save the changes to " + FileManager.GetIntance().GetFleName() + "?";
            MessageBox.Show(message, "BraroBex", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
        }


        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // A null file name means the model has never been saved or opened, so Save falls
                // back to Save As.
                if (FileManager.GetIntance().GetFleName() == null)
                {
                    performSaveAs();
                }
                else
                {
                    performSave();
                }
            }
            catch (Exception ex)
            {
                this.ShowWarningMessage(ex.Message);
            }
        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            performSaveAs();
        }

        private void printDiagramToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                CreateDiagramIfNeed();
                // The cached document may still point at an earlier diagram, so the current
                // diagram is set again on every print. With no current diagram the call throws and
                // the catch shows it; UpdatePrintStatus normally disables this command in that
                // case.
                diagramPrintDocument.SetDiagrams(braroBex.GetCurrentDiagram().GetID());

                SingleDiagramPrinter printer = new SingleDiagramPrinter(diagramPrintDocument);
                printer.StartPosition = FormStartPosition.CenterScreen;
                printer.ShowDialog();
            }
            catch (Exception ex)
            {
                this.ShowWarningMessage(ex.Message);
            } 
        }

        private void prepareToPrint()
        {
            braroBex.GetCurrentDiagram().ResetAllStates();
        }

        private void pageSetupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Always creates a fresh document and replaces the cached one. CreateDiagramIfNeed
                // keeps any existing document, so the settings chosen in this dialog carry over to
                // later print and preview.
                diagramPrintDocument = new DiagramPrintDocument(braroBex.GetCurrentDiagram().GetID());
                pageSetupDialog.Document = diagramPrintDocument;
                // PrintDocument margins are in hundredths of an inch, so 50 on each side gives
                // half-inch margins on a landscape page.
                diagramPrintDocument.DefaultPageSettings.Landscape = true;
                diagramPrintDocument.DefaultPageSettings.Margins.Top = 50;
                diagramPrintDocument.DefaultPageSettings.Margins.Left = 50;
                diagramPrintDocument.DefaultPageSettings.Margins.Right = 50;
                diagramPrintDocument.DefaultPageSettings.Margins.Bottom = 50;
                pageSetupDialog.ShowDialog(this);
            }
            catch (Exception ex)
            {
                this.ShowWarningMessage(ex.Message);
            }
        }

        private void CreateDiagramIfNeed()
        {
            // Creates the document only once, with the same landscape, half-inch defaults as page
            // setup. An existing document, including one made by page setup, is kept as it is.
            if (diagramPrintDocument == null)
            {
                diagramPrintDocument = new DiagramPrintDocument(braroBex.GetCurrentDiagram().GetID());
                diagramPrintDocument.DefaultPageSettings.Landscape = true;
                diagramPrintDocument.DefaultPageSettings.Margins.Top = 50;
                diagramPrintDocument.DefaultPageSettings.Margins.Left = 50;
                diagramPrintDocument.DefaultPageSettings.Margins.Right = 50;
                diagramPrintDocument.DefaultPageSettings.Margins.Bottom = 50;
            }
        }

        private void printPreviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                CreateDiagramIfNeed();
                diagramPrintDocument.SetDiagrams(braroBex.GetCurrentDiagram().GetID());
                printPreviewDialog.Document = diagramPrintDocument;
                // Preview sets actual-size mode on the shared document before showing the dialog.
                diagramPrintDocument.SetPrintDocumentMode(PrintDocumentMode.ActualSize);
                printPreviewDialog.ShowDialog(this);
            }
            catch (Exception ex)
            {
                this.ShowWarningMessage(ex.Message);
            }
        }

        private void printMultiDiagramsAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                CreateDiagramIfNeed();
                // Like the single print, this points the shared document at the current diagram
                // first. The multi-diagram printer dialog then works from that document.
                diagramPrintDocument.SetDiagrams(braroBex.GetCurrentDiagram().GetID());

                MultipleDiagramPrinter printer = new MultipleDiagramPrinter(diagramPrintDocument);
                printer.StartPosition = FormStartPosition.CenterScreen;
                printer.ShowDialog();
            }
            catch (Exception ex)
            {
                this.ShowWarningMessage(ex.Message);
            }    
        }

        /// <summary>
        /// FilterIndex is 1-based and follows the order of diagramExportFileDialog.Filter: 1
        /// Bitmap, 2 PNG, 3 GIF, 4 WMF. Choosing "PNG (*.png)" gives 2 and so Png. Any other index
        /// falls back to Bmp.
        /// </summary>
        private System.Drawing.Imaging.ImageFormat GetImageFormatFromIndex(int index)
        {
            switch (index)
            {
                case 1: return System.Drawing.Imaging.ImageFormat.Bmp;
                case 2: return System.Drawing.Imaging.ImageFormat.Png;
                case 3: return System.Drawing.Imaging.ImageFormat.Gif;
                case 4: return System.Drawing.Imaging.ImageFormat.Wmf;
            }
            return System.Drawing.Imaging.ImageFormat.Bmp;
        }

        private void exportDiagramAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (diagramExportFileDialog.ShowDialog() == DialogResult.OK)
                {
                    String fileName = diagramExportFileDialog.FileName;
                    DiagramExporter exporter = new DiagramExporter(braroBex.GetCurrentDiagram());
                    // The format comes from the chosen filter, not the typed extension, so "a.png"
                    // saved with the Bitmap filter is written in BMP format.
                    System.Drawing.Imaging.ImageFormat format = GetImageFormatFromIndex(diagramExportFileDialog.FilterIndex);
                    exporter.Export(fileName, format);
                }
            }
            catch (Exception ex)
            {
                this.ShowWarningMessage(ex.Message);
            }
        }

        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form braroBexSystemProperties = new BraroBexSystemProperties();
            braroBexSystemProperties.ShowDialog();
            // After the modal properties dialog closes, a full refresh lets the views pick up any
            // changed settings.
            eventManager.Refresh();
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Form register = new Register();
            register.ShowDialog();
        }

        private void bitmapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Reached from Edit > Copy To Clipboard > Bitmap or with Ctrl+Shift+C. It exports the
            // current diagram to the clipboard.
            DiagramExporter exporter = new DiagramExporter(braroBex.GetCurrentDiagram());
            exporter.ExportToClipboard();
        }

        private Control GetActiveControl()
        {
            // Form.ActiveControl can be a container such as a split panel or a user control.
            // Following ActiveControl down through each IContainerControl finds the innermost
            // focused control. If a container reports no active control, the loop stops and
            // returns that container.
            Control control = this.ActiveControl;
            while (control is IContainerControl)
            {
                IContainerControl c = (IContainerControl)control;
                if (c.ActiveControl == null)
                {
                    break;
                }
                control = c.ActiveControl;
            }
            return control;
        }

        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Control control = GetActiveControl();
            // A focused control named "dummyControl" marks the diagram area, and the command goes
            // to the current editor if there is one. Other controls get text editing done here.
            // Cut, copy, paste and delete use the same routing.
            if (control.Name == "dummyControl")
            {
                Editor editor = eventManager.GetEditor();
                if (editor != null)
                {
                    editor.SelectAll();
                }
            }
            else
            {
                // Ctrl+A is this menu item's shortcut, and menu shortcuts are processed before the
                // focused control sees the key, so text boxes get select-all from here.
                if (control is TextBox)
                {
                    TextBox box = (TextBox)control;
                    box.SelectAll();
                }
                else if (control is RichTextBox)
                {
                    RichTextBox box = (RichTextBox)control;
                    box.SelectAll();
                }
            }
        }

        private void deleteToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Control control = GetActiveControl();
            if (control.Name == "dummyControl")
            {
                Editor editor = eventManager.GetEditor();
                if (editor != null)
                {
                    // Removes the editor's selected items from the diagram. With no current editor
                    // the command does nothing.
                    editor.DeleteSelectionFromDiagram();
                }
            }
            else
            {
                if (control is TextBox)
                {
                    TextBox box = (TextBox)control;
                    int start = box.SelectionStart;
                    int length = box.SelectionLength;

                    // Delete is this item's shortcut, so the key arrives here instead of at the
                    // text box. The text before the caret or selection is kept as the prefix.
                    StringBuilder newText = new StringBuilder(box.Text.Substring(0, start));

                    // With no selection, one character after the caret is removed, the same as the
                    // Delete key. For "abcd" with the caret at 1, length becomes 1 and the result
                    // is "a" + "cd" = "acd". At the end of the text nothing is removed.
                    if (length == 0 && (start + length < box.Text.Length))
                    {
                        length = 1;
                    }

                    newText.Append(box.Text.Substring(start + length));
                    box.Text = newText.ToString();
                    // Assigning Text moves the caret, so it is put back at the deletion point.
                    box.SelectionStart = start;
                }
                else if (control is RichTextBox)
                {
                    RichTextBox box = (RichTextBox)control;
                    int start = box.SelectionStart;
                    int length = box.SelectionLength;

                    // Same deletion rule as for TextBox, including the one-character case when
                    // nothing is selected.
                    StringBuilder newText = new StringBuilder(box.Text.Substring(0, start));

                    if (length == 0 && (start + length < box.Text.Length))
                    {
                        length = 1;
                    }

                    newText.Append(box.Text.Substring(start + length));
                    box.Text = newText.ToString();
                }
                else if (control == mainTreeView)
                {
                    // Pressing Delete in the package tree reaches here through the menu shortcut
                    // and removes the node from the last mouse-down.
                    DeleteTreeItem();
                }
            }
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Control control = GetActiveControl();
            if (control.Name == "dummyControl")
            {
                Editor editor = eventManager.GetEditor();
                if (editor != null)
                {
                    editor.CopyDiagramSelection();
                }
            }
            else
            {
                if (control is TextBox)
                {
                    TextBox box = (TextBox)control;
                    int start = box.SelectionStart;
                    int length = box.SelectionLength;
                    // Copies exactly the selected range of the text to the clipboard.
                    Clipboard.SetText(box.Text.Substring(start, length));
                }
                else if (control is RichTextBox)
                {
                    RichTextBox box = (RichTextBox)control;
                    int start = box.SelectionStart;
                    int length = box.SelectionLength;
                    Clipboard.SetText(box.Text.Substring(start, length));
                }
            }
        }

        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Control control = GetActiveControl();
            if (control.Name == "dummyControl")
            {
                Editor editor = eventManager.GetEditor();
                if (editor != null)
                {
                    // In the diagram branch the editor pastes whatever selection it has copied.
                    // The clipboard-text check below applies only to text controls.
                    editor.PasteDiagramSelection();
                }
            }
            else if (Clipboard.ContainsText())
            {
                if (control is TextBox)
                {
                    TextBox box = (TextBox)control;
                    int start = box.SelectionStart;
                    int length = box.SelectionLength;
                    // The selection is replaced by the clipboard text. For "abcd" with "bc"
                    // selected (start 1, length 2) and "X" on the clipboard, the result is "a" +
                    // "X" + "d" = "aXd".
                    StringBuilder newText = new StringBuilder(box.Text.Substring(0, start));
                    newText.Append(Clipboard.GetText());
                    newText.Append(box.Text.Substring(start + length));
                    box.Text = newText.ToString();
                }
                else if (control is RichTextBox)
                {
                    RichTextBox box = (RichTextBox)control;
                    int start = box.SelectionStart;
                    int length = box.SelectionLength;
                    StringBuilder newText = new StringBuilder(box.Text.Substring(0, start));
                    newText.Append(Clipboard.GetText());
                    newText.Append(box.Text.Substring(start + length));
                    box.Text = newText.ToString();
                }
            }
        }

        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Control control = GetActiveControl();
            if (control.Name == "dummyControl")
            {
                Editor editor = eventManager.GetEditor();
                if (editor != null)
                {
                    editor.CutDiagramSelection();
                }
            }
            else
            {
                if (control is TextBox)
                {
                    TextBox box = (TextBox)control;
                    int start = box.SelectionStart;
                    int length = box.SelectionLength;

                    // The remaining text is built from the original first. The selection is then
                    // copied to the clipboard, and only after that is the box's text replaced.
                    StringBuilder newText = new StringBuilder(box.Text.Substring(0, start));
                    newText.Append(box.Text.Substring(start + length));

                    Clipboard.SetText(box.Text.Substring(start, length));
                    box.Text = newText.ToString();
                }
                else if (control is RichTextBox)
                {
                    RichTextBox box = (RichTextBox)control;
                    int start = box.SelectionStart;
                    int length = box.SelectionLength;

                    StringBuilder newText = new StringBuilder(box.Text.Substring(0, start));
                    newText.Append(box.Text.Substring(start + length));

                    Clipboard.SetText(box.Text.Substring(start, length));
                    box.Text = newText.ToString();
                }
            }
        }
        private void CloseExistingFile()
        {
            // Reset on every call so a stale true from an earlier prompt never leaks into the
            // caller's decision. With clean data the method returns at once with false.
            closeCancelled = false;
            if (braroBex.HasDirtyData())
            {
                string dialogMessage = "";

                DialogResult result;

                // A model that has never been saved has no file name, so the prompt falls back to
                // a generic question.
                string fileName = FileManager.GetIntance().GetFleName();

                if (fileName == null)
                {
                    dialogMessage = "Do you want to save the file?";
                }
                else
                {

                    dialogMessage = "Do you want to save the changes to " + FileManager.GetIntance().GetFleName() + "?";
                }

                result = MessageBox.Show(dialogMessage, "BraroBex", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);

                if (result == DialogResult.Yes)
                {
                    // Yes saves to the known file when there is one; otherwise it asks for a name
                    // through Save As.
                    if (FileManager.GetIntance().HasFile())
                    {
                        performSave();
                    }
                    else
                    {
                        performSaveAs();
                    }
                }
                // Cancel gives true. No gives false and saves nothing. Yes followed by a dismissed
                // Save As leaves the data dirty and gives true. Yes with a save that clears the
                // dirty state gives false.
                closeCancelled = result == DialogResult.Cancel || (result == DialogResult.Yes && braroBex.HasDirtyData());
            }
        }

        private void newToolStripButton_Click(object sender, EventArgs e)
        {
            if (braroBex.HasDirtyData())
            {
                CloseExistingFile();
            }

            FileManager.GetIntance().New(braroBex);
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The Close item runs only the save prompt shown here.
            CloseExistingFile();
        }

        private void mainTreeView_Leave(object sender, EventArgs e)
        {
            // With HideSelection at its default the TreeView drops its highlight when focus
            // leaves, so these colours are set on the node itself.
            if (mainTreeView.SelectedNode != null)
            {
                mainTreeView.SelectedNode.BackColor = System.Drawing.SystemColors.Control;
                mainTreeView.SelectedNode.ForeColor = System.Drawing.SystemColors.WindowText;
            }
        }

        private void UpdateUndoRedoMenuItemStatus()
        {
            // The menu item and the toolbar button are kept in step, and both follow
            // CommandManager's undo and redo history.
            undoToolStripMenuItem.Enabled = CommandManager.GetIntance().CanUndo();
            undoToolStripButton.Enabled = CommandManager.GetIntance().CanUndo();

            redoToolStripMenuItem.Enabled = CommandManager.GetIntance().CanRedo();
            redoToolStripButton.Enabled = CommandManager.GetIntance().CanRedo();
        }

        private void UpdateEditorMenuItemStatus()
        {
            Editor editor = eventManager.GetEditor();
            bool isSequence = false;

            // Align Lifeline is enabled only while a SequenceDiagramEditor is current. A null
            // editor also gives false.
            if (editor is SequenceDiagramEditor)
            {
                isSequence = true;
            }

            alignLifelineToolStripMenuItem.Enabled = isSequence;
        }

        private void UpdatePrintStatus()
        {
            // Printing, exporting and page setup all need a current diagram, so each of these
            // items and the print button follow the same flag.
            bool hasCurrentDiagram = (braroBex.GetCurrentDiagram() != null);

            exportDiagramAsToolStripMenuItem.Enabled = hasCurrentDiagram;
            exportMultiDiagramsAsToolStripMenuItem.Enabled = hasCurrentDiagram;

            printDiagramToolStripMenuItem.Enabled = hasCurrentDiagram;
            printMultiDiagramsAsToolStripMenuItem.Enabled = hasCurrentDiagram;
            printPreviewToolStripMenuItem.Enabled = hasCurrentDiagram;
            pageSetupToolStripMenuItem.Enabled = hasCurrentDiagram;

            printToolStripButton.Enabled = hasCurrentDiagram;
        }

        private void UpdateFileStatus()
        {
            // The save commands follow dirtiness, so Save As is also disabled until something
            // changes.
            bool hasDirtyData = braroBex.HasDirtyData();

            saveToolStripButton.Enabled = hasDirtyData;
            saveToolStripMenuItem.Enabled = hasDirtyData;
            saveAsToolStripMenuItem.Enabled = hasDirtyData;
        }

        private void UpdateZoomStatus()
        {
            bool hasCurrentDiagram = (braroBex.GetCurrentDiagram() != null);

            toolStripComboBoxZoomRatio.Enabled = hasCurrentDiagram;
        }

        private void UpdateStatusBar()
        {
            string message = "";
            long bytes;
            // The text combines the process's private memory size with the number of commands
            // CommandManager holds. It is stored in BraroBexProperties and then read back, so the
            // label shows the stored status text.
            System.Diagnostics.Process proc = System.Diagnostics.Process.GetCurrentProcess();
            bytes = proc.PrivateMemorySize;
            message += string.Format("Memory used: {0:C}.", bytes);

            message += " no of commands:" + CommandManager.GetIntance().GetNoOfCommands();

            BraroBexProperties.GetInstance().SetStatusText(message);

            toolStripStatusLabel1.Text = BraroBexProperties.GetInstance().GetStatusText();
        }

        private void CheckStatus()
        {
            // timer1 ticks on the UI thread, so every check here can touch controls directly. Each
            // tick recomputes all states instead of reacting to individual changes.
            UpdateUndoRedoMenuItemStatus();
            UpdateEditorMenuItemStatus();
            UpdatePrintStatus();
            UpdateFileStatus();
            UpdateZoomStatus();
            UpdateTitle();
            UpdateStatusBar();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            CheckStatus();
        }

        private void exportMultiDiagramsAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The multi-diagram exporter is modal and centred on screen. Errors from it are
                // shown as warnings.
                Form diagramExporter = new MultipleDiagramExporter();
                diagramExporter.StartPosition = FormStartPosition.CenterScreen;
                diagramExporter.ShowDialog();
            }
            catch (Exception ex)
            {
                this.ShowWarningMessage(ex.Message);
            }
        }

        private void unselectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Editor editor = eventManager.GetEditor();
            if (editor != null)
            {
                // Unselect All clears the editor's selection through ResetAllStates. With no
                // current editor nothing happens.
                editor.ResetAllStates();
            }
        }

        private void toolStripComboBox1_Click(object sender, EventArgs e)
        {
        }

        private void toolStripComboBoxZoomRatio_OwnerChanged(object sender, EventArgs e)
        {
            string name = this.toolStripComboBoxZoomRatio.ToString();
        }

        private bool validateZoomText(string newText)
        {
            // Accepts digits followed by one percent sign and nothing else. "150%" matches; "150
            // %", "1.5%" and "150" do not.
            string pattern = @"^([0-9]+)(%)$";
            if (newText != null && System.Text.RegularExpressions.Regex.IsMatch(newText, pattern))
            {
                string valueString = System.Text.RegularExpressions.Regex.Match(newText, pattern).Groups[1].Value;
                // "150%" gives 150 × 0.01 = 1.5. Only the upper end is limited, by MAX_ZOOM_RATIO.
                // A digit string beyond Int32 range makes Convert.ToInt32 throw OverflowException
                // out of this method.
                float value = Convert.ToInt32(valueString) * 0.01f;
                value = Math.Min(BraroBexProperties.MAX_ZOOM_RATIO, value);
                // The text is rewritten from the limited value, truncated to an integer, so
                // "0150%" is shown as "150%" and an over-large entry shows the maximum ratio.
                toolStripComboBoxZoomRatio.Text = ((int)(value * 100.0f)) + "%";
                panelManager.ChangeZoomRatioInPanel(value);
                return true;
            }
            return false;
        }

        private void toolStripComboBoxZoomRatio_DropDownClosed(object sender, EventArgs e)
        {
            // SelectedItem is null when the list closes without a choice. validateZoomText then
            // returns false and nothing changes.
            string newText = (string)toolStripComboBoxZoomRatio.SelectedItem;
            validateZoomText(newText);
        }

        private void toolStripComboBoxZoomRatio_SelectedIndexChanged(object sender, EventArgs e)
        {
            string newText = (string)toolStripComboBoxZoomRatio.SelectedItem;
            // Picking from the list raises this event and DropDownClosed, and both apply the same
            // value.
            toolStripComboBoxZoomRatio.Text = newText;

            validateZoomText(newText);
        }

        private void toolStripComboBoxZoomRatio_KeyUp(object sender, KeyEventArgs e)
        {
            // Typed text is applied only on Return. A bare number gets a percent sign, so "150"
            // becomes "150%". Text that still fails, such as "abc%", is replaced by the stored
            // zoom ratio, for example "100%" right after load.
            if (e.KeyCode == Keys.Return)
            {
                string newText = toolStripComboBoxZoomRatio.Text;
                string pattern = @"^([0-9]+)(%)$";

                if (System.Text.RegularExpressions.Regex.IsMatch(newText, pattern))
                {
                    validateZoomText(newText);
                }
                else
                {
                    newText += "%";
                    if (!validateZoomText(newText))
                    {
                        float lastZoom = BraroBexProperties.GetInstance().GetZoomRatio();
                        toolStripComboBoxZoomRatio.Text = ((int)(lastZoom * 100.0f)) + "%";
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the element add handlers, this passes the resolved package object itself. If the
        /// selected node is not a package, for example a diagram node, the new diagram goes into
        /// the current package. Errors are shown as warnings.
        /// </summary>
        private void AddDiagram(global::BraroBex.BraroBex.Diagrams.Type type)
        {
            try
            {
                String path = GetSelectedNodePath();
                Package package = GetPackage(path);
                if (package == null)
                {
                    package = braroBex.GetCurrentPackage();
                }

                String newDiagramPath = modelManager.ProcessAddDiagram(package, type);
                treeViewManager.SelectTreeNode(package, newDiagramPath);
            }
            catch (Exception ex)
            {
                this.ShowWarningMessage(ex.Message);
            }
        }

        #region Submenu Handler
        private void packageDiagramToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Used by the toolbar's package diagram button. The menu items use the variant below,
            // and both add the same diagram type.
            this.AddDiagram(global::BraroBex.BraroBex.Diagrams.Type.PackageDiagram);
        }

        private void classDiagramToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shared by the Add menu, the tree context menu and the class diagram toolbar button.
            this.AddDiagram(global::BraroBex.BraroBex.Diagrams.Type.ClassDiagram);
        }

        private void useCaseDiagramToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.AddDiagram(global::BraroBex.BraroBex.Diagrams.Type.UseCaseDiagram);
        }

        private void structureDiagramToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void behaviorDiagramToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }


        private void compositeStructureDiagramToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.AddDiagram(global::BraroBex.BraroBex.Diagrams.Type.CompositeStructureDiagram);
        }

        private void componentDiagramToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.AddDiagram(global::BraroBex.BraroBex.Diagrams.Type.ComponentDiagram);
        }

        private void deploymentDiagramToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.AddDiagram(global::BraroBex.BraroBex.Diagrams.Type.DeploymentDiagram);
        }

        private void objectDiagramToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.AddDiagram(global::BraroBex.BraroBex.Diagrams.Type.ObjectDiagram);
        }

        private void packageDiagramToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.AddDiagram(global::BraroBex.BraroBex.Diagrams.Type.PackageDiagram);
        }

        private void activityDiagramToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.AddDiagram(global::BraroBex.BraroBex.Diagrams.Type.ActivityDiagram);
        }

        private void interactionDiagramToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void stateMachineDiagramToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.AddDiagram(global::BraroBex.BraroBex.Diagrams.Type.StateMachineDiagram);
        }

        private void sequenceDiagramToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.AddDiagram(global::BraroBex.BraroBex.Diagrams.Type.SequenceDiagram);
        }

        private void communicationDiagramToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.AddDiagram(global::BraroBex.BraroBex.Diagrams.Type.CommunicationDiagram);
        }

        private void interactionOverviewDiagramToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.AddDiagram(global::BraroBex.BraroBex.Diagrams.Type.InteractionOverviewDiagram);
        }

        private void timingDiagramToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.AddDiagram(global::BraroBex.BraroBex.Diagrams.Type.TimingDiagram);
        }

        #endregion

        private void toolStripContainer3_TopToolStripPanel_Click(object sender, EventArgs e)
        {

        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Preferences are written first, and a failure only shows a warning. The finally
                // block makes sure the unsaved-changes prompt still runs and decides e.Cancel, so
                // preferences are saved even when the close is then cancelled.
                SavePreference();
            }
            catch (Exception ex)
            {
                this.ShowWarningMessage(ex.Message);
            }
            finally
            {
                CloseExistingFile();
                e.Cancel = closeCancelled;
            }
        }

        private void autoAdjustFrameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Editor editor = eventManager.GetEditor();
            if (editor != null)
            {
                // Resizes the current editor's frame. With no editor open the command does
                // nothing.
                editor.AutoResizeFrame();
            }
        }

        private void alignLifelineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Editor editor = eventManager.GetEditor();
            // The type check lets Ctrl+L arrive while any editor is current without failing for
            // editors other than sequence ones.
            if (editor is SequenceDiagramEditor)
            {
                SequenceDiagramEditor sequenceEditor = (SequenceDiagramEditor)editor;
                sequenceEditor.AlignmentLifelineToMinHeight();
            }
        }

        private void verticalSplitContainer_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Each move updates the in-memory properties. The file is written only at close, by
            // SavePreference.
            BraroBexProperties.GetInstance().SetVerticalSplitterDistance(this.verticalSplitContainer.SplitterDistance);
        }

        private void horizontalSplitContainer_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // The horizontal splitter is stored the same way and restored in MainForm_Load.
            BraroBexProperties.GetInstance().SetHorizontalSplitterDistance(this.horizontalSplitContainer.SplitterDistance);
        }

        private void RenameTreeItem()
        {
            // Unlike the rename menu items, this does not look the node up in the model before the
            // edit box opens. It acts on selectedNode when one is recorded.
            mainTreeView.LabelEdit = true;
            if (selectedNode != null)
            {
                selectedNode.BeginEdit();
            }
        }

        private void DeleteTreeItem()
        {
            try
            {
                string path = GetSelectedNodePath();
                modelManager.ProcessRemoveObject(path);
            }
            catch (Exception ex)
            {
                this.ShowWarningMessage(ex.Message);
            }
        }

        private void mainTreeView_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // F2 renames selectedNode, which only a mouse-down updates, so moving through the
                // tree with the keyboard does not change which node is renamed.
                case Keys.F2:
                    this.RenameTreeItem();
                    break;
                case Keys.Delete:
                    break;
            }
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            CommandManager.GetIntance().ClearHistory();
        }

        private void MainForm_Leave(object sender, EventArgs e)
        {
        }

        private void MainForm_MouseDown(object sender, MouseEventArgs e)
        {
        }
    }
}
