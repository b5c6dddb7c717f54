/*
 * Lets a property grid edit a list of ReadOnlyEntryEventAction items through a standard
 * CollectionEditor. The edit style and the dialog both come from one shared editor, and after
 * editing a freshly built list holding the edited items is handed back.
 */
using BraroBex.BraroBex.Diagrams;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;

namespace BraroBex.BraroBex.Component.CustomCollectionEditor
{
    public class ReadOnlyEntryEventActionCollectionEditor : UITypeEditor
    {
        //'Private Members
        CollectionEditor editor = new CollectionEditor(typeof(List<ReadOnlyEntryEventAction>));

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return editor.GetEditStyle(context);
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (value != null)
            {
                value = editor.EditValue(context, provider, value);

                //'copy the returned instance into a new list
                List<ReadOnlyEntryEventAction> readOnlyEntryEventActions = new List<ReadOnlyEntryEventAction>();

                List<ReadOnlyEntryEventAction> values = (List<ReadOnlyEntryEventAction>)value;

                foreach(ReadOnlyEntryEventAction value1 in values)
                {
                    readOnlyEntryEventActions.Add(value1);
                }

                //'return the source
                return readOnlyEntryEventActions;
            }

            // A null value skips the dialog and goes to the base UITypeEditor behaviour.
            return base.EditValue(context, provider, value);
        }
    }
}
