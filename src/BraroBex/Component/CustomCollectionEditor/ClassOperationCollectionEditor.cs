/*
 * Lets a property grid edit a List<ClassOperation> through a CollectionEditor built for that list
 * type. For a non-null value, the edited list is copied into a fresh List<ClassOperation> before
 * it is returned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using BraroBex.BraroBex.ModelElements;
namespace BraroBex.BraroBex.Component.CustomCollectionEditor
{
    public class ClassOperationCollectionEditor : UITypeEditor
    {
        private CollectionEditor editor = new CollectionEditor(typeof(List<ClassOperation>));
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return editor.GetEditStyle(context);
        }
        public override object EditValue(ITypeDescriptorContext context,
        IServiceProvider provider, object value)
        {
            // Null bypasses the collection dialog, and the base editor hands the value straight
            // back.
            if (value == null) return base.EditValue(context, provider, value);
            value = editor.EditValue(context, provider, value);
            List<ClassOperation> list = new List<ClassOperation>();
            // The cast throws InvalidCastException if the wrapped editor returns anything other
            // than a List<ClassOperation>.
            List<ClassOperation> collection = (List<ClassOperation>)value;
            foreach (object obj in collection) list.Add((ClassOperation)obj);
            return list;
        }
    }
}
