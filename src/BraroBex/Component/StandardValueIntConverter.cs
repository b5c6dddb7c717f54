/*
 * Type converter that offers the integers 1 to 5 as standard drop-down values and turns typed
 * strings into int. Each new number that is typed is added to this converter instance's list and
 * the list is re-sorted, so the number appears among later choices.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;

namespace BraroBex.BraroBex.Component
{
    class StandardValueIntConverter : TypeConverter
    {
        public StandardValueIntConverter()
        {
            values = new ArrayList(new int[] {1,2,3,4,5});
        }

        private ArrayList values;

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            TypeConverter.StandardValuesCollection collection = new StandardValuesCollection(values);
            return collection;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context,Type sourceType)
        {
            if(sourceType ==typeof(string))
            {
                return true;
            } 
            return base.CanConvertFrom(context, sourceType);
        }

        public override object  ConvertFrom(ITypeDescriptorContext context,CultureInfo culture, object value)
        {
           
            
            // Int32.Parse throws for text that is not an integer. With 1 to 5 listed, entering "8"
            // returns 8 and the list becomes 1, 2, 3, 4, 5, 8; entering "3" leaves the list
            // unchanged. Values that are not strings go to the base converter.
            if (value.GetType() == typeof(string))
            {
                int iValue = Int32.Parse((string)value);
                if (!values.Contains(iValue))
                {
                    values.Add(iValue);
                    values.Sort();
                }
                return iValue;
            }
            return base.ConvertFrom(context,culture,value); 
        }


    }
}
