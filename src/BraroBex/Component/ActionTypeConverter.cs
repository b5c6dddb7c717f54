/*
 * Formats a string array as a comma-separated list, so {"Open", "Close"} becomes "Open, Close".
 * Any other value, null included, yields "no action" whatever the destination type. An empty array
 * gives an empty string.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace BraroBex.BraroBex.Component
{
    class ActionTypeConverter : TypeConverter
    {
        public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
        {
            if ( value is string[ ] )
            {
                string result = "";
                string[ ] actions = ( string[ ] )value;
                for (int i = 0; i < actions.Length ; i++)
                {
                    result += actions[ i ];
                    if ( i < actions.Length - 1 )
                    {
                        result += ", ";
                    }
                }

                return result;
            }
            else
            {
                return "no action";
            }

        }
    }
}
