/*
 * Lets the user pick diagrams from the diagram database and write each one as an image file into a
 * chosen folder. On load, every diagram is listed by name, sorted and checked, and
 * diagramIndexIDPairs records which diagram ID sits at each list position. Export asks for a
 * folder and maps the selected radio button to an image format. exportDiagrams then builds a
 * cleaned-up file name for each checked diagram, settles clashes with existing files through
 * dialogs, and passes the path to a DiagramExporter. The form closes after an export run or on
 * Cancel.
 */
using System;
using System.Windows.Forms;
using BraroBex.BraroBex;
using BraroBex.UI;

namespace BraroBex
{
	public class MultipleDiagramExporter : System.Windows.Forms.Form
	{
		private System.Windows.Forms.CheckedListBox checkedListBoxDiagrams;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button buttonExport;
		private System.Windows.Forms.Button buttonCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.FolderBrowserDialog exportFolderBrowserDialog;
		private System.Windows.Forms.RadioButton radioButtonBmp;
		private System.Windows.Forms.RadioButton radioButtonPng;
		private System.Windows.Forms.RadioButton radioButtonGif;
		/// <summary>
		/// Maps a position in checkedListBoxDiagrams to its diagram ID. The Load handler fills it
		/// in the same order the items are added, so CheckedIndices can be turned back into IDs.
		/// </summary>
		private System.Collections.Generic.SortedList<int, uint> diagramIndexIDPairs;
		
		/// <summary>
		/// Designer components are disposed only on an explicit dispose; the base class handles the
		/// rest.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}		
		
