/*
 * Builds a WinForms TreeNode hierarchy that mirrors a package. Each package node holds its model
 * elements and then its diagrams, and nested packages are built recursively. Within a parent,
 * children stay grouped as packages, then other model elements, then diagrams, each group sorted
 * by name through the computed insert index. A dictionary maps every package to its node for
 * OpenFolder and GetTreeNode lookups. SynchronizeRootPackage syncs a freshly built tree into the
 * existing one and then rebuilds that dictionary so the lookups match the current nodes.
 */
using System.Collections.Generic;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.ModelElements;
using Type = BraroBex.BraroBex.ModelElements.Type;

namespace BraroBex.UI.TreeView
{
	using System.Windows.Forms;

	class TreeViewModel
	{
		private TreeNode treeNode;
		/// <summary>
		/// Maps each package to its node. It is filled by walking package nodes only.
		/// </summary>
		private Dictionary<Package, TreeNode> packageTreeNodeTable;

		public TreeViewModel(Package package)
		{
			treeNode = ConstructTreeNode(package);
			packageTreeNodeTable = new Dictionary<Package, TreeNode>();
			UpdateTreeNodeTable(packageTreeNodeTable, treeNode);
		}

		public TreeNode GetRootTreeNode()
		{
			return treeNode;
		}

		public void OpenFolder(Package package)
		{
			// The dictionary indexer throws KeyNotFoundException for a package that is not in the
			// table.
			TreeNode treeNode = packageTreeNodeTable[package];
			treeNode.Expand();
		}

		public void UpdatePackageTreeNode(Package package)
		{
            TreeNode oldTreeNode = this.treeNode;
            // A whole new tree is built from the package and handed, together with the existing
            // root, to TreeViewSynchronizer. this.treeNode itself is not replaced.
            TreeNode newTreeNode = ConstructTreeNode(package);

			if (oldTreeNode != null && newTreeNode != null)
			{
				TreeViewSynchronizer treeViewSynchronizer = new TreeViewSynchronizer(oldTreeNode, newTreeNode);
				treeViewSynchronizer.Synchronize();
			}
		}

		private void UpdateTreeNodeTable(Dictionary<Package, TreeNode> packageTreeNodeTable, TreeNode treeNode)
		{
			// Recursion stops at non-package nodes, so model elements and diagrams never enter the
			// table. Add throws if the same package is reached twice.
			if (!(treeNode.Tag is Package))
			{
				return;
			}

			Package package = (Package)treeNode.Tag;
			packageTreeNodeTable.Add(package, treeNode);
			foreach (TreeNode subTreeNode in treeNode.Nodes)
			{
				UpdateTreeNodeTable(packageTreeNodeTable, subTreeNode);
			}
		}

		private TreeNode ConstructTreeNode(Package package)
		{
            // A name X with type string T gives the label X(T). Name keeps the bare X, which is
            // used for sorting and lookup.
            TreeNode currentTreeNode = new TreeNode(package.GetName()+"("+package.GetModelElementTypeString()+")");
			currentTreeNode.Name = package.GetName();
			currentTreeNode.Tag = package;
			currentTreeNode.ContextMenuStrip = TreeNodeComponents.GetInstance().PackageContextMenuStrip;

			// Package nodes always start with the packageClose image key.
			currentTreeNode.ImageKey = "packageClose";
			currentTreeNode.SelectedImageKey = "packageClose";

			// Model elements go in before diagrams. AddTreeNode puts each child in its sorted
			// slot, so the order of the package's lists does not matter.
			List<ModelElement> modelElements = package.GetModelElements();
            foreach (ModelElement modelElement in modelElements)
			{
				TreeNode newTreeNode = CreateTreeNode(modelElement);
				if (newTreeNode != null)
				{
					AddTreeNode(currentTreeNode, newTreeNode);
				}
			}

			List<Diagram> diagrams = package.GetDiagrams();
            foreach (Diagram diagram in diagrams)
			{
				TreeNode newTreeNode = CreateTreeNode(diagram);
				if (newTreeNode != null)
				{
					AddTreeNode(currentTreeNode, newTreeNode);
				}
			}

			return currentTreeNode;
		}

		private TreeNode CreateTreeNode(ModelElement modelElement)
		{
			TreeNode retTreeNode = null;
            if (modelElement is Package)
			{
                // Nested packages recurse through ConstructTreeNode, which builds their whole
                // subtree here.
                retTreeNode = ConstructTreeNode((Package)modelElement);
			}
			else
			{
                retTreeNode = new TreeNode(modelElement.GetName()+"("+modelElement.GetModelElementTypeString()+")");
                retTreeNode.Name = modelElement.GetName();
                retTreeNode.Tag = modelElement;
                retTreeNode.ContextMenuStrip = TreeNodeComponents.GetInstance().NonPackageModelElementContextMenuStrip;

                // The element's type string doubles as the key looked up in the tree's image list.
                retTreeNode.ImageKey = modelElement.GetModelElementTypeString();
                retTreeNode.SelectedImageKey = modelElement.GetModelElementTypeString();
			}

			return retTreeNode;
		}

