/*
 * A user control showing a location's properties in a property grid, headed by its type name. Each
 * edit in the grid calls the form manager's ChangeFormContent, and UpdateFormField refreshes the
 * grid after outside changes.
 */
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;

namespace BraroBex.UI.Forms
{
	public partial class FormPropertyLocation : UserControl, IObjectForm
	{
		private FormManager formManager;
		private Location location;

		public FormPropertyLocation()
		{
		}

		public FormPropertyLocation(FormManager formManager, Location location)
		{
			InitializeComponent();
			this.location = location;
			this.formManager = formManager;
			label1.Text = location.GetTypeName();
			propertyGrid1.SelectedObject = location;
		}

		public void UpdateFormField()
		{
			propertyGrid1.Refresh();
			
		}

		private void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			AdjustTextPosition();
		}

		private void AdjustTextPosition()
		{
			formManager.ChangeFormContent();

		}

	}
}
