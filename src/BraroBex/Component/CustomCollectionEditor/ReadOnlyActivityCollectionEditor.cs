/*
 * Property-grid editor for a List<ReadOnlyActivity> value. It hands the editing dialog to a
 * standard CollectionEditor and then returns a newly built list holding the same activities, so
 * the caller gets a different list object back after editing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Diagrams.TextSetters;

namespace BraroBex.BraroBex.Component.CustomCollectionEditor
{
    public class ReadOnlyActivityCollectionEditor : UITypeEditor
    {
        /// <summary>
        /// One CollectionEditor is built for List&lt;ReadOnlyActivity&gt; and reused for every
        /// call, and the cast below depends on its edited value having that type.
        /// </summary>
        CollectionEditor editor = new CollectionEditor(typeof(List<ReadOnlyActivity>));

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return editor.GetEditStyle(context);
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (value != null)
            {
                value = editor.EditValue(context, provider, value);

                //Create a new list to updat the locations
                List<ReadOnlyActivity> activities = new List<ReadOnlyActivity>();
                // The edited value is cast directly, so a value of any other type throws
                // InvalidCastException here.
                List<ReadOnlyActivity> oldActivities = (List<ReadOnlyActivity>)value;

                foreach (ReadOnlyActivity activity in oldActivities)
                {
                    activities.Add(activity);
                }

                return activities;
            }

            // A null value skips the dialog and falls back to the base editor's behaviour.
            return base.EditValue(context, provider, value);
        }
    }
}
