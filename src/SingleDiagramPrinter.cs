using System;
using System.Windows.Forms;
using BraroBex.UI;

namespace BraroBex
{
	/// <summary>
	/// Chooses how the current diagram is laid on the page, then the printer, and prints it through the DiagramPrintDocument.
	/// </summary>
	public class SingleDiagramPrinter : System.Windows.Forms.Form
	{
		protected DiagramPrintDocument diagramPrintDocument;
		protected System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton radioButtonActualSize;
		private System.Windows.Forms.RadioButton radioButtonFitToPageKeepAspectRatio;
		private System.Windows.Forms.RadioButton radioButtonFitToPage;
		private System.Windows.Forms.Button buttonPrint;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.PrintDialog printDialog;

		public SingleDiagramPrinter(DiagramPrintDocument diagramPrintDocument)
		{
			this.diagramPrintDocument = diagramPrintDocument;
			InitializeComponent();
			// The button matching the document's current mode starts checked. If none matches,
			// none is checked, and Print then falls back to ActualSize.
			radioButtonActualSize.Checked = diagramPrintDocument.GetPrintDocumentMode() == PrintDocumentMode.ActualSize;
			radioButtonFitToPageKeepAspectRatio.Checked = diagramPrintDocument.GetPrintDocumentMode() == PrintDocumentMode.FitToPageKeepAspectRatio;
			radioButtonFitToPage.Checked = diagramPrintDocument.GetPrintDocumentMode() == PrintDocumentMode.FitToPage;
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.radioButtonActualSize = new System.Windows.Forms.RadioButton();
			this.radioButtonFitToPageKeepAspectRatio = new System.Windows.Forms.RadioButton();
			this.radioButtonFitToPage = new System.Windows.Forms.RadioButton();
			this.buttonPrint = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.printDialog = new System.Windows.Forms.PrintDialog();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Text = "How should the diagram be printed?";
			// 
			// radioButtonActualSize
			// 
			this.radioButtonActualSize.AutoSize = true;
			this.radioButtonActualSize.Location = new System.Drawing.Point(15, 34);
			this.radioButtonActualSize.Name = "radioButtonActualSize";
			this.radioButtonActualSize.Text = "Actual size";
			this.radioButtonActualSize.UseVisualStyleBackColor = true;
			// 
			// radioButtonFitToPageKeepAspectRatio
			// 
			this.radioButtonFitToPageKeepAspectRatio.AutoSize = true;
			this.radioButtonFitToPageKeepAspectRatio.Location = new System.Drawing.Point(15, 57);
			this.radioButtonFitToPageKeepAspectRatio.Name = "radioButtonFitToPageKeepAspectRatio";
			this.radioButtonFitToPageKeepAspectRatio.Text = "Fit to page (keep aspect ratio)";
			this.radioButtonFitToPageKeepAspectRatio.UseVisualStyleBackColor = true;
			// 
			// radioButtonFitToPage
			// 
			this.radioButtonFitToPage.AutoSize = true;
			this.radioButtonFitToPage.Location = new System.Drawing.Point(15, 80);
			this.radioButtonFitToPage.Name = "radioButtonFitToPage";
			this.radioButtonFitToPage.Text = "Fit to page";
			this.radioButtonFitToPage.UseVisualStyleBackColor = true;
			// 
			// buttonPrint
			// 
			this.buttonPrint.Location = new System.Drawing.Point(15, 112);
			this.buttonPrint.Name = "buttonPrint";
			this.buttonPrint.Size = new System.Drawing.Size(75, 23);
			this.buttonPrint.Text = "Print...";
			this.buttonPrint.UseVisualStyleBackColor = true;
			this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(96, 112);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// printDialog
			// 
			this.printDialog.UseEXDialog = true;
			// 
			// SingleDiagramPrinter
			// 
			this.AcceptButton = this.buttonPrint;
			this.CancelButton = this.buttonCancel;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(260, 147);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonPrint);
			this.Controls.Add(this.radioButtonFitToPage);
			this.Controls.Add(this.radioButtonFitToPageKeepAspectRatio);
			this.Controls.Add(this.radioButtonActualSize);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SingleDiagramPrinter";
			this.Text = "Print Diagram";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Give the document what it prints before the printer is chosen.
		/// </summary>
		protected virtual void PrepareDocument()
		{
		}

		/// <summary>
		/// Works in this order: PrepareDocument, then the layout mode, then the printer dialog.
		/// </summary>
		private void buttonPrint_Click(object sender, EventArgs e)
		{
			// This runs before the printer is chosen, so the document keeps this selection even
			// when that dialog is cancelled.
			PrepareDocument();
			if (radioButtonFitToPage.Checked)
			{
				diagramPrintDocument.SetPrintDocumentMode(PrintDocumentMode.FitToPage);
			}
			else if (radioButtonFitToPageKeepAspectRatio.Checked)
			{
				diagramPrintDocument.SetPrintDocumentMode(PrintDocumentMode.FitToPageKeepAspectRatio);
			}
			else
			{
				diagramPrintDocument.SetPrintDocumentMode(PrintDocumentMode.ActualSize);
			}

			printDialog.Document = diagramPrintDocument;
			// The form closes only after a print. Cancelling the printer dialog leaves it open.
			if (printDialog.ShowDialog(this) == DialogResult.OK)
			{
				// the document is shared with the print preview, whose controller Mono leaves on it
				diagramPrintDocument.PrintController = new System.Drawing.Printing.StandardPrintController();
				diagramPrintDocument.Print();
				DialogResult = DialogResult.OK;
				Close();
			}
		}
	}
}
