/*
 * Converts between a Point and its "X,Y" string form for the ComponentModel type-conversion
 * system, so a Point can be shown and edited as text. CanConvertFrom accepts string input,
 * ConvertFrom splits on the comma and parses both parts, and ConvertTo writes the same format
 * back, so Point(3, 4) becomes "3,4" and "3,4" becomes Point(3, 4).
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using BraroBex.BraroBex.Stereotypes;
using System.ComponentModel;
using System.Drawing;
using BraroBex.BraroBex.ModelElements;

namespace BraroBex.BraroBex.Component
{
    class PointTypeConverter : TypeConverter
    {
        private List<AttributeType.Type> attributes;
        private List<string> states;

        public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type sourceType)
        {

            if (sourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value is string)
            {
                string stringValue = (string)value;
                string[] values = stringValue.Split(',');
                // Only the first two comma-separated parts are read, so "1,2,9" gives Point(1, 2).
                // A non-integer part makes int.Parse throw FormatException, and input with no
                // comma throws IndexOutOfRangeException at values[1].
                return new Point(int.Parse(values[0]), int.Parse(values[1]));
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                // The cast requires value to be a Point; any other object throws
                // InvalidCastException.
                Point p = (Point)value;
                return p.X + "," + ((Point)value).Y;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
