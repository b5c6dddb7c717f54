/*
 * Describes an attribute's type, either as a built-in kind or as CUSTOM, which refers to a model
 * element by ID. The element is looked up in the ModelElementDatabase singleton on every call, so
 * a custom type's text reflects the element's current name. GetAttributeString turns the kind into
 * display text, and ToString reuses it.
 */
using System;

namespace BraroBex.BraroBex.ModelElements
{
    [Serializable]
    public class AttributeType
    {
        public enum Type
        { 
            VOID,STRING,INT,DOUBLE,BOOLEAN,NOTSET,CUSTOM
        }
        private Type type;

        /// <summary>
        /// Only CUSTOM types are given an element ID. The type keeps the ID rather than a
        /// reference, and looks it up each time it is used.
        /// </summary>
        private uint modelElementID;

        public AttributeType(Type type)
        {
            this.type = type;
        }

        public AttributeType(ModelElement modelElement)
        {
            type = Type.CUSTOM;
            modelElementID = modelElement.GetID();
        }
        
        public Type GetAttributeType()
        {
            return type;
        }
        /// <summary>
        /// The copy gets the same kind and element ID, so a cloned CUSTOM type refers to the same
        /// model element.
        /// </summary>
        public AttributeType Clone()
        {
            AttributeType newType = new AttributeType(type);
            newType.modelElementID = modelElementID;
            return newType;
        }
        
        /// <summary>
        /// Looks the element up by ID on each call. GetAttributeString calls it only for CUSTOM.
        /// </summary>
        public string GetName()
        {
            return ModelElementDatabase.GetInstance().GetModelElementByID(modelElementID).GetName();
        }

        public string GetAttributeString()
        {
            string attributeString;
            switch (type)
            {
                case Type.BOOLEAN:
                    attributeString = "bool";
                    break;
                case Type.CUSTOM:
                    attributeString = GetName();
                    break;
                case Type.DOUBLE:
                    attributeString = "double";
                    break;
                case Type.INT:
                    attributeString = "int";
                    break;
                case Type.NOTSET:
                    attributeString = "not set";
                    break;
                case Type.STRING:
                    attributeString = "string";
                    break;
                case Type.VOID:
                    attributeString = "void";
                    break;
                // Any value outside the listed cases shows as "not set", the same as NOTSET.
                default:
                    attributeString = "not set";
                    break;
            }
            return attributeString;
        }

        /// <summary>
        /// String conversions show the same text as GetAttributeString.
        /// </summary>
        public override string ToString()
        {
            return GetAttributeString();
        }
        public ModelElement GetModelElement()
        {
            return ModelElementDatabase.GetInstance().GetModelElementByID(modelElementID);
        }
   }
}
