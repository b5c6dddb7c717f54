using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.ModelElements;

namespace BraroBex.UI.Forms
{
    /// <summary>
    /// Shows the property form of the current object in the property panel
    /// and tells its listeners when a form has changed the object.
    /// </summary>
    public class FormManager
    {
        public delegate void FormContentChangeHandler();

        private FormContentChangeHandler formContentChangeHandler;

        private Control.ControlCollection controlCollection;

        public FormManager(Control.ControlCollection controlCollection)
        {
            this.controlCollection = controlCollection;
            // The manager is handed to the shared factory here, before any ShowForm call, because
            // every ShowForm overload builds its form through that factory.
            FormFactory.GetFactory().SetFormManager(this);
        }

        public void AddFormContentChangeHandler(FormContentChangeHandler formContentChange)
        {
            formContentChangeHandler += formContentChange;
        }

        public void ChangeFormContent()
        {
            if (formContentChangeHandler != null)
            {
                formContentChangeHandler();
            }
        }

        private void ShowForm(UserControl userControl)
        {
            // The old form is removed even when the factory returns null, so a null result leaves
            // the panel empty.
            Clear();
            if (userControl != null)
            {
                userControl.Dock = DockStyle.Fill;
                controlCollection.Add(userControl);
            }
        }

        public void ShowForm(Diagram diagram)
        {
            ShowForm(FormFactory.GetFactory().Factory(diagram));
        }

        public void ShowForm(Location location)
        {
            ShowForm(FormFactory.GetFactory().Factory(location));
        }

        public void ShowForm(Link link)
        {
            ShowForm(FormFactory.GetFactory().Factory(link));
        }

        public void ShowForm(ModelElement modelElement)
        {
            ShowForm(FormFactory.GetFactory().Factory(modelElement));
        }

        private void UpdateFormFields()
        {
            // Only index 0 is checked, since ShowForm keeps at most one form in the collection.
            if (controlCollection.Count > 0 && controlCollection[0] is IObjectForm)
            {
                ((IObjectForm)controlCollection[0]).UpdateFormField();
            }
        }

        /// <summary>
        /// The argument is not used; whichever form is shown gets refreshed.
        /// </summary>
        public void UpdateFormFields(Diagram diagram)
        {
            UpdateFormFields();
        }

        public void UpdateFormFields(Location location)
        {
            UpdateFormFields();
        }

        public void UpdateFormFields(ModelElement modelElement)
        {
            UpdateFormFields();
        }

        public void Clear()
        {
            // Index 0 is removed before it is disposed, so the collection never holds a disposed
            // control, and taking index 0 each pass needs no index bookkeeping.
            while (controlCollection.Count > 0)
            {
                Control control = controlCollection[0];
                controlCollection.RemoveAt(0);
                control.Dispose();
            }
        }
    }
}
