/*
 * Models one operation of a class: its name, return type, visibility, static flag and parameter
 * list, plus a separate invalid state that keeps only unparsed text. Parse turns user text into an
 * operation. ToFullString renders either form: the signature through ToValidString for valid
 * operations, or the stored text for invalid ones. The bracketed properties expose the same fields
 * to a property grid, so both paths read and write one set of fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BraroBex.BraroBex.Component;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Text.RegularExpressions;

namespace BraroBex.BraroBex.ModelElements
{
    [Serializable]
    public class ClassOperation
    {
        private string name;
        private AttributeType returnType;
        private List<Parameter> parameters;
        private Visibility visibility;
        private bool isStatic;
        /// <summary>
        /// False only for operations built from invalidText; it decides which string ToFullString
        /// returns.
        /// </summary>
        private bool isValid;
        private string invalidText;

        /// <summary>
        /// The default operation is named "operation", has no visibility or return type, is not
        /// static, has no parameters and is valid.
        /// </summary>
        public ClassOperation()
        {
            isStatic = false;
            name = "operation";
            returnType = new AttributeType(AttributeType.Type.NOTSET);
            visibility = Visibility.NOTSET;
            parameters = new List<Parameter>();
            isValid = true;
        }

        public ClassOperation(bool isStatic, string name, Visibility visibility, AttributeType returnType)
        {
            this.isStatic = isStatic;
            this.name = name;
            // Stores the result of Clone rather than the caller's instance.
            this.returnType = returnType.Clone();
            this.visibility = visibility;
            this.parameters = new List<Parameter>();
            isValid = true;
        }

        /// <summary>
        /// Only invalidText and the flag are set here. Name, return type and parameters stay null
        /// and visibility keeps its default, so ToString returns an empty string.
        /// </summary>
        public ClassOperation(string invalidText)
        {
            this.invalidText = invalidText;
            isValid = false;
        }

        public void AddParameter(Parameter parameter)
        {
            parameters.Add(parameter);
        }

        public string GetName()
        {
            return name;
        }

        public List<Parameter> GetParameters()
        {
            return parameters;
        }

        public AttributeType GetReturnType()
        {
            return returnType;
        }

        public override string ToString()
        {
            if (name != null)
            {
                return name;
            }
            return "";
        }

        public string ToFullString()
        {
            if (isValid)
            {
                return ToValidString();
            }
            return ToInvalidString();
        }

        public string ToInvalidString()
        {
            return invalidText;
        }

        /// <summary>
        /// Builds the adornment and a space, the name, the comma-separated parameters in
        /// parentheses, then a colon and the return type; NOTSET visibility or return type leaves
        /// its part out. For example, an operation "run" with parameters a and b and nothing else
        /// set renders as run(a, b), where a and b are the parameters' full strings.
        /// </summary>
        public string ToValidString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            if (visibility != Visibility.NOTSET)
            {
                stringBuilder.Append(Util.GetVisibilityAdornment(visibility));
                stringBuilder.Append(" ");
            }
            stringBuilder.Append(name);
            stringBuilder.Append("(");
            for (int i = 0; i < parameters.Count; i++)
            {
                stringBuilder.Append(parameters[i].ToFullString());
                // No separator follows the last parameter.
                if (i < parameters.Count - 1)
                {
                    stringBuilder.Append(", ");
                }
            }
            stringBuilder.Append(")");
            if (returnType.GetAttributeType() != AttributeType.Type.NOTSET)
            {
                stringBuilder.Append(":");
                stringBuilder.Append(Util.GetReturnTypeString(returnType));
            }
            return stringBuilder.ToString();
        }

        public bool GetIsStatic()
        {
            return isStatic;
        }

        public Visibility GetVisibility()
        {
            return visibility;
        }

        /// <summary>
        /// Text is trimmed first, and Trim needs non-null text. Any trimmed text on one line
        /// becomes a valid, non-static operation named by that text, with no visibility, return
        /// type or parameters. Empty text, or text with an inner line break, fails the pattern
        /// because the dot does not match line breaks; it yields an invalid operation holding the
        /// trimmed text.
        /// </summary>
        public static ClassOperation Parse(string text)
        {
            ClassOperation classOperation = null;
            string trimmedText = text.Trim();
            string nameRegex = @"^\s*(.+)\s*$";
            if(Regex.IsMatch(trimmedText, nameRegex))
            {
                string name = Regex.Match(trimmedText, nameRegex).Groups[1].Value;
                name = name.Trim();
                // An empty name would leave classOperation null, and null is returned.
                if (name != "")
                {
                    classOperation = new ClassOperation(false, name, Visibility.NOTSET, new AttributeType(AttributeType.Type.NOTSET));
                }
            }
            else
            {
                classOperation = new ClassOperation(trimmedText);
            }
            return classOperation;
        }

        [Browsable(true)]
        [Description("Name"), Category("Name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [Browsable(true)]
        [Category("Core")]
        [Description("Is Static?")]
        public bool IsStatic
        {
            get { return isStatic; }
            set { isStatic = value; }
        }

        [Browsable(true)]
        [Category("Core")]
        [Description("Visibility")]
        [TypeConverter(typeof(VisibilityTypeConverter))]
        public Visibility Visibility
        {
            get { return visibility; }
            set { visibility = value; }
        }

        [Browsable(true)]
        [Category("Core")]
        [Description("Return type")]
        [TypeConverter(typeof(AttributeTypeConverter))]
        public AttributeType ReturnType
        {
            get { return returnType; }
            set { returnType = value; }
        }

        [Browsable(true)]
        [Description("Parameters")]
        [Category("Core")]
        public List<Parameter> Parameters
        {
            // The getter hands out the live list, so changes to it change the operation; the
            // setter replaces the list outright.
            get { return parameters; }
            set { parameters = value; }
        }
    }
}
