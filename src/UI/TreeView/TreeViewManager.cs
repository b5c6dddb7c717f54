/*
 * Connects a WinForms TreeView to a TreeViewModel built from a root package. SetRootPackage must
 * run before Refresh, OpenFolder or SelectTreeNode, because they use the model. Refresh brings the
 * model in line with the package and replaces the tree's whole node collection with the model's
 * root node. Highlighting works by first resetting every node's colors recursively, then coloring
 * and scrolling to nodes whose Tag is the given diagram or model element. SelectTreeNode finds a
 * node by package and name, selects it, and raises SelectedTreeNodeChange through ChangeSelection.
 */
using BraroBex.UI.Popups;using System;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.ModelElements;
using System.Windows.Forms;
using System.Drawing;

namespace BraroBex.UI.TreeView
{
    class TreeViewManager
    {
        private System.Windows.Forms.TreeView mainTreeView;
        private TreeViewModel treeViewModel;

        public delegate void SelectedTreeNodeChangeHandler(TreeNode treeNode);
        private SelectedTreeNodeChangeHandler selectedTreeNodeChangeHandler;

        public delegate void SelectedTreeNodeRenameHandler(TreeNode treeNode);
        private SelectedTreeNodeRenameHandler selectedTreeNodeRenameHandler;

        
        public TreeViewManager(System.Windows.Forms.TreeView treeView)
        {
            this.mainTreeView = treeView;
            // The TreeView's own selection highlight is hidden while the control lacks focus,
            // which leaves the color changes below as the visible marker.
            this.mainTreeView.HideSelection = true;
        }

        public event SelectedTreeNodeChangeHandler SelectedTreeNodeChange
        {
            add { this.selectedTreeNodeChangeHandler += value; }
            remove { this.selectedTreeNodeChangeHandler -= value; }
        }

        public event SelectedTreeNodeRenameHandler SelectedTreeNodeRename
        {
            add { this.selectedTreeNodeRenameHandler += value; }
            remove { this.selectedTreeNodeRenameHandler -= value; }
        }

        public void AddSelectedTreeNodeChangeHandler(SelectedTreeNodeChangeHandler SelectedTreeNodeChange)
        {
            this.selectedTreeNodeChangeHandler += SelectedTreeNodeChange;
        }
        public void AddSelectedTreeNodeRenameHandler(SelectedTreeNodeRenameHandler SelectedTreeNodeRename)
        {
            this.selectedTreeNodeRenameHandler += SelectedTreeNodeRename;
        }

        public void SetRootPackage(Package package)
        {
            // Each call builds a new model and drops the previous one.
            treeViewModel = new TreeViewModel(package);
        }

        public void Refresh(Package package)
        {
            TreeNode topNode = this.mainTreeView.TopNode;
            treeViewModel.SynchronizeRootPackage(package);
            TreeNode rootNode = treeViewModel.GetRootTreeNode();
            // All existing nodes are removed before the model's root node is added, so the tree
            // shows only the current root.
            mainTreeView.Nodes.Clear();
            mainTreeView.Nodes.Add(rootNode);
        }

        

        /// <summary>
        /// Resets every node at every depth, with children reset before their parent.
        /// </summary>
        private void restoreOriginalColor(TreeNodeCollection treeNodes)
        {
            foreach (TreeNode childNode in treeNodes)
            {
                if (childNode.Nodes.Count > 0)
                    restoreOriginalColor(childNode.Nodes);

               
                    childNode.BackColor = SystemColors.Window;
                    childNode.ForeColor = SystemColors.WindowText;
                
            }
        }

        private void HighlightDiagram(TreeNodeCollection treeNodes, Diagram diagram)
        {
            foreach (TreeNode childNode in treeNodes)
            {
                if (childNode.Nodes.Count > 0)
                    HighlightDiagram(childNode.Nodes,diagram);

                // Tag is typed object, so == compares references: only the node tagged with this
                // exact Diagram instance is highlighted, and every such node is, not only the
                // first.
                if (childNode.Tag is Diagram && childNode.Tag == diagram) {
                    childNode.BackColor = SystemColors.Control;
                    childNode.ForeColor = SystemColors.WindowText;
                    // Expands ancestors and scrolls as needed so the highlighted node can be seen.
                    childNode.EnsureVisible();
                }
                

            }
        }
        private void HighlightModelElement(TreeNodeCollection treeNodes, ModelElement modelElement)
        {
            foreach (TreeNode childNode in treeNodes)
            {
                if (childNode.Nodes.Count > 0)
                    HighlightModelElement(childNode.Nodes, modelElement);

                // Reference comparison on Tag again; an equal but distinct ModelElement object is
                // not highlighted.
                if (childNode.Tag is ModelElement && childNode.Tag == modelElement)
                {
                    childNode.BackColor = SystemColors.Control;
                    childNode.ForeColor = SystemColors.WindowText;
                    childNode.EnsureVisible();
                }
                

            }
        }

        public void SelectDiagram(Diagram diagram)
        {
            // Clears earlier highlights first so only the newly given diagram stays marked.
            restoreOriginalColor(mainTreeView.Nodes);
            HighlightDiagram(mainTreeView.Nodes, diagram);
        }
        
        public void SelectModelElement(ModelElement modelElement) {
            restoreOriginalColor(mainTreeView.Nodes);
            HighlightModelElement(mainTreeView.Nodes, modelElement);
        }

        public void ChangeSelection(TreeNode treeNode)
        {

            // Subscribers are told about the new node before the highlight colors are cleared.
            if (selectedTreeNodeChangeHandler != null)
                selectedTreeNodeChangeHandler(treeNode);
            // After a real selection, any diagram or model-element highlight is removed from the
            // whole tree.
            restoreOriginalColor(mainTreeView.Nodes);
        }

        public void OpenFolder(Package package) {

            treeViewModel.OpenFolder(package); 
        
        }
        public void SelectTreeNode(Package package, String name) {

            // When the model finds no node for this package and name, nothing is selected and no
            // handlers run.
            TreeNode treeNode = treeViewModel.GetTreeNode(package, name);
            if(treeNode != null){
                mainTreeView.SelectedNode = treeNode; 
                ChangeSelection(treeNode); 
            }
        }

        public void Focus() { mainTreeView.Focus(); }

    }
}
