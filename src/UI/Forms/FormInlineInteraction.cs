/*
 * Property panel for an inline interaction location that shows, read-only, the name of the
 * sequence diagram the location refers to. The Choose button opens a dialog that sets that diagram
 * on the location. After the dialog, the name is read again and shown, and the form manager is
 * asked to refresh. UpdateFormField, from IObjectForm, repeats the read-and-show cycle.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;
using BraroBex.UI.Popups;

namespace BraroBex.UI.Forms {
    public class FormInlineInteraction : System.Windows.Forms.UserControl, IObjectForm {
        private System.ComponentModel.IContainer components;
        private TabPage tabPageGeneral;
        private TextBox textboxName;
        private Label labelEvent;
        private TabControl tabControl1;
        private Button buttonChoose;
        private FormManager formManager;

        private Location location;
        private Link link;
        private BraroBex.ModelElements.ModelElement modelElement;
        private string name;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out one General tab, filling the control, that holds the label, the read-only name
        /// box and the Choose button, and hooks the Load, Paint, click and text-change handlers.
        /// </summary>
        private void InitializeComponent() {
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.buttonChoose = new System.Windows.Forms.Button();
            this.textboxName = new System.Windows.Forms.TextBox();
            this.labelEvent = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageGeneral.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.buttonChoose);
            this.tabPageGeneral.Controls.Add(this.textboxName);
            this.tabPageGeneral.Controls.Add(this.labelEvent);
            this.tabPageGeneral.Location = new System.Drawing.Point(4, 22);
            this.tabPageGeneral.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabPageGeneral.Size = new System.Drawing.Size(238, 438);
            this.tabPageGeneral.TabIndex = 0;
            this.tabPageGeneral.Text = "General";
            this.tabPageGeneral.UseVisualStyleBackColor = true;
            // 
            // buttonChoose
            // 
            this.buttonChoose.Location = new System.Drawing.Point(6, 41);
            this.buttonChoose.Name = "buttonChoose";
            this.buttonChoose.Size = new System.Drawing.Size(75, 23);
            this.buttonChoose.TabIndex = 11;
            this.buttonChoose.Text = "Choose....";
            this.buttonChoose.UseVisualStyleBackColor = true;
            this.buttonChoose.Click += new System.EventHandler(this.buttonChoose_Click);
            // 
            // textboxName
            // 
            this.textboxName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textboxName.Location = new System.Drawing.Point(6, 17);
            this.textboxName.Margin = new System.Windows.Forms.Padding(0);
            this.textboxName.Name = "textboxName";
            this.textboxName.ReadOnly = true;
            this.textboxName.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textboxName.Size = new System.Drawing.Size(232, 20);
            this.textboxName.TabIndex = 10;
            this.textboxName.TextChanged += new System.EventHandler(this.textboxName_TextChanged);
            // 
            // labelEvent
            // 
            this.labelEvent.AutoSize = true;
            this.labelEvent.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelEvent.Location = new System.Drawing.Point(3, 2);
            this.labelEvent.Name = "labelEvent";
            this.labelEvent.Size = new System.Drawing.Size(78, 13);
            this.labelEvent.TabIndex = 9;
            this.labelEvent.Text = "Diagram name:";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageGeneral);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(246, 464);
            this.tabControl1.TabIndex = 9;
            // 
            // FormInlineInteraction
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "FormInlineInteraction";
            this.Size = new System.Drawing.Size(246, 464);
            this.Load += new System.EventHandler(this.FormLocation_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FormBehavioralState_Paint);
            this.tabPageGeneral.ResumeLayout(false);
            this.tabPageGeneral.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #region ========== FormBehavioralState ==========
        public FormInlineInteraction(FormManager formManager, Location location) {
            this.InitializeComponent();

            this.location = location;
            this.formManager = formManager;

            this.UpdateFormElements();
        }
        #endregion

        /// <summary>
        /// The stored name changes only when the location is a LocationInlineInteraction with a
        /// diagram; otherwise the previous name, initially null, stays.
        /// </summary>
        private void UpdateFormElementsForLocation() {
            if (this.location != null && this.location is LocationInlineInteraction) {
                LocationInlineInteraction locationInlineInteraction = (LocationInlineInteraction)this.location;
                Diagram diagram = locationInlineInteraction.GetSequenceDiagram();
                if (diagram != null) {
                    this.name = diagram.GetName();
                }
            }
        }

        private void UpdateFormElements() {
            if (this.location != null && this.location is LocationInlineInteraction) {
                UpdateFormElementsForLocation();
            }
        }

        #region ========== Resize help text ==========
        /// <summary>
        /// Show only 1 line and automatically resize the label control to appear as a help x
        /// </summary>
        private void ResizeHelpText(Control label, Font font) {
            // Keeps the control's width and sets its height to one line of the given font.
            Size oldSize = label.Size;
            label.Size = new Size(oldSize.Width, font.Height);
        }

        private void LoadName() {
            this.textboxName.Text = this.name;
        }

        private void LoadData() {
            this.LoadName();
        }

        #endregion ========== Form Controls ==========

        #region ========== Events ==========
        /// <summary>
        /// The textbox is filled on Load, after the constructor has already read the name.
        /// </summary>
        private void FormLocation_Load(object sender, EventArgs e) {
            this.LoadData();
        }

        private void FormBehavioralState_Paint(object sender, PaintEventArgs e) {
        }
        #endregion

        #region IObjectForm Members

        public void UpdateFormField() {
            this.UpdateFormElements();
            this.LoadData();
        }

        #endregion

        private void textboxName_TextChanged(object sender, EventArgs e) {

        }

        /// <summary>
        /// The location is cast to LocationInlineInteraction, so this throws InvalidCastException
        /// for any other location type. ShowDialog blocks until the dialog closes, so the name is
        /// read again only after the choice is made.
        /// </summary>
        private void buttonChoose_Click(object sender, EventArgs e) {
            ChooseSequenceDiagram ChooseSequenceDiagram = new ChooseSequenceDiagram();
            ChooseSequenceDiagram.SetLocationInlineInteraction((LocationInlineInteraction)this.location);
            ChooseSequenceDiagram.ShowDialog();
            
            
            this.UpdateFormElementsForLocation();
            this.LoadData();
            this.formManager.ChangeFormContent();
        }
    }
}