		private void InitializeComponent()
		{
            this.checkedListBoxDiagrams = new System.Windows.Forms.CheckedListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonExport = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.exportFolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.radioButtonBmp = new System.Windows.Forms.RadioButton();
            this.radioButtonPng = new System.Windows.Forms.RadioButton();
            this.radioButtonGif = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // checkedListBoxDiagrams
            // 
            this.checkedListBoxDiagrams.CheckOnClick = true;
            this.checkedListBoxDiagrams.FormattingEnabled = true;
            this.checkedListBoxDiagrams.Location = new System.Drawing.Point(12, 34);
            this.checkedListBoxDiagrams.Name = "checkedListBoxDiagrams";
            this.checkedListBoxDiagrams.Size = new System.Drawing.Size(403, 274);
            this.checkedListBoxDiagrams.TabIndex = 0;
            this.checkedListBoxDiagrams.SelectedIndexChanged += new System.EventHandler(this.checkedListBox1_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(203, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Which diagrams would you like to export?";
            // 
            // buttonExport
            // 
            this.buttonExport.Location = new System.Drawing.Point(15, 351);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(75, 23);
            this.buttonExport.TabIndex = 2;
            this.buttonExport.Text = "Export...";
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.button1_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(96, 351);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.button2_Click);
            // 
            // radioButtonBmp
            // 
            this.radioButtonBmp.AutoSize = true;
            this.radioButtonBmp.Checked = true;
            this.radioButtonBmp.Location = new System.Drawing.Point(12, 314);
            this.radioButtonBmp.Name = "radioButtonBmp";
            this.radioButtonBmp.Size = new System.Drawing.Size(84, 17);
            this.radioButtonBmp.TabIndex = 4;
            this.radioButtonBmp.TabStop = true;
            this.radioButtonBmp.Text = "BMP (*.bmp)";
            this.radioButtonBmp.UseVisualStyleBackColor = true;
            // 
            // radioButtonPng
            // 
            this.radioButtonPng.AutoSize = true;
            this.radioButtonPng.Location = new System.Drawing.Point(102, 314);
            this.radioButtonPng.Name = "radioButtonPng";
            this.radioButtonPng.Size = new System.Drawing.Size(82, 17);
            this.radioButtonPng.TabIndex = 5;
            this.radioButtonPng.Text = "PNG (*.png)";
            this.radioButtonPng.UseVisualStyleBackColor = true;
            // 
            // radioButtonGif
            // 
            this.radioButtonGif.AutoSize = true;
            this.radioButtonGif.Location = new System.Drawing.Point(190, 314);
            this.radioButtonGif.Name = "radioButtonGif";
            this.radioButtonGif.Size = new System.Drawing.Size(69, 17);
            this.radioButtonGif.TabIndex = 6;
            this.radioButtonGif.Text = "GIF (*.gif)";
            this.radioButtonGif.UseVisualStyleBackColor = true;
            // 
            // MultipleDiagramExporter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(427, 386);
            this.Controls.Add(this.radioButtonGif);
            this.Controls.Add(this.radioButtonPng);
            this.Controls.Add(this.radioButtonBmp);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonExport);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.checkedListBoxDiagrams);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "MultipleDiagramExporter";
            this.Text = "Export Multiple Diagrams";
            this.Load += new System.EventHandler(this.MultipleDiagramExporter_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		
		public MultipleDiagramExporter()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void checkedListBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void MultipleDiagramExporter_Load(object sender, System.EventArgs e)
		{
			System.Collections.Generic.Dictionary<uint, BraroBex.Diagrams.Diagram> dictionaryDiagrams = 
				BraroBex.Diagrams.DiagramDatabase.GetInstance().GetDatabase();

			System.Collections.Generic.SortedList<string, uint> sortedListDiagrams = 
				new System.Collections.Generic.SortedList<string, uint>();
			
			BraroBex.Diagrams.Diagram diagram;
			foreach(System.Collections.Generic.KeyValuePair<uint, BraroBex.Diagrams.Diagram> kvp in dictionaryDiagrams)
			{
				diagram = kvp.Value;

				// The tab and ID are appended so that two diagrams with the same name still get
				// distinct keys, since SortedList.Add throws on a duplicate key. Entries still
				// sort by name first. Example: "B" with ID 1 and "A" with ID 7 become "A\t7" and
				// "B\t1".
				sortedListDiagrams.Add(diagram.GetName()+"\t"+diagram.GetID(), diagram.GetID());
			}

			diagramIndexIDPairs = new System.Collections.Generic.SortedList<int, uint>();
			string diagramName;
			int index = 0;
			foreach(System.Collections.Generic.KeyValuePair<string, uint> kvp in sortedListDiagrams)
			{
				// Positions follow the sorted order, so in that example position 0 maps to ID 7
				// and position 1 to ID 1.
				diagramIndexIDPairs.Add(index, kvp.Value);
				diagramName = kvp.Key;
				// Cuts the key at the first tab so only the name is shown, and each item starts
				// checked.
				diagramName = diagramName.Substring(0, diagramName.IndexOf('\t'));
				checkedListBoxDiagrams.Items.Add(diagramName, true);
				index++;
			}
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Returns the extension for the four formats compared here. Any other format yields an
		/// empty suffix, so the file gets no extension.
		/// </summary>
		private string GetSuffix(System.Drawing.Imaging.ImageFormat imageFormat)
		{
			string suffix="";
			if(imageFormat == System.Drawing.Imaging.ImageFormat.Bmp)
			{
				suffix=".bmp";
			}
			else 
			if(imageFormat == System.Drawing.Imaging.ImageFormat.Png)
			{
				suffix=".png";
			}
			else 
				if(imageFormat == System.Drawing.Imaging.ImageFormat.Gif)
			{
				suffix=".gif";
			}
			else 
				if(imageFormat == System.Drawing.Imaging.ImageFormat.Wmf)
			{
				suffix=".wmf";
			}

			return suffix;
		}
		
		/// <summary>
		/// Replaces each character the platform forbids in file names or paths with an underscore,
		/// one character at a time. On Windows, "A/B:C" becomes "A_B_C".
		/// </summary>
		public string ReplaceInvalidFilenameCharacter(string filename)
		{
			foreach(char c in System.IO.Path.GetInvalidFileNameChars())
			{
				filename = filename.Replace(c.ToString(), "_");
			}

			foreach(char c in System.IO.Path.GetInvalidPathChars())
			{
				filename = filename.Replace(c.ToString(), "_");
			}

			return filename;
		}
		
		private void exportDiagrams(string folderName, System.Drawing.Imaging.ImageFormat imageFormat)
		{
			bool replaceAll=false;
			int diagramIndex;
			uint diagramID;
			BraroBex.Diagrams.Diagram diagram;
			UI.DiagramExporter diagramExporter;
			string originalFileName, fileName, filePath;

			// i counts checked items, not list positions, and it also numbers the file names.
			for(int i=0; i<checkedListBoxDiagrams.CheckedIndices.Count; i++)
			{
				diagramIndex = checkedListBoxDiagrams.CheckedIndices[i];
				diagramID = diagramIndexIDPairs[diagramIndex];
				diagram = BraroBex.Diagrams.DiagramDatabase.GetInstance().GetDiagramByID(diagramID);

				diagramExporter = new UI.DiagramExporter(diagram);

				// The name plus the zero-padded checked position keeps file names distinct even
				// when diagrams share a name. The second checked diagram "Main" exported as PNG
				// becomes "Main_0001.png".
				originalFileName = diagram.GetName()+"_"+i.ToString().PadLeft(4, '0') + GetSuffix(imageFormat);
				fileName = ReplaceInvalidFilenameCharacter(originalFileName);
				
				filePath = System.IO.Path.Combine(folderName, fileName);

				// A directory at this path can't be overwritten, so the user is told and this
				// diagram is skipped.
				if(System.IO.Directory.Exists(filePath))
				{	
					MessageBox.Show("Directory " + filePath + " already exists!", "BraroBex",
					                                            MessageBoxButtons.OK, MessageBoxIcon.Error);					
					continue;	
				}
				else
				if(System.IO.File.Exists(filePath))
				{
					// Until replaceAll is set, each clash is asked about. Only Yes replaces the
					// file; any other answer leaves it and moves on to the next checked diagram.
					if(!replaceAll)
					{
						DialogResult dialogueResult = 
							MessageBox.Show("File " + filePath + " already exists\r\n" +
						                			 "Do you want to replace it?", "BraroBex", 
						                                            MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
	
						if(dialogueResult == DialogResult.Yes)
						{
							DialogResult dialogResult2 = 
								MessageBox.Show("Do you want to replace all files?", "BraroBex", 
						                                            MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

							// Yes here stops the prompts for later clashes. The current file is
							// replaced whatever this answer is.
							if(dialogResult2 == DialogResult.Yes)
							{
								replaceAll = true;
							}

							// The old file is deleted before Export writes the new one at the same
							// path.
							System.IO.File.Delete(filePath);
							diagramExporter.Export(filePath, imageFormat);
						}
					}
					else
					{
						System.IO.File.Delete(filePath);
						diagramExporter.Export(filePath, imageFormat);
					}
				}
				else
				{
					diagramExporter.Export(filePath, imageFormat);
				}
			}
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			// Cancelling the folder dialog leaves the form open; after OK, the form closes once
			// exporting returns.
			DialogResult result = exportFolderBrowserDialog.ShowDialog();
			if(result == DialogResult.OK)
			{
				string folderTextBoxText = exportFolderBrowserDialog.SelectedPath;

				// radioButtonBmp starts checked, so one of the three formats is normally chosen.
				if(radioButtonBmp.Checked == true)
				{
					exportDiagrams(folderTextBoxText, System.Drawing.Imaging.ImageFormat.Bmp);
				}
				else
				if(radioButtonPng.Checked == true)
				{
					exportDiagrams(folderTextBoxText, System.Drawing.Imaging.ImageFormat.Png);
				}
				else
				if(radioButtonGif.Checked == true)
				{
					exportDiagrams(folderTextBoxText, System.Drawing.Imaging.ImageFormat.Gif);
				}
				
				Close();
			}
		}
	}
}
