/*
 * A dialog for choosing which sequence diagram a LocationInlineInteraction refers to. On load, it
 * builds a tree of nested packages and their sequence diagrams from the application's root
 * package, after a "None" node. Siblings are ordered packages first, then other model elements,
 * then diagrams, each alphabetically. SetLocationInlineInteraction must be called before OK or
 * Cancel, since both handlers use the interaction and Cancel restores the diagram captured there.
 */
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex;
using System;
using System.Windows.Forms;
using System.Drawing;
using BraroBex.BraroBex.ModelElements;
using System.Collections.Generic;

namespace BraroBex.UI.Popups {
    public class ChooseSequenceDiagram : Form {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.ImageList treeViewImageList;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

        /// <summary>
        /// The interaction that OK and Cancel write to.
        /// </summary>
        private LocationInlineInteraction locationInlineInteraction;
        /// <summary>
        /// The diagram the interaction held when this dialog was given it, which Cancel writes
        /// back.
        /// </summary>
        private Diagram originalSequenceDiagram;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Enter and Escape map to OK and Cancel through AcceptButton and CancelButton. Cancel's
        /// DialogResult closes the form without an explicit Close.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.treeViewImageList = new System.Windows.Forms.ImageList(this.components);
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(355, 313);
            this.treeView1.TabIndex = 0;
            this.treeView1.AfterSelect += this.treeView1_AfterSelect;
            // 
            // treeViewImageList
            // 
            this.treeViewImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.treeViewImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.treeViewImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.AutoSize = true;
            this.buttonOK.Location = new System.Drawing.Point(158, 321);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(89, 29);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += this.buttonOK_Click;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(253, 321);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(87, 29);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += this.buttonCancel_Click;
            // 
            // ChooseSequenceDiagram
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(352, 365);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.treeView1);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ChooseSequenceDiagram";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Choose A Sequence Diagram";
            this.Load += this.ChooseSequenceDiagram_Load;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public ChooseSequenceDiagram() : base() {
            InitializeComponent();
        }

        /// <summary>
        /// Must be called before the dialog is shown, so that the original diagram is captured
        /// before any change.
        /// </summary>
        public void SetLocationInlineInteraction(LocationInlineInteraction locationInlineInteraction) {
            this.locationInlineInteraction = locationInlineInteraction;
            this.originalSequenceDiagram = locationInlineInteraction.GetSequenceDiagram();
        }

        /// <summary>
        /// Builds the whole package tree recursively from the application's root package, which
        /// comes from the session singleton.
        /// </summary>
        private TreeNode ConstructRootTreeNode2() {
            TreeNode retval = new TreeNode();
            BraroBexApplication application = Session.GetInstance().GetApplication();
            retval = this.ConstructTreeNode(application.GetRootPackage());
            return retval;
        }

        /// <summary>
        /// The "None" node has no Tag, which is how buttonOK_Click recognises it.
        /// </summary>
        private void ChooseSequenceDiagram_Load(object sender, EventArgs e) {
            TreeNode original = ConstructRootTreeNode2();
            treeView1.Nodes.Add(new TreeNode("None"));
            treeView1.Nodes.Add(original);
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e) {
        }

        /// <summary>
        /// Counts the earlier groups, then counts the siblings in the node's own group whose names
        /// compare less than or equal to its name. With packages [A, C] and a diagram X, a new
        /// diagram "B" gets index 2 + 0 = 2, just before X.
        /// </summary>
        private int GetInsertIndex(TreeNode parentTreeNode, TreeNode treeNode) {
            int index = 0;
            List<string> packageStrings = GetPackageStrings(parentTreeNode);
            List<string> nonPackageModelElementStrings = GetNonPackageModelElementStrings(parentTreeNode);
            List<string> diagramStrings = GetDiagramStrings(parentTreeNode);

            // An equal name does not stop the loop, so a duplicate is placed after the existing
            // one.
            if (treeNode.Tag is Package) {
                foreach (string packageString in packageStrings) {
                    if (String.Compare(treeNode.Name, packageString) < 0) {
                        break;
                    } else {
                        index++;
                    }
                }
            } else if (treeNode.Tag is ModelElement) {
                // Non-package model elements are placed after all the packages.
                index += packageStrings.Count;
                foreach (string nonPackageModelElementString in nonPackageModelElementStrings) {
                    if (String.Compare(treeNode.Name, nonPackageModelElementString) < 0) {
                        break;
                    } else {
                        index++;
                    }
                }
            } else if (treeNode.Tag is Diagram) {
                // Diagrams are placed after both earlier groups. A node whose tag matches no group
                // gets index 0.
                index += nonPackageModelElementStrings.Count + packageStrings.Count;
                foreach (string diagramString in diagramStrings) {
                    if (String.Compare(treeNode.Name, diagramString) < 0) {
                        break;
                    } else {
                        index++;
                    }
                }
            }
            return index;
        }

