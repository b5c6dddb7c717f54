/*
 * Shows one button per named collection property of a model object, stacked top to bottom, and
 * lets each button open that property's collection editor. A click looks the property up by name
 * through the type descriptor, runs its UITypeEditor with the runtime service provider, and writes
 * the returned value back to the object. The public constructor edits a location's model element,
 * and subclasses pass their own object and property names to the protected constructor.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;

namespace BraroBex.UI.Popups
{
    /// <summary>
    /// The popup of a class: edits the attributes and the operations of its model element
    /// with their collection editors, shown through the runtime service provider.
    /// </summary>
    public class PopupClass : UserControl
    {
        private FlowLayoutPanel flowLayoutPanel1;
        private object component;
        private RuntimeServiceProvider runtimeServiceProvider;

        /// <summary>
        /// Edits the model element taken from the location, offering its Attributes and Operations
        /// properties.
        /// </summary>
        public PopupClass(Location location, RuntimeServiceProvider runtimeServiceProvider)
            : this(location.GetModelElement(), runtimeServiceProvider, "Attributes", "Operations")
        {
        }

        // A button for each collection property of the component, opening the property's collection editor.
        protected PopupClass(object component, RuntimeServiceProvider runtimeServiceProvider, params string[] propertyNames)
        {
            this.component = component;
            this.runtimeServiceProvider = runtimeServiceProvider;
            // A top-down, auto-sized flow panel stacks the buttons in the order the names were
            // given, so the control grows with their count.
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.FlowDirection = FlowDirection.TopDown;
            foreach (string propertyName in propertyNames)
            {
                this.flowLayoutPanel1.Controls.Add(CreateButton(propertyName));
            }
            this.Controls.Add(this.flowLayoutPanel1);
            this.AutoSize = true;
            // Uses the runtime type, so a subclass popup is named after the subclass rather than
            // PopupClass.
            this.Name = GetType().Name;
        }

        private Button CreateButton(string propertyName)
        {
            Button button = new Button();
            button.AutoSize = true;
            // The underscore is only for display: "Internal_Actions" shows as "Internal
            // Actions...", while the Tag keeps the exact name for the lookup on click.
            button.Text = propertyName.Replace('_', ' ') + "...";
            button.Tag = propertyName;
            button.Click += new EventHandler(button_Click);
            return button;
        }

        private void button_Click(object sender, EventArgs e)
        {
            // Each name must match a property the type descriptor reports for the component's
            // type, or there is no descriptor to open.
            PropertyDescriptor property = TypeDescriptor.GetProperties(component)[(string)((Button)sender).Tag];
            UITypeEditor typeEditor = (UITypeEditor)property.GetEditor(typeof(UITypeEditor));
            // With three arguments this is the overload taking a descriptor context, so the
            // provider's type must serve both as that context and as the service provider.
            object value = typeEditor.EditValue(runtimeServiceProvider, runtimeServiceProvider, property.GetValue(component));
            // Whatever the editor returns is stored, so the property setter receives the editor's
            // result even if nothing was changed.
            property.SetValue(component, value);
        }
    }
}
