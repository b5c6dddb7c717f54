using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.ModelElements;

namespace BraroBex.UI.Popups
{
    /// <summary>
    /// The popup of a class: edits the attributes and the operations of its model element
    /// with their collection editors, shown through the runtime service provider.
    /// </summary>
    public class PopupClass : UserControl
    {
        private FlowLayoutPanel flowLayoutPanel1;
        private ModelElement modelElement;
        private RuntimeServiceProvider runtimeServiceProvider;

        public PopupClass(Location location, RuntimeServiceProvider runtimeServiceProvider)
        {
            this.modelElement = location.GetModelElement();
            this.runtimeServiceProvider = runtimeServiceProvider;
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.FlowDirection = FlowDirection.TopDown;
            this.flowLayoutPanel1.Controls.Add(CreateButton("Attributes"));
            this.flowLayoutPanel1.Controls.Add(CreateButton("Operations"));
            this.Controls.Add(this.flowLayoutPanel1);
            this.AutoSize = true;
            this.Name = "PopupClass";
        }

        private Button CreateButton(string propertyName)
        {
            Button button = new Button();
            button.AutoSize = true;
            button.Text = propertyName + "...";
            button.Tag = propertyName;
            button.Click += new EventHandler(button_Click);
            return button;
        }

        private void button_Click(object sender, EventArgs e)
        {
            PropertyDescriptor property = TypeDescriptor.GetProperties(modelElement)[(string)((Button)sender).Tag];
            UITypeEditor typeEditor = (UITypeEditor)property.GetEditor(typeof(UITypeEditor));
            object value = typeEditor.EditValue(runtimeServiceProvider, runtimeServiceProvider, property.GetValue(modelElement));
            property.SetValue(modelElement, value);
        }
    }
}
