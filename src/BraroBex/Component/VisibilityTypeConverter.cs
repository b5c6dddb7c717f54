/*
 * Lets a property grid edit a Visibility value as a closed drop-down list. The list holds five
 * fixed Visibility members and is marked exclusive. Strings convert to a Visibility through
 * Util.ParseVisibility and back through Util.GetVisibilityString; any other source or target type
 * falls through to the TypeConverter base.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using BraroBex.BraroBex.ModelElements;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Globalization;
using System.Resources;

namespace BraroBex.BraroBex.Component
{
    class VisibilityTypeConverter : TypeConverter
    {
        private List<Visibility> attributeTypes;
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            List<Visibility> validValues = new List<Visibility>();

            // The order added here is the order the list shows: NOTSET first, PUBLIC last.
            validValues.Add(Visibility.NOTSET);
            validValues.Add(Visibility.PRIVATE);
            validValues.Add(Visibility.PROTECTED);
            validValues.Add(Visibility.PACKAGE);
            validValues.Add(Visibility.PUBLIC);

            return new StandardValuesCollection(validValues);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context,System.Type sourceType)
        {
                if (sourceType == typeof(string)) return true;

            return base.CanConvertFrom(context, sourceType);
        }

        public override Object ConvertFrom(ITypeDescriptorContext context,CultureInfo culture,Object value)
        {
            if (value is string)
            {
                Visibility attribute=Util.ParseVisibility((string)value);

                return attribute;
            }

            return base.ConvertFrom(context, culture, value);
        }

        public override Object ConvertTo(ITypeDescriptorContext  context, CultureInfo culture,Object value, System.Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                // The cast requires value to be a boxed Visibility. Any other type throws
                // InvalidCastException, and null throws NullReferenceException, before Util is
                // reached.
                return Util.GetVisibilityString((Visibility)value);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// Returning true restricts the choice to the standard values listed above.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }
    }
}
