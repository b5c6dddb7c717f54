/*
 * Supplies the context and service provider that a UI type editor needs when it edits a value
 * outside a standard property grid. When the editor asks for IWindowsFormsEditorService, a new
 * nested service is created, and its dialog-hide notification is wired to raise ComponentChange.
 * The service shows modal dialogs; drop-down requests are accepted but do nothing. The context
 * reports no container, instance or property descriptor, and it always allows a component change.
 * OnComponentChanged raises ComponentChange only while no dialog is visible, so a change made
 * through a dialog is reported once, when the dialog closes.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.ComponentModel;

namespace BraroBex.UI.Popups
{
    public class RuntimeServiceProvider : ITypeDescriptorContext, IServiceProvider
    {
        public class WindowsFormsEditorService : IWindowsFormsEditorService
        {
            public delegate void DialogHideHandler();
            private DialogHideHandler dialogHideHandler;
            private Form dialog;

            public event DialogHideHandler DialogHide
            {
                add { this.dialogHideHandler += value; }
                remove { this.dialogHideHandler -= value; }
            }
            public void DropDownControl(Control control)
            { }
            public void CloseDropDown()
            { }
            /// <summary>
            /// False before any dialog has been shown and after the shown one is hidden.
            /// </summary>
            public Boolean IsDialogShowed() { return dialog != null && dialog.Visible; }

            private void dialog_FormClosed(Object sender, EventArgs e)
            {
                if (this.dialogHideHandler != null)
                {
                    this.dialogHideHandler();
                }
            }
           public DialogResult ShowDialog(Form dialog)
           {
               this.dialog = dialog;
               // The FormClosed handler is attached before the modal ShowDialog call, so
               // DialogHide subscribers run when the user closes the dialog.
               this.dialog.FormClosed += new FormClosedEventHandler(dialog_FormClosed);
                return dialog.ShowDialog(); 
           }

           public void AddDialogHideHandler(DialogHideHandler dialogHideHandler)
           {
               this.dialogHideHandler += dialogHideHandler;
           }
        }
        public delegate void ComponentChangeHandler();
        private ComponentChangeHandler componentChangeHandler;
        /// <summary>
        /// Replaced on every IWindowsFormsEditorService request, so it always refers to the most
        /// recently handed-out service.
        /// </summary>
        public WindowsFormsEditorService service;
        public event ComponentChangeHandler ComponentChange
        {
            add { this.componentChangeHandler+= value; }
            remove { this.componentChangeHandler -= value; }
        }

        public void AddComponentChangeHandler(ComponentChangeHandler componentChangeHandler)
        {

            this.componentChangeHandler += componentChangeHandler;
        }

        public void RemoveComponentChangehandler(ComponentChangeHandler componentChangeHandler)
        {

            this.componentChangeHandler -= componentChangeHandler;
        }
        

        /// <summary>
        /// Raises ComponentChange at once, without the dialog-visibility check OnComponentChanged
        /// applies.
        /// </summary>
        public void ChangeComponent() { if (componentChangeHandler != null) componentChangeHandler(); }

        /// <summary>
        /// Handler given to each new service, so closing its dialog is reported as a component
        /// change.
        /// </summary>
        private void OnDialogHide()
        {
            if (componentChangeHandler != null) componentChangeHandler();
        }
        public object GetService(Type serviceType)
        {
            // We have to specify what to return when the UI Type Editor requests 
            // a IWindowsFormsEditorService object. 
            if (serviceType == typeof(System.Windows.Forms.Design.IWindowsFormsEditorService))
            {
                this.service = new WindowsFormsEditorService();
                // The new service is linked to this provider before it is returned, so its dialog
                // closing reaches ComponentChange subscribers.
                service.AddDialogHideHandler(new WindowsFormsEditorService.DialogHideHandler(OnDialogHide));
                return this.service;
            }

            // Service is not supported.
            return null;
        }

        /// <summary>
        /// Expects GetService to have handed out a service first, because it reads
        /// service.IsDialogShowed().
        /// </summary>
        public void OnComponentChanged() { if (componentChangeHandler != null && !service.IsDialogShowed()) { componentChangeHandler(); } }
        public IContainer Container
        {
            get { return null; }
        }

        /// <summary>
        /// Always allows the pending change.
        /// </summary>
        public Boolean OnComponentChanging() { return true; }

        public object Instance
        {
            get { return null; }
        }

        public PropertyDescriptor PropertyDescriptor
        {
            get { return null; }
        }
    }
}
