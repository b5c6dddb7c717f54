/*
 * Updates an existing tree of TreeNodes in place to match a freshly built one, reusing old node
 * objects wherever a child with the same name and kind exists. Synchronize copies the root's
 * fields, then SynchronizeNodes merges the two child lists in a single pass. That pass inserts new
 * nodes, removes old ones and recurses into matching Package nodes through a new synchronizer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BraroBex.BraroBex;
using BraroBex.BraroBex.ModelElements;
using BraroBex.BraroBex.Diagrams;

namespace BraroBex.UI.TreeView
{
	internal class TreeViewSynchronizer
	{		
		private TreeNode oldTreeNode, newTreeNode;
		
		public TreeViewSynchronizer(TreeNode oldTreeNode, TreeNode newTreeNode)
		{
			this.oldTreeNode = oldTreeNode;
			this.newTreeNode = newTreeNode;
		}

		private void CascadeRemoveModelChangeHandler(TreeNode treeNode)
		{
			if(!(treeNode.Tag is ModelElement))
				return;

			ModelElement modelElement = (ModelElement) treeNode.Tag;
			if(modelElement is Package)
			{
				foreach(TreeNode autoNode in treeNode.Nodes)
				{
					CascadeRemoveModelChangeHandler(autoNode);
				}				
			}
		}

		private void RemoveModelChangeHandler(TreeNode treeNode)
		{
			if(!(treeNode.Tag is ModelElement))
				return;

			ModelElement modelElement = (ModelElement) treeNode.Tag;
		}

		/// <summary>
		/// Only nodes tagged with a ModelElement go further. This synchronizer's own root goes to
		/// RemoveModelChangeHandler, and any other node goes to the cascading walk.
		/// </summary>
		private void CleanDependencies(TreeNode treeNode)
		{
			if(treeNode.Tag is ModelElement)
			{
				ModelElement modelElement = (ModelElement) treeNode.Tag;

				if(modelElement != null)
				{
					if(treeNode == oldTreeNode)
					{
						RemoveModelChangeHandler(treeNode);
						return;
					}
							
					CascadeRemoveModelChangeHandler(treeNode);
				}
			}
		}

		/// <summary>
		/// A match means equal rank and equal name, so either both nodes are Packages or neither
		/// is. Packages recurse to merge their children, while other nodes just take the new node's
		/// fields.
		/// </summary>
		private void SynchronizeNodeElements(TreeNode oldTreeNode, TreeNode newTreeNode)
		{
			if(oldTreeNode.Tag is Package)
			{
				TreeViewSynchronizer treeViewSynchronizer = new TreeViewSynchronizer(oldTreeNode, newTreeNode);
				treeViewSynchronizer.Synchronize();
			}
			else
			{
				oldTreeNode.Name = newTreeNode.Name;
				oldTreeNode.Text = newTreeNode.Text;
				oldTreeNode.ContextMenuStrip = newTreeNode.ContextMenuStrip;
				oldTreeNode.Tag = newTreeNode.Tag;
			}

			CleanDependencies(oldTreeNode);
		}

		private void SynchronizeRoot()
		{
			oldTreeNode.Name = newTreeNode.Name;
			oldTreeNode.Text = newTreeNode.Text;
			oldTreeNode.ContextMenuStrip = newTreeNode.ContextMenuStrip;
			oldTreeNode.Tag = newTreeNode.Tag;
		}		

		private List<string> GetStrings(TreeNode rootTreeNode)
		{
			List<string> strings = new List<string>();

			foreach(TreeNode node in rootTreeNode.Nodes)
			{
				strings.Add(node.Name);
			}

			return strings;
		}

		/// <summary>
		/// Sort rank for siblings: Packages first, then other elements, then Diagrams.
		/// </summary>
		private int GetOrder(TreeNode treeNode)
		{
			if(treeNode.Tag is Diagram)
			{
				return 3;
			}
			else
			if(treeNode.Tag is Package)
			{
				return 1;
			}

			return 2;
		}

		/// <summary>
		/// Ranks by kind first and compares names with String.Compare only within the same kind.
		/// </summary>
		private int CompareNode(TreeNode treeNode0, TreeNode treeNode1, 
		                        string treeNode0String, string treeNode1String)
		{
			int order0 = GetOrder(treeNode0);
			int order1 = GetOrder(treeNode1);

			if(order0 == order1)
			{
				return String.Compare(treeNode0String, treeNode1String);
			}

			if(order0 > order1)
			{
				return 1;
			}

			return -1;
		}
		
		/// <summary>
		/// Merge walk over two child lists, both assumed to be sorted already in CompareNode order.
		/// Nodes are looked up by Name, so sibling names are expected to be distinct. Example with
		/// names of one kind: old [A, C] and new [A, B, C] give A matched, B inserted before C, and
		/// C matched.
		/// </summary>
		private void SynchronizeNodes()
		{
			List<string> oldStrings = GetStrings(oldTreeNode);
			List<string> newStrings = GetStrings(newTreeNode);
			
			int oldIndex = 0;

			for(int newIndex=0; newIndex<newStrings.Count; )
			{
				int compareRes = 0;
				string newString="", oldString="";

				newString = newStrings[newIndex];
				if(oldIndex < oldStrings.Count)
				{
					oldString = oldStrings[oldIndex];
					compareRes = CompareNode(newTreeNode.Nodes[newString], oldTreeNode.Nodes[oldString], newString, oldString);
					
					if(compareRes == 0)
					{
						SynchronizeNodeElements(oldTreeNode.Nodes[oldString], newTreeNode.Nodes[newString]);
						newIndex++;
						oldIndex++;
					}
					else
					if(compareRes < 0)
					{
						// The new node sorts before the current old one, so it goes in at that old
						// node's position and the old index stays put.
						TreeNode insertingTreeNode = newTreeNode.Nodes[newString];
						int index = oldTreeNode.Nodes.IndexOfKey(oldString);

						oldTreeNode.Nodes.Insert(index, insertingTreeNode);
						newIndex++;
					}
					else
					{
						// The old node sorts first and has no counterpart, so it is removed.
						TreeNode deletingTreeNode = oldTreeNode.Nodes[oldStrings[oldIndex]];
						CleanDependencies(deletingTreeNode);
						oldTreeNode.Nodes.RemoveByKey(oldStrings[oldIndex]);
						oldIndex++;
					}
				}
				else
				{
					// The old list is used up, so the remaining new nodes are appended in order.
					TreeNode insertingTreeNode = newTreeNode.Nodes[newString];
					oldTreeNode.Nodes.Add(insertingTreeNode);
					newIndex++;
				}
			}

			// The new list is used up, so every old node still left is removed.
			for( ; oldIndex<oldStrings.Count; oldIndex++)
			{
				TreeNode deletingTreeNode = oldTreeNode.Nodes[oldStrings[oldIndex]];
				CleanDependencies(deletingTreeNode);
				oldTreeNode.Nodes.RemoveByKey(oldStrings[oldIndex]);
			}
		}

		public void Synchronize()
		{
			SynchronizeRoot();
			SynchronizeNodes();
		}
	}
}
