/*
 * Joins a string array into one comma-separated string, so {"a", "b"} becomes "a, b". Any other
 * value, null included, yields "no event" whatever destinationType asks for.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Globalization;
using System.Resources;

namespace BraroBex.BraroBex.Component
{
    class EventConverter : TypeConverter
    {
        public override Object ConvertTo(ITypeDescriptorContext context, CultureInfo culture,
                                        Object value, Type destinationType)
        {
            if (value is string[])
            {
                string returnValue = "";
                string[] events = (string[])value;
                for (int i = 0; i < events.Length; i++)
                {
                    returnValue += events[i];
                    // The separator goes only between items, so an empty array gives an empty
                    // string and a one-item array gives no comma.
                    if (i < events.Length - 1)
                    {
                        returnValue += ", ";
                    }
                }
                return returnValue;
            }
            return "no event";
        }
    }

}
