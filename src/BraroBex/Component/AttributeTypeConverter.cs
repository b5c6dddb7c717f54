using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Relationships;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.ModelElements;

namespace BraroBex.BraroBex.Component
{
    /// <summary>
    /// This TypeConverter class deals with the dynamic loading of
    /// the AttributeType DropBox in which a user can choose an Attribute Type
    /// </summary>
    class AttributeTypeConverter : TypeConverter
    {
        /// <summary>
        /// A list that holds AttributeType Objects
        /// </summary>
        private List<AttributeType> attributeTypes;

        /// <summary>
        /// Signals that a list of standard values is offered
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// This method returns all the other items that can be used
        /// as attributes for an AttributeType 
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            
            // Only Class and Note elements can serve as attribute types.
            List<ModelElement> otherModelElements = ModelElementDatabase.GetInstance().GetModelElements();
            List<ModelElement> modelElements = new List<ModelElement>();
            foreach (ModelElement tempModelElements in otherModelElements)
            {
                if (tempModelElements.GetModelElementType() == ModelElements.Type.Class ||
                    tempModelElements.GetModelElementType() == ModelElements.Type.Note)
                {
                    modelElements.Add(tempModelElements);
                }
  
            }

            // Uses the default comparer, which throws InvalidOperationException if ModelElement is
            // not comparable.
            modelElements.Sort();

            // Rebuilt on every call so newly added or removed classes appear. The five built-in
            // types always come first in this fixed order, followed by the sorted elements.
            attributeTypes = new List<AttributeType>();
            attributeTypes.Add(new AttributeType(AttributeType.Type.INT));
            attributeTypes.Add(new AttributeType(AttributeType.Type.STRING));
            attributeTypes.Add(new AttributeType(AttributeType.Type.NOTSET));
            attributeTypes.Add(new AttributeType(AttributeType.Type.BOOLEAN));
            attributeTypes.Add(new AttributeType(AttributeType.Type.DOUBLE));
            foreach (ModelElement modelElements2 in modelElements)
            {
                attributeTypes.Add(new AttributeType(modelElements2));


            }
            return new StandardValuesCollection(attributeTypes);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type sourceType)
        {
            if (sourceType == typeof(string)) 
            {   
                return true;
            };
            return base.CanConvertFrom(context, sourceType);;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value is string) 
            {       
                // Text typed or chosen in the grid is turned back into an AttributeType by
                // Util.ParseAttributeType.
                AttributeType returnedValue = Util.ParseAttributeType((string)value);
            
                return returnedValue; 
            }

            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                // Assumes value is an AttributeType; any other value throws InvalidCastException
                // and null throws NullReferenceException.
                return ((AttributeType)value).ToString();
            }
    
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// This overrides GetStandardValuesExclusive() to return true to signify
        /// that the propertygrid does not use a textbox to retrieve data
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool GetStandardValuesExclusive (ITypeDescriptorContext context)
        {
            return true;   
        }
    }
}
