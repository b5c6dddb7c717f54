/*
 * Formats a list of ClassAttribute values as one display string by joining each element's ToString
 * with commas.
 */
namespace BraroBex.BraroBex.Component
{
	using System;
	using System.ComponentModel;
	using System.Globalization;
	using global::BraroBex.BraroBex.ModelElements;
	
	internal class ClassAttributeConverter : TypeConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, System.Type destinationType)
		{
			// Null, any other type and an empty list all give the same placeholder, and
			// destinationType is not consulted.
			if (value is System.Collections.Generic.List<ClassAttribute>) {
				if (((System.Collections.Generic.List<ClassAttribute>)value).Count > 0) {
					string str = "";
					System.Collections.Generic.List<ClassAttribute> aList = (System.Collections.Generic.List<ClassAttribute>)value;
					
					// The separator is added after every element but the last, so three attributes
					// give "a, b, c".
					for (int i = 0; i < aList.Count; i++) {
						str += aList[i].ToString();
						if (i < aList.Count - 1) str += ", ";
					}
					return str;
				}
				else {
					return "no attribute";
				}
			}
			else {
				return "no attribute";
			}
		}
		
		public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type sourceType)
		{
			return true;
		}
	}
}
