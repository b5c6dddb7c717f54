/*
 * Lets a property grid edit a List<ClassAttribute> by handing the work to a standard
 * CollectionEditor built for that list type. For a non-null value, the edited result is copied
 * item by item into a new list, so the caller gets back a different list instance than the one it
 * passed in.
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
    public class ClassAttributeCollectionEditor : UITypeEditor
    {
        private CollectionEditor editor = new CollectionEditor(typeof(List<ClassAttribute>));

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return editor.GetEditStyle(context);
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // A null value skips the dialog and goes to the base UITypeEditor, which returns the
            // value unchanged.
            if (value == null) return base.EditValue(context, provider, value);

            value = editor.EditValue(context, provider, value);

            List<ClassAttribute> list = new List<ClassAttribute>();

            List<ClassAttribute> collection = (List<ClassAttribute>)value;
            foreach (object obj in collection)
                list.Add((ClassAttribute)obj);
            return list;
        }
    }
}
