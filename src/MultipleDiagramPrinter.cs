using System.Collections.Generic;
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;
using BraroBex.UI;

namespace BraroBex
{
	/// <summary>
	/// A SingleDiagramPrinter that first lets the user tick the diagrams of the project to print (listed as in MultipleDiagramExporter).
	/// </summary>
	public class MultipleDiagramPrinter : SingleDiagramPrinter
	{
		/// <summary>
		/// The list is created here but added to Controls only after the shift loop below, so it
		/// keeps its place at y = 30 while everything else moves down.
		/// </summary>
		private System.Windows.Forms.CheckedListBox checkedListBoxDiagrams;
		private List<uint> diagramIDs;

		public MultipleDiagramPrinter(DiagramPrintDocument diagramPrintDocument)
			: base(diagramPrintDocument)
		{
			this.checkedListBoxDiagrams = new System.Windows.Forms.CheckedListBox();
			this.checkedListBoxDiagrams.CheckOnClick = true;
			this.checkedListBoxDiagrams.Location = new System.Drawing.Point(12, 30);
			this.checkedListBoxDiagrams.Name = "checkedListBoxDiagrams";
			this.checkedListBoxDiagrams.Size = new System.Drawing.Size(300, 164);
			// Every control but the heading moves down 180 to clear the list (30 + 164 = 194); the
			// client height grows by the same 180 further down.
			foreach (Control control in Controls)
			{
				if (control != label1)
					control.Top += 180;
			}
			this.label1.Text = "Which diagrams would you like to print, and how?";
			this.Controls.Add(this.checkedListBoxDiagrams);
			this.ClientSize = new System.Drawing.Size(324, ClientSize.Height + 180);
			this.Name = "MultipleDiagramPrinter";
			this.Text = "Print Multiple Diagrams";

			SortedList<string, uint> sortedListDiagrams = new SortedList<string, uint>();
			foreach (KeyValuePair<uint, Diagram> kvp in DiagramDatabase.GetInstance().GetDatabase())
			{
				// The tab and ID make each key unique, so two diagrams with the same name do not
				// make Add throw; order is by name, then by ID compared as text.
				sortedListDiagrams.Add(kvp.Value.GetName() + "\t" + kvp.Value.GetID(), kvp.Value.GetID());
			}
			// Kept in the same order as the list items, so a list index is also an index into
			// diagramIDs.
			diagramIDs = new List<uint>(sortedListDiagrams.Values);
			foreach (string key in sortedListDiagrams.Keys)
			{
				// The shown name is cut at the first tab. Every diagram starts ticked.
				checkedListBoxDiagrams.Items.Add(key.Substring(0, key.IndexOf('\t')), true);
			}
		}

		/// <summary>
		/// Only ticked diagrams are passed, in list order; with none ticked the document gets an
		/// empty list.
		/// </summary>
		protected override void PrepareDocument()
		{
			List<uint> checkedIDs = new List<uint>();
			foreach (int index in checkedListBoxDiagrams.CheckedIndices)
			{
				checkedIDs.Add(diagramIDs[index]);
			}
			diagramPrintDocument.SetDiagrams(checkedIDs);
		}
	}
}
