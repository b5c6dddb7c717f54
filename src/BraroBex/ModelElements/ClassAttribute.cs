/*
 * Holds one class attribute, either valid or invalid. A valid attribute has a name, static flag,
 * visibility, type, lower and upper multiplicity bounds as strings, and an initial value. An
 * invalid one carries only raw text, which ToFullString returns as it stands. Properties tagged
 * with System.ComponentModel attributes expose the fields for editing in a property grid, and the
 * Multiplicity property joins and splits the two bounds. The Get methods read the same fields.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Globalization;

using BraroBex.BraroBex.Component;

namespace BraroBex.BraroBex.ModelElements
{
    /// <summary>
    /// ClassAttribute represents an attribute within a class.
    /// </summary>
    [Serializable]
    public class ClassAttribute
    {
        public ClassAttribute()
        {
            // A fresh attribute has the name "attribute", no visibility, no type, no multiplicity
            // and an empty initial value.
            name = "attribute";
            isStatic = false;
            visibility = Visibility.NOTSET;
            type = new AttributeType(AttributeType.Type.NOTSET);
            multiplicityFrom = null;
            multiplicityTo = null;
            stringValue = "";
            isValid = true;
        }

        /// <summary>
        /// Builds an invalid attribute: the name is empty and ToFullString returns invalidText as
        /// it stands.
        /// </summary>
        public ClassAttribute(string invalidText)
        {
            this.isStatic = false;
            this.name = "";
            this.visibility = Visibility.NOTSET;
            this.type = new AttributeType(AttributeType.Type.NOTSET);
            this.multiplicityFrom = null;
            this.multiplicityTo = null;
            this.stringValue = "";
            this.invalidText = invalidText;
            this.isValid = false;
        }

        /// <summary>
        /// invalidText stays null in this constructor.
        /// </summary>
        public ClassAttribute(bool isStatic, string name, Visibility visibility, AttributeType type, string multiplicityFrom, 
                            string multiplicityTo, string initialValue)
        {
            this.isStatic = isStatic;
            this.name = name;
            this.visibility = visibility;
            this.type = type;
            this.multiplicityFrom = multiplicityFrom;
            this.multiplicityTo = multiplicityTo;
            this.stringValue = initialValue;
            this.isValid = true;
        }

        public ClassAttribute Clone()
        {
            // Clone goes through the full constructor, which marks the copy valid, so invalidText
            // and isValid are copied afterwards. The AttributeType object is shared with the copy,
            // not duplicated.
            ClassAttribute clonedAttribute = new ClassAttribute(isStatic, name, visibility, type,
                                                      multiplicityFrom, multiplicityTo, stringValue);
            clonedAttribute.invalidText = invalidText;
            clonedAttribute.isValid = isValid;
            return clonedAttribute;
        }

        /// <summary>
        /// Description, Category and Browsable are System.ComponentModel attributes that a property
        /// grid reads to label, group and show these properties.
        /// </summary>
        [Description("Name"), Category("Name"), Browsable(true)]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [Description("Is Static?"), Category("Core"), Browsable(true)]
        public bool IsStatic
        {
            get { return isStatic; }
            set { isStatic = value; }
        }

        /// <summary>
        /// The TypeConverter attributes on Visibility and Type name the converters a property grid
        /// uses for those values.
        /// </summary>
        [Description("Visibility"), Category("Core"), Browsable(true), TypeConverter(typeof(VisibilityTypeConverter))]
        public Visibility Visibility
        {
            get { return visibility; }
            set { visibility = value; }
        }

        [Description("Type"), Category("Core"), Browsable(true), TypeConverter(typeof(AttributeTypeConverter))]
        public AttributeType Type
        {
            get { return type; }
            set { type = value; }
        }

        [Description("Multiplicity"), Category("Core"), Browsable(true)]
        public string Multiplicity
        {
            // The two bounds are stored in separate fields, and this property joins and splits
            // them through Util.
            get { return Util.GetMultiplicityString(multiplicityFrom, multiplicityTo); }
            set { Util.ParseMultiplicity(value, out multiplicityFrom, out multiplicityTo); }
        }

        [Description("Initial value"), Category("Core"), Browsable(true)]
        public string InitialValue
        {
            get { return stringValue; }
            set { stringValue = value; }
        }

        public string GetStringValue()
        {
            return stringValue;
        }

        public bool GetIsStatic()
        {
            return isStatic;
        }

        public Visibility GetVisibility()
        {
            return visibility;
        }

        public string GetMultiplicityFrom()
        {
            return multiplicityFrom;
        }

        public string GetMultiplicityTo()
        {
            return multiplicityTo;
        }

        public AttributeType GetAttributeType()
        {
            return type;
        }

        public override string ToString()
        {
            return name;
        }

        public string ToFullString()
        {
            // A valid attribute renders as adornment, name, " : " type, [from..to] and " = "
            // value, each part only when set. For example, no visibility, name count, a type whose
            // ToString is int, bounds 0 and *, and value 5 give "count : int[0..*] = 5".
            StringBuilder builder = new StringBuilder();
            if (isValid)
            {
                if (visibility != Visibility.NOTSET)
                {
                    builder.Append(Util.GetVisibilityAdornment(visibility));
                    builder.Append(" ");
                }
                builder.Append(name);
                if (type.GetAttributeType() !=  AttributeType.Type.NOTSET)
                {
                    builder.Append(" : ");
                    builder.Append(type.ToString());
                    // Multiplicity appears only when a type is shown. The d format has no effect
                    // on a string argument, and a null lower bound formats as empty, giving
                    // "[..to]".
                    if (multiplicityFrom != null || multiplicityTo != null)
                    {
                        builder.Append("[");
                        builder.Append(String.Format(CultureInfo.CurrentCulture, "{0:d}", multiplicityFrom));
                        if (multiplicityTo != null)
                        {
                            builder.Append("..");
                            builder.Append(String.Format(CultureInfo.CurrentCulture, "{0:d}", multiplicityTo));
                        }
                        builder.Append("]");
                    }
                }
                // An empty initial value adds nothing.
                if (stringValue != "")
                {
                    builder.Append(" = ");
                    builder.Append(stringValue);
                }
            }
            else
            {
                builder.Append(invalidText);
            }
            return builder.ToString();
        }

        public string GetName()
        {
            return name;
        }

        public bool IsValid()
        {
            return isValid;
        }

        private string name;
        private AttributeType type;
        private string stringValue;
        private bool isStatic;
        private string multiplicityFrom;
        private string multiplicityTo;
        private Visibility visibility;
        private string invalidText;

        /// <summary>
        /// Every constructor assigns isValid itself; it is false only when built by the
        /// invalid-text constructor or cloned from such an attribute.
        /// </summary>
        private bool isValid = true;
    }
}