		private TreeNode CreateTreeNode(Diagram diagram)
		{
			TreeNode retTreeNode = new TreeNode(diagram.GetName()+"("+diagram.GetDiagramTypeName()+")");
			retTreeNode.Name = diagram.GetName();
			retTreeNode.ContextMenuStrip = TreeNodeComponents.GetInstance().DiagramContextMenuStrip;
			retTreeNode.Tag = diagram;

			retTreeNode.ImageKey = diagram.GetDiagramTypeName();
			retTreeNode.SelectedImageKey = diagram.GetDiagramTypeName();

			return retTreeNode;
		}

		private List<string> GetPackageStrings(TreeNode rootTreeNode)
		{
			// Collects the names of direct children tagged with a Package, sorted by the default
			// string comparer.
			List<string> retList = new List<string>();

			foreach (TreeNode treeNode in rootTreeNode.Nodes)
			{
                if (treeNode.Tag is Package)
				{
					retList.Add(treeNode.Name);
				}
			}

			retList.Sort();
			return retList;
		}

		/// <summary>
		/// Excludes packages explicitly, because a Package is also a ModelElement.
		/// </summary>
		private List<string> GetNonPackageModelElementStrings(TreeNode rootTreeNode)
		{
			List<string> retList = new List<string>();

			foreach (TreeNode treeNode in rootTreeNode.Nodes)
			{
                if (treeNode.Tag is ModelElement && !(treeNode.Tag is Package))
                {
                    retList.Add(treeNode.Name);
                }
			}

			retList.Sort();
			return retList;
		}

		private List<string> GetDiagramStrings(TreeNode rootTreeNode)
		{
			List<string> retList = new List<string>(); 

			foreach (TreeNode treeNode in rootTreeNode.Nodes)
			{
				if (treeNode.Tag is Diagram)
				{
					retList.Add(treeNode.Name);
				}
			}

			retList.Sort();
			return retList;
		}

		private void AddTreeNode(TreeNode parentTreeNode, TreeNode treeNode)
		{
			int insertIndex =  GetInsertIndex(parentTreeNode, treeNode);
			parentTreeNode.Nodes.Insert(insertIndex, treeNode);
		}
		
		/// <summary>
		/// For example, take a diagram named B in a parent with 2 packages, 3 other elements and
		/// diagrams A and C. The index starts at 5; B is not less than A, so it becomes 6; B is
		/// less than C, so the loop stops and B is inserted at 6. Equal names go after existing
		/// ones.
		/// </summary>
		private int GetInsertIndex(TreeNode parentTreeNode, TreeNode treeNode)
		{
			int retIndex = 0;			

			List<string> packageStrings = GetPackageStrings(parentTreeNode);
			List<string> nonPackageModelElementStrings = GetNonPackageModelElementStrings(parentTreeNode);
			List<string> diagramsStrings = GetDiagramStrings(parentTreeNode);

            // Package is tested first because a Package also matches the ModelElement branch.
            if (treeNode.Tag is Package)
			{
				foreach (string packageString in packageStrings)
				{
					if (string.Compare(treeNode.Name, packageString) < 0)
					{
						break;
					}

					retIndex++;
				}
			}
            else if (treeNode.Tag is ModelElement)
			{
				retIndex += packageStrings.Count;
				foreach (string nonPackageModelElementString in nonPackageModelElementStrings)
				{
					if (string.Compare(treeNode.Name, nonPackageModelElementString) < 0)
					{
						break;
					}

					retIndex++;
				}
			}
			else if (treeNode.Tag is Diagram)
			{
				retIndex += nonPackageModelElementStrings.Count+packageStrings.Count;
				foreach (string diagramString in diagramsStrings)
				{
					if (string.Compare(treeNode.Name, diagramString) < 0)
					{
						break;
					}

					retIndex++;
				}
			}

			return retIndex;
		}

		public TreeNode GetTreeNode(Package package, string name)
		{
			// Searches only the direct children of the package's node for an exact Name match and
			// returns null if none matches. The indexer throws if the package is not in the table.
			TreeNode packageTreeNode = packageTreeNodeTable[package];
			foreach (TreeNode treeNode in packageTreeNode.Nodes)
			{
				if (treeNode.Name == name)
				{
					return treeNode;
				}
			}

			return null;
		}

		public void SynchronizeRootPackage(Package package)
        {
            UpdatePackageTreeNode(package);

            // The table is rebuilt from scratch from the root node after syncing, so its entries
            // point at the current nodes.
            this.packageTreeNodeTable = new Dictionary<Package, TreeNode>();
            UpdateTreeNodeTable(packageTreeNodeTable, treeNode);
        }
    }
}
