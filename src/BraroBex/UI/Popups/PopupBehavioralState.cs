using System;
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;

namespace BraroBex.UI.Popups
{
    /// <summary>
    /// The popup of a behavioral state: edits the properties of the state; a change finishes the popup.
    /// </summary>
    public class PopupBehavioralState : UserControl
    {
        private PropertyGrid propertyGrid1;
        private RuntimeServiceProvider runtimeServiceProvider;

        public PopupBehavioralState(Location location, RuntimeServiceProvider runtimeServiceProvider)
        {
            this.runtimeServiceProvider = runtimeServiceProvider;
            this.propertyGrid1 = new PropertyGrid();
            this.propertyGrid1.Dock = DockStyle.Fill;
            this.propertyGrid1.ToolbarVisible = false;
            this.propertyGrid1.SelectedObject = location;
            this.propertyGrid1.PropertyValueChanged += new PropertyValueChangedEventHandler(propertyGrid1_PropertyValueChanged);
            this.Controls.Add(this.propertyGrid1);
            this.Name = "PopupBehavioralState";
            this.Size = new System.Drawing.Size(246, 200);
        }

        private void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            runtimeServiceProvider.ChangeComponent();
        }
    }
}
