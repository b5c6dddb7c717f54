/*
 * Property panel for a package: a label shows the package's type name and a PropertyGrid edits the
 * object returned by package.GetProxy(). After any value change in the grid, it asks the
 * FormManager to rebuild the form content.
 */
using System.Windows.Forms;

using BraroBex.UI;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.ModelElements;
using BraroBex.BraroBex.Stereotypes;


namespace BraroBex.UI.Forms

{
    public partial class FormPropertyPackage : UserControl, IObjectForm
    {
        private FormManager formManager;
        private Package package;

        #region Constructors
        /// <summary>
        /// This constructor does not call InitializeComponent or set the fields, so the grid and
        /// label stay unset.
        /// </summary>
        public FormPropertyPackage()
        {
        }

        public FormPropertyPackage(FormManager formManager, Package package)
        {
            InitializeComponent();

            this.package = package;
            this.formManager = formManager;

            label1.Text = package.GetTypeName();
            // The grid edits the proxy rather than the package object itself.
            propertyGrid1.SelectedObject = package.GetProxy();
        }
        #endregion

        public void UpdateFormField()
        {
            propertyGrid1.Refresh();

        }

        /// <summary>
        /// Every grid edit goes through AdjustTextPosition to FormManager.ChangeFormContent.
        /// </summary>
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
