/*
 * A property-grid editor that hands its edit style and dialog to a standard collection editor for
 * List<ReadOnlyExitEventAction>. It then returns the edited items in a new list. A null value is
 * not edited and goes to the base editor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using BraroBex.BraroBex.Diagrams;

namespace BraroBex.BraroBex.Component.CustomCollectionEditor
{
    public class ReadOnlyExitEventActionCollectionEditor : System.Drawing.Design.UITypeEditor
    {
        /// <summary>
        /// One collection editor is created for each editor object and reused on every EditValue
        /// call.
        /// </summary>
        private CollectionEditor editor =
             new CollectionEditor( typeof( List<ReadOnlyExitEventAction> ) );

        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle( System.ComponentModel.ITypeDescriptorContext context )
        {
            return editor.GetEditStyle( context );
        }

        public override object EditValue( System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value )
        {
            if ( value != null )
            {
                value = editor.EditValue( context, provider, value );
                // Copying into a new list gives the caller a different list object from the one
                // the dialog returned.
                List<ReadOnlyExitEventAction> list = new List<ReadOnlyExitEventAction>( );
                List<ReadOnlyExitEventAction> list_ = ( List<ReadOnlyExitEventAction> )value;
                foreach ( ReadOnlyExitEventAction exit in list_ )
                {
                    list.Add( exit );
                }

                return list;
            }

            // With a null value, the base UITypeEditor returns the value unchanged.
            return base.EditValue( context, provider, value );
        }
    }
}