        /// <summary>
        /// Inserting at the computed index keeps each parent's children sorted without re-sorting
        /// them later.
        /// </summary>
        private void AddTreeNode(TreeNode parentTreeNode, TreeNode treeNode) {
            int index = GetInsertIndex(parentTreeNode, treeNode);
            parentTreeNode.Nodes.Insert(index, treeNode);
        }

        /// <summary>
        /// Only child packages, which recurse, and SequenceDiagram diagrams are added. Other model
        /// elements are skipped.
        /// </summary>
        private TreeNode ConstructTreeNode(Package package) {
            TreeNode treeNode = new TreeNode(package.GetName() + "(" + package.GetModelElementTypeString() + ")");
            treeNode.Name = package.GetName();
            treeNode.Tag = package;
            treeNode.ImageKey = "packageClose";
            treeNode.SelectedImageKey = "packageClose";

            List<ModelElement> modelElements = package.GetModelElements();
            foreach (ModelElement modelElement in modelElements) {
                if (modelElement is Package) {
                    TreeNode childTreeNode = this.CreateTreeNode(modelElement);
                    if (childTreeNode != null) {
                        AddTreeNode(treeNode, childTreeNode);
                    }
                }
            }
            List<Diagram> diagrams = package.GetDiagrams();
            foreach (Diagram diagram in diagrams) {
                if (diagram is SequenceDiagram) {
                    TreeNode childTreeNode = this.CreateTreeNode(diagram);
                    if (childTreeNode != null) {
                        AddTreeNode(treeNode, childTreeNode);
                    }
                }
            }

            return treeNode;
        }

        /// <summary>
        /// Packages are sent to ConstructTreeNode, so they get their whole subtree. Other elements
        /// get a single node whose image key is their type string.
        /// </summary>
        private TreeNode CreateTreeNode(ModelElement modelElement) {
            TreeNode treeNode = null;
            if (modelElement is Package) {
                treeNode = this.ConstructTreeNode((Package)modelElement);
            } else {
                treeNode = new TreeNode(modelElement.GetName() + "(" + modelElement.GetModelElementTypeString() + ")");
                treeNode.Name = modelElement.GetName();
                treeNode.Tag = modelElement;
                treeNode.ImageKey = modelElement.GetModelElementTypeString();
                treeNode.SelectedImageKey = modelElement.GetModelElementTypeString();
            }
            return treeNode;
        }

        private TreeNode CreateTreeNode(Diagram diagram) {
            TreeNode treeNode = new TreeNode(diagram.GetName() + "(" + diagram.GetDiagramTypeName() + ")");
            treeNode.Name = diagram.GetName();
            treeNode.Tag = diagram;
            treeNode.ImageKey = diagram.GetDiagramTypeName();
            treeNode.SelectedImageKey = diagram.GetDiagramTypeName();
            return treeNode;
        }

        /// <summary>
        /// Sorted names of the package children directly under the node, used to count positions in
        /// GetInsertIndex.
        /// </summary>
        private List<string> GetPackageStrings(TreeNode rootTreeNode) {
            List<string> packageStrings = new List<string>();
            foreach (TreeNode treeNode in rootTreeNode.Nodes) {
                if (treeNode.Tag is Package) {
                    packageStrings.Add(treeNode.Name);
                }
            }
            packageStrings.Sort();
            return packageStrings;
        }

        private List<string> GetNonPackageModelElementStrings(TreeNode rootTreeNode) {
            List<string> nonPackageModelElementStrings = new List<string>();
            foreach (TreeNode treeNode in rootTreeNode.Nodes) {
                if (treeNode.Tag is ModelElement && !(treeNode.Tag is Package)) {
                    nonPackageModelElementStrings.Add(treeNode.Name);
                }
            }
            nonPackageModelElementStrings.Sort();
            return nonPackageModelElementStrings;
        }

        private List<string> GetDiagramStrings(TreeNode rootTreeNode) {
            List<string> diagramStrings = new List<string>();
            foreach (TreeNode treeNode in rootTreeNode.Nodes) {
                if (treeNode.Tag is Diagram) {
                    diagramStrings.Add(treeNode.Name);
                }
            }
            diagramStrings.Sort();
            return diagramStrings;
        }

        /// <summary>
        /// A diagram node sets that diagram and the "None" node clears it. A package node or no
        /// selection leaves the interaction unchanged and just closes the dialog.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e) {
            if (treeView1.SelectedNode == null) {
                this.Close();
                return;
            }
            if (treeView1.SelectedNode.Tag is Diagram) {
                Diagram sequenceDiagram = (Diagram)treeView1.SelectedNode.Tag;
                this.locationInlineInteraction.SetSequenceDiagram(sequenceDiagram);
            } else if (treeView1.SelectedNode.Tag == null) {
                this.locationInlineInteraction.SetSequenceDiagram(null);
            }
            this.Close();
        }

        /// <summary>
        /// Writes back the diagram captured when the interaction was set, so the interaction ends
        /// as it was before the dialog opened.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e) {
            this.locationInlineInteraction.SetSequenceDiagram(this.originalSequenceDiagram);
        }
    }
}
