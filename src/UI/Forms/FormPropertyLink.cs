using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.ModelElements;

namespace BraroBex.UI.Forms
{
    public class FormPropertyLink : UserControl, IObjectForm
    {
        private PropertyGrid propertyGrid1;
        private Label label1;
        private FormManager formManager;

        public FormPropertyLink(FormManager formManager, Link link)
        {
            InitializeComponent();
            this.formManager = formManager;
            // The label and the grid both use the link's relationship, not the link, so edits go
            // to the relationship.
            label1.Text = link.GetRelationship().GetTypeName();
            propertyGrid1.SelectedObject = link.GetRelationship();
        }

        private void InitializeComponent()
        {
            this.propertyGrid1 = new PropertyGrid();
            this.label1 = new Label();
            this.SuspendLayout();
            this.propertyGrid1.Dock = DockStyle.Fill;
            this.propertyGrid1.Margin = new Padding(20);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.PropertyValueChanged += new PropertyValueChangedEventHandler(this.propertyGrid1_PropertyValueChanged);
            this.label1.AutoSize = true;
            this.label1.Dock = DockStyle.Top;
            this.label1.Margin = new Padding(0);
            this.label1.Name = "label1";
            this.Controls.Add(this.propertyGrid1);
            this.Controls.Add(this.label1);
            this.DoubleBuffered = true;
            this.Name = "FormPropertyLink";
            this.Size = new System.Drawing.Size(246, 464);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public void UpdateFormField()
        {
            propertyGrid1.Refresh();
        }

        /// <summary>
        /// Every grid edit is reported through the manager to its content-change listeners.
        /// </summary>
        private void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            formManager.ChangeFormContent();
        }
    }
}
