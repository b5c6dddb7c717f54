/*
 * A parameter of a class operation, built either directly or by Parse from text of the form
 * "[in|out|inout] name[:type]". ToString gives only the name. ToFullString rebuilds the text form,
 * adding the direction and the type when they are set. A default parameter has no direction, the
 * name "parameter" and a NOTSET type.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Text.RegularExpressions;

using BraroBex.BraroBex.Component;

namespace BraroBex.BraroBex.ModelElements
{
    /// <summary>
    /// Parameter represents a parameter of a class operation,
    /// written as "[in|out|inout] name[:type]".
    /// </summary>
    [Serializable]
    public class Parameter
    {
        public Parameter()
        {
            direction = "";
            name = "parameter";
            type = new AttributeType(AttributeType.Type.NOTSET);
        }

        public Parameter(string direction, string name, AttributeType type)
        {
            this.direction = direction;
            this.name = name;
            this.type = type;
        }

        public static Parameter Parse(string text)
        {
            // Direction and type are optional groups: "out count : int" matches with direction
            // "out", name "count" and type text "int". When a group is absent its value is an
            // empty string. Names and types must be single word tokens, so "a b" and "x:List<int>"
            // are both rejected.
            string pattern = "^\\s*(?:(in|out|inout)\\s+)?(\\w+)\\s*(?::\\s*(\\w+)\\s*)?$";
            if (!Regex.IsMatch(text, pattern))
            {
                throw Exceptions.GetInstance().GetException(Exceptions.Type.InvalidParameterSyntax);
            }
            Match match = Regex.Match(text, pattern);
            return new Parameter(match.Groups[1].Value, match.Groups[2].Value, Util.ParseAttributeType(match.Groups[3].Value));
        }

        [Description("Name"), Category("Name"), Browsable(true)]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [Description("Type"), Category("Core"), Browsable(true), TypeConverter(typeof(AttributeTypeConverter))]
        public AttributeType Type
        {
            get { return type; }
            set { type = value; }
        }

        public override string ToString()
        {
            return name;
        }

        public string ToFullString()
        {
            StringBuilder builder = new StringBuilder();
            if (direction != "")
            {
                builder.Append(direction);
                builder.Append(" ");
            }
            builder.Append(name);
            // Only the type's string form decides whether ":type" is added; an empty string leaves
            // just "[direction ]name". Example: direction "in", name "x" and type string "int"
            // give "in x:int".
            string typeString = Util.GetParameterTypeString(type);
            if (typeString != "")
            {
                builder.Append(":");
                builder.Append(typeString);
            }
            return builder.ToString();
        }

        private string direction;
        private string name;
        private AttributeType type;
    }
}
