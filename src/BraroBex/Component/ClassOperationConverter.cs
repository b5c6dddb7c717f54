/*
 * Turns a list of class operations into the one-line text shown for it, joining each operation's
 * ToString with ", ". When the value is not such a list, or the list is empty, it falls back to
 * "no operation".
 */
namespace BraroBex.BraroBex.Component
{
	using System;
	using System.ComponentModel;
	using System.Globalization;
	using global::BraroBex.BraroBex.ModelElements;
	
	internal class ClassOperationConverter : TypeConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, System.Type destinationType)
		{
			if (value is System.Collections.Generic.List<ClassOperation>) {
				if (((System.Collections.Generic.List<ClassOperation>)value).Count > 0) {
					string str = "";
					System.Collections.Generic.List<ClassOperation> aList = (System.Collections.Generic.List<ClassOperation>)value;
					
					for (int i = 0; i < aList.Count; i++) {
						str += aList[i].ToString();
						// The separator goes only between items, so three operations give "a, b,
						// c" with no trailing comma.
						if (i < aList.Count - 1) str += ", ";
					}
					return str;
				}
				else {
					return "no operation";
				}
			}
			else {
				return "no operation";
			}
		}
		
		public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type sourceType)
		{
			return true;
		}
	}
}
