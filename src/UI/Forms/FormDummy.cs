using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.ModelElements;

namespace BraroBex.UI.Forms
{
    /// <summary>
    /// The form of an object that has no editable property: only its type name is shown.
    /// </summary>
    public class FormDummy : UserControl, IObjectForm
    {
        private Label label1;

        public FormDummy(FormManager formManager, Location location)
            : this(location.GetTypeName())
        {
        }

        public FormDummy(FormManager formManager, Link link)
            : this(link.GetRelationship().GetTypeName())
        {
        }

        public FormDummy(FormManager formManager, ModelElement modelElement)
            : this(modelElement.GetModelElementTypeString())
        {
        }

        /// <summary>
        /// Every public constructor ends up here. The form manager is not used, and the control
        /// shows only the given type name.
        /// </summary>
        private FormDummy(string typeName)
        {
            this.label1 = new Label();
            this.label1.AutoSize = true;
            this.label1.Dock = DockStyle.Top;
            this.label1.Text = typeName;
            this.Controls.Add(this.label1);
            this.Name = "FormDummy";
            this.Size = new System.Drawing.Size(246, 464);
        }

        /// <summary>
        /// Nothing is shown except the type name, so there is nothing to refresh.
        /// </summary>
        public void UpdateFormField()
        {
        }
    }
}
