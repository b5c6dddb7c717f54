/*
 * Shows a single button that opens a sequence diagram chooser for an inline interaction location,
 * as a modal dialog through the editor service of the runtime service provider.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using BraroBex.BraroBex.Diagrams;

namespace BraroBex.UI.Popups
{
    /// <summary>
    /// The popup of an inline interaction: chooses the sequence diagram it refers to.
    /// </summary>
    public class PopupInlineInteraction : UserControl
    {
        private Button buttonChoose;
        private LocationInlineInteraction location;
        private RuntimeServiceProvider runtimeServiceProvider;

        public PopupInlineInteraction(Location location, RuntimeServiceProvider runtimeServiceProvider)
        {
            // The cast throws if this popup is built for any other kind of location.
            this.location = (LocationInlineInteraction)location;
            this.runtimeServiceProvider = runtimeServiceProvider;
            this.buttonChoose = new Button();
            this.buttonChoose.AutoSize = true;
            this.buttonChoose.Text = "Choose....";
            this.buttonChoose.Click += new EventHandler(buttonChoose_Click);
            this.Controls.Add(this.buttonChoose);
            this.AutoSize = true;
            this.Name = "PopupInlineInteraction";
        }

        private void buttonChoose_Click(object sender, EventArgs e)
        {
            ChooseSequenceDiagram chooseSequenceDiagram = new ChooseSequenceDiagram();
            // The chooser is given the location before it is shown.
            chooseSequenceDiagram.SetLocationInlineInteraction(location);
            IWindowsFormsEditorService service = (IWindowsFormsEditorService)runtimeServiceProvider.GetService(typeof(IWindowsFormsEditorService));
            // The result of the modal dialog is not read here.
            service.ShowDialog(chooseSequenceDiagram);
        }
    }
}
