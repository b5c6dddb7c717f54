/*
 * Turns a list of ReadOnlyActivity objects into one line of text for display. The text is each
 * item's ToString result joined by ", ". An empty list, or any value that is not such a list,
 * gives "no activity". The result is always a string, whatever destinationType asks for.
 */
namespace BraroBex.BraroBex.Component {

    #region Using Directives

    using System;
    using System.Globalization;
    using System.ComponentModel;
    using BraroBex.Diagrams;
    using System.Collections.Generic;

    #endregion

    /// <summary>
    /// A type converter for update diagram properties
    /// </summary>
    class ActivityTypeConverter : TypeConverter
    {
        /// <summary>
        /// convert value to a string if need.
        /// </summary>
        /// <param name="context">context</param>
        /// <param name="culture">culture</param>
        /// <param name="value">value</param>
        /// <param name="destinationType">string</param>
        /// <returns>string</returns>
        override public object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, System.Type destinationType)
        {
            if (value is List<ReadOnlyActivity>)
            {
                string text = "";

                List<ReadOnlyActivity> services = (List<ReadOnlyActivity>)value;

                if (services.Count > 0)
                {
                    for (int i = 0; i < services.Count; i++)
                    {
                        text += services[i].ToString();
                        // The separator goes only between items. With three items A, B and C, i =
                        // 0 and 1 add ", " and i = 2 does not, giving "A, B, C".
                        if (i < services.Count - 1)
                        {
                            text += ", ";
                        }
                    }
                }
                else
                {
                    text = "no activity";
                }
                return text;
            }
            // Null or any other type gets the same text as an empty list, so the display never
            // shows a blank.
            return "no activity";
        }
    }
}
