/*
 * Static helpers with no state of their own, covering four jobs: measuring text with GDI+, placing
 * and snapping rectangles and points, converting model values to and from text (multiplicities,
 * attribute types, visibilities), and small list and array conversions. Every text-measuring
 * overload funnels into the overload that takes an explicit Font. That overload reads the display
 * quality from the BraroBexProperties singleton, so measurements use the same rendering settings
 * as drawing. Parsing an unknown type name reads the ModelElementDatabase singleton, so the result
 * depends on which model elements exist at the time of the call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using BraroBex.BraroBex.ModelElements;

namespace BraroBex.BraroBex {
    public class Util {
        public enum VerticalAlignment { Top, Middle, Bottom };
        public enum HorizontalAlignment { Left, Centre, Right };

        /// <summary>
        /// Read from the properties singleton during measuring and passed to
        /// InitialiseDraftGraphics to choose between fast and high-quality render settings.
        /// </summary>
        public enum GraphicsQuality { Normal = 0, Best = 1 };
        
        public static Size GetTextSizeWithWidth(string text, int width, FontStyle fontStyle, bool ignoreLrlf) {
            int charactersFitted;
            int linesFilled;
            return GetTextSizeWithWidth(text, width, fontStyle, ignoreLrlf, out charactersFitted, out linesFilled);
        }

        public static Size GetTextSizeWithWidth(string text, int width, FontStyle fontStyle, bool ignoreLrlf, out int charactersFitted, out int linesFilled) {
            // A height of int.MaxValue makes the layout area effectively unbounded vertically, so
            // only the width forces wrapping.
            return GetTextSizeWithWidth(text, new Size(width, int.MaxValue), fontStyle, ignoreLrlf, out charactersFitted, out linesFilled);
        }


        public static Size GetTextSizeWithWidth(string text, Size size, FontStyle fontStyle, Font font, bool ignoreLrlf, out int charactersFitted, out int linesFilled) {          
            StringFormat sf = Util.GetDrawStringFormat();
            GraphicsQuality quality = BraroBexProperties.GetInstance().GetDisplayQuality();

            // A 1x1 bitmap exists only to obtain a Graphics object to measure with; nothing is
            // drawn on it.
            Bitmap bmp = new System.Drawing.Bitmap(1, 1);
            Graphics g = System.Drawing.Graphics.FromImage(bmp);
            InitialiseDraftGraphics(g, quality);

            // charactersFitted and linesFilled come straight from MeasureString and are handed
            // back to the caller; GetFitTextForRichTextBox relies on linesFilled to detect wraps.
            SizeF sizeF = g.MeasureString(text, font, (SizeF)size, sf, out charactersFitted, out linesFilled);
            g.Dispose();
            bmp.Dispose();
            sf.Dispose();

            // Truncating and then adding 1 keeps the width at least as large as the measured
            // float, e.g. 10.3 becomes 11 and 10.0 also becomes 11.
            int resultWidth = (int)sizeF.Width + 1;
            // Height is rebuilt from whole line heights rather than taken from sizeF, so the
            // result is always a multiple of font.Height.
            int resultHeight = linesFilled * font.Height;

            // Reserves one more line for the empty line after a final newline. Empty text also
            // takes this branch, because LastIndexOf returns -1, which equals 0 - 1.
            if (!ignoreLrlf && text.LastIndexOf('\n') == text.Length - 1)
                resultHeight += font.Height;

            return new Size(resultWidth, resultHeight);
        }

        public static Size GetTextSizeWithWidth(string text, Size size, FontStyle fontStyle, bool ignoreLrlf, out int charactersFitted, out int linesFilled) {
            // Combines the configured font family from the properties with the requested style.
            Font font = new System.Drawing.Font(BraroBexProperties.GetInstance().GetFont(), fontStyle);           
            return GetTextSizeWithWidth(text, size, fontStyle, font, ignoreLrlf, out charactersFitted, out linesFilled);
        }

        public static Size GetTextSizeWithWidth(string text, int width) {
            return GetTextSizeWithWidth(text, width, FontStyle.Regular, false);
        }

        public static Size GetTextSize(string text) {
            return GetTextSizeWithWidth(text, int.MaxValue);
        }

        public static Size GetEditingTextSizeWithWidth(string text, int width) {
            // ignoreLrlf is true here, so a trailing newline adds no extra line.
            return GetTextSizeWithWidth(text, width, FontStyle.Regular, true);
        }

        public static Size GetEditingTextSize(string text) {
            // Measures exactly as GetTextSize does, with ignoreLrlf false.
            return GetTextSizeWithWidth(text, int.MaxValue);
        }

        public static Point GetCentre(Rectangle rectangle) {
            // Integer division truncates, e.g. X=10 and Width=5 give a centre X of 12.
            return new Point(rectangle.X + rectangle.Width / 2, rectangle.Y + rectangle.Height / 2);
        }

        public static Rectangle GetNormalizedRectangle(int x1, int y1, int x2, int y2) {
            // Order the two x and two y values so x1 is less than x2, and y1 is less than y2.
            // This means the rectangle has a positive width and height.

            if (x2 < x1) {
                int temp = x2;
                x2 = x1;
                x1 = temp;
            }

            if (y2 < y1) {
                int temp = y2;
                y2 = y1;
                y1 = temp;
            }

            // Example: (10,5) and (2,8) become x1=2, x2=10, y1=5, y2=8, which gives
            // Rectangle(2,5,8,3).
            return new Rectangle(x1, y1, x2 - x1, y2 - y1);
        }

        public static Point GetMidPoint(Point point1, Point point2) {
            // Each coordinate is averaged with integer division, e.g. (1,1) and (4,4) give (2,2).
            Point point = new Point((point1.X + point2.X) / 2, (point1.Y + point2.Y) / 2);
            return point;
        }

        public static Rectangle GetAlignedPosition(Rectangle targetRectangle, string text, VerticalAlignment verticalAlignment, HorizontalAlignment horizontalAlignment) {
            // Measures first without a width limit. Only if that line is too wide is the text
            // measured again, wrapped at the target width, which can make it taller than the
            // target.
            Size textSize = GetTextSize(text);

            if (textSize.Width > targetRectangle.Width) {
                int width = targetRectangle.Width;
                textSize = GetTextSizeWithWidth(text, width);
            }

            return GetAlignedPosition(targetRectangle, textSize, verticalAlignment, horizontalAlignment);
        }

        /// <summary>
        /// Returns a rectangle of the given size placed inside targetRectangle. Nothing is clipped,
        /// so an object larger than the target extends past its edges and may start before them.
        /// </summary>
        public static Rectangle GetAlignedPosition(Rectangle targetRectangle, Size alignedObjectSize, VerticalAlignment verticalAlignment, HorizontalAlignment horizontalAlignment) {
            int x = 0, y = 0;

            switch (verticalAlignment) {
                case VerticalAlignment.Top:
                    y = targetRectangle.Y;
                    break;
                case VerticalAlignment.Middle:
                    // Example: Y=0, Height=100, object height 30 gives 50 - 15 = 35.
                    y = targetRectangle.Y + targetRectangle.Height / 2 - alignedObjectSize.Height / 2;
                    break;
                case VerticalAlignment.Bottom:
                    y = targetRectangle.Y + targetRectangle.Height - alignedObjectSize.Height;
                    break;
            }

            switch (horizontalAlignment) {
                case HorizontalAlignment.Left:
                    x = targetRectangle.X;
                    break;
                case HorizontalAlignment.Centre:
                    x = targetRectangle.X + targetRectangle.Width / 2 - alignedObjectSize.Width / 2;
                    break;
                case HorizontalAlignment.Right:
                    // The right edge of the result lines up with the right edge of the target: X +
                    // Width - objectWidth.
                    x = targetRectangle.X + targetRectangle.Width - alignedObjectSize.Width;
                    break;
            }

            Rectangle rectangle = new Rectangle(x, y, alignedObjectSize.Width, alignedObjectSize.Height);
            return rectangle;
        }

        /// <summary>
        /// Inverse of ParseMultiplicity: ("0","*") gives "0..*", a single non-null bound is
        /// returned alone, and two nulls give "".
        /// </summary>
        public static string GetMultiplicityString(string from, string to) {
            string result = "";
            if (from != null && to != null)
                result = from + ".." + to;
            else if (from != null)
                result = from.ToString();
            else if (to != null)
                result = to.ToString();
            return result;
        }

        /// <summary>
        /// Accepts either "n..m" or a single "n", where each bound is digits or "*". Example:
        /// "1..*" gives from "1" and to "*", while "5" gives from "5" and to null. The order of the
        /// bounds is not checked, so "*..1" is accepted. Any other text throws the
        /// InvalidMultiplicitySyntax exception.
        /// </summary>
        public static void ParseMultiplicity(string multiplicityString, out string multiplicityFrom, out string multiplicityTo) {
            // Trim is called on the argument, so a null string throws before any matching is done.
            multiplicityString = multiplicityString.Trim();
            multiplicityString = multiplicityString.ToLower();

            // The anchors ^ and $ require the whole trimmed string to match, so "1..2x" is
            // rejected.
            string regexMatchBetween = @"^(\d+|\*)\.\.(\d+|\*)$";
            string regexMatchSame = @"^(\d+|\*)$";

            multiplicityFrom = null;
            multiplicityTo = null;

            if (Regex.IsMatch(multiplicityString, regexMatchBetween)) {
                string s1 = Regex.Match(multiplicityString, regexMatchBetween).Groups[1].Value;
                string s2 = Regex.Match(multiplicityString, regexMatchBetween).Groups[2].Value;

                multiplicityFrom = s1;
                multiplicityTo = s2;
            } else if (Regex.IsMatch(multiplicityString, regexMatchSame)) {
                string s = Regex.Match(multiplicityString, regexMatchSame).Groups[1].Value;
                multiplicityFrom = s;
            } else {
                throw Exceptions.GetInstance().GetException(Exceptions.Type.InvalidMultiplicitySyntax);
            }
        }

        /// <summary>
        /// Turns the "not set" text from AttributeType.ToString into an empty string, so an unset
        /// type prints nothing.
        /// </summary>
        public static string GetReturnTypeString(AttributeType attributeType) {
            string returnTypeString = attributeType.ToString();
            if (returnTypeString == "not set") {
                returnTypeString = "";
            }
            return returnTypeString;
        }

        public static string GetParameterTypeString(AttributeType attributeType) {
            string attributeTypeString = attributeType.ToString();
            if (attributeTypeString == "not set") {
                attributeTypeString = "";
            }
            return attributeTypeString;
        }

        /// <summary>
        /// DOUBLE is shown as "real", but ParseAttributeType recognises "double", not "real".
        /// Parsing "real" therefore falls through to the class-name lookup. Any type value other
        /// than the five listed gives "not set".
        /// </summary>
        public static string GetAttributeTypeString(AttributeType attributeType) {
            string typeString = "not set";
            switch (attributeType.GetAttributeType()) {
                case AttributeType.Type.DOUBLE:
                    typeString = "real";
                    break;
                case AttributeType.Type.INT:
                    typeString = "int";
                    break;
                case AttributeType.Type.STRING:
                    typeString = "string";
                    break;
                case AttributeType.Type.BOOLEAN:
                    typeString = "bool";
                    break;
                case AttributeType.Type.VOID:
                    typeString = "void";
                    break;
            }
            return typeString;
        }

        public static AttributeType ParseReturnValue(string typeString) {
            return ParseAttributeType(typeString);
        }

        /// <summary>
        /// Scans every model element in list order and takes the first Class or Interface whose
        /// name exactly and case-sensitively equals typeString. With duplicate names the earliest
        /// one wins, and with no match the result is NOTSET.
        /// </summary>
        private static AttributeType ParseAttributeTypeUnknown(string typeString) {
            List<ModelElement> modelElements = ModelElementDatabase.GetInstance().GetModelElements();
            AttributeType attributeTypeResult = null;

            foreach (ModelElement modelElement in modelElements) {
                if (modelElement.GetModelElementType() == ModelElements.Type.Class || modelElement.GetModelElementType() == ModelElements.Type.Interface) {
                    if (typeString == modelElement.GetName()) {
                        attributeTypeResult = new AttributeType(modelElement);
                        break;
                    }
                }
            }

            if (attributeTypeResult == null)
                attributeTypeResult = new AttributeType(AttributeType.Type.NOTSET);

            return attributeTypeResult;
        }

        /// <summary>
        /// Built-in type keywords are matched case-insensitively after trimming, so " INT " gives
        /// INT. Anything else is looked up as a class or interface name.
        /// </summary>
        public static AttributeType ParseAttributeType(string typeString) {
            bool isStandardType = false;

            string trimmedTypeString = typeString.Trim();
            trimmedTypeString = trimmedTypeString.ToLower();

            AttributeType attributeType = new AttributeType(AttributeType.Type.NOTSET);
            switch (trimmedTypeString) {
                case "int":
                    attributeType = new AttributeType(AttributeType.Type.INT);
                    isStandardType = true;
                    break;
                case "string":
                    attributeType = new AttributeType(AttributeType.Type.STRING);
                    isStandardType = true;
                    break;
                case "double":
                    attributeType = new AttributeType(AttributeType.Type.DOUBLE);
                    isStandardType = true;
                    break;
                case "bool":
                    attributeType = new AttributeType(AttributeType.Type.BOOLEAN);
                    isStandardType = true;
                    break;
                case "void":
                    attributeType = new AttributeType(AttributeType.Type.VOID);
                    isStandardType = true;
                    break;
            }

            if (!isStandardType) {
                // Passes the original, untrimmed and case-preserved string, so the name lookup
                // sees it exactly as given.
                attributeType = ParseAttributeTypeUnknown(typeString);
            }

            return attributeType;
        }

        /// <summary>
        /// Gives the one-character symbol that ParseVisibility also accepts; NOTSET gives "".
        /// </summary>
        public static string GetVisibilityAdornment(Visibility visibility) {
            string result = "";

            switch (visibility) {
                case Visibility.PACKAGE:
                    result = "~";
                    break;
                case Visibility.PRIVATE:
                    result = "-";
                    break;
                case Visibility.PROTECTED:
                    result = "#";
                    break;
                case Visibility.PUBLIC:
                    result = "+";
                    break;
                case Visibility.NOTSET:
                    break;
            }

            return result;
        }

        public static string GetVisibilityString(Visibility visibility) {
            string result = "not set";

            switch (visibility) {
                case Visibility.PACKAGE:
                    result = "package";
                    break;
                case Visibility.PRIVATE:
                    result = "private";
                    break;
                case Visibility.PROTECTED:
                    result = "protected";
                    break;
                case Visibility.PUBLIC:
                    result = "public";
                    break;
                case Visibility.NOTSET:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Inserts explicit newlines where word wrapping would break the text at size.Width. Each
        /// growing prefix is measured, and when its line count first rises above the previous
        /// count, "\n" is added before the character that caused the rise. Example: if prefixes up
        /// to three characters fill one line and the four-character prefix fills two, the output is
        /// those three characters, a newline, then the rest. This makes one measurement per
        /// character, each over a longer prefix.
        /// </summary>
        public static string GetFitTextForRichTextBox(string text, Size size, FontStyle fontStyle) {
            StringBuilder stringBuilder = new StringBuilder();
            int charactersFitted;
            int linesFilled;

            Font font = BraroBexProperties.GetInstance().GetFont();            
            int lastLinesFilled = 0;
            for (int i = 0; i < text.Length; i++) {
                Size size2 = Util.GetTextSizeWithWidth(text.Substring(0, i + 1), new Size(size.Width, int.MaxValue), fontStyle, true, out charactersFitted, out linesFilled);
                // The lastLinesFilled >= 1 guard stops a newline from being added before the first
                // character, when the previous count is still 0.
                if (lastLinesFilled >= 1 && linesFilled > lastLinesFilled)
                    stringBuilder.Append("\n");
                lastLinesFilled = linesFilled;
                stringBuilder.Append(text[i]);
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Accepts the words and the symbols in any letter case; unknown input gives NOTSET rather
        /// than throwing.
        /// </summary>
        public static Visibility ParseVisibility(string visibilityString) {
            visibilityString = visibilityString.Trim();
            visibilityString = visibilityString.ToLower();

            Visibility result = Visibility.NOTSET;

            switch (visibilityString) {
                case "public":
                case "+":
                    result = Visibility.PUBLIC;
                    break;
                case "private":
                case "-":
                    result = Visibility.PRIVATE;
                    break;
                case "package":
                case "~":
                    result = Visibility.PACKAGE;
                    break;
                case "protected":
                case "#":
                    result = Visibility.PROTECTED;
                    break;
                default:
                    result = Visibility.NOTSET;
                    break;
            }

            return result;
        }

        public static string GetParameterString(List<Parameter> parameters) {
            StringBuilder sb = new StringBuilder();
            foreach (Parameter parameter in parameters)
                sb.Append(parameter.ToString());
            return sb.ToString();
        }

        /// <summary>
        /// Rectangle is a value type, so the result is an independent copy either way.
        /// </summary>
        public static Rectangle CloneRectangle(Rectangle rectangle) {
            int x = rectangle.X;
            int y = rectangle.Y;
            int width = rectangle.Width;
            int height = rectangle.Height;
            return new Rectangle(x, y, width, height);
        }

        /// <summary>
        /// Rounds half down: the offset is one full unit only when the remainder is strictly
        /// greater than half a unit. Example with unit 10: 14 stays at 10, 15 stays at 10, and 16
        /// moves to 20. With unit 7, half is 3, so a remainder of 4 rounds up.
        /// </summary>
        private static int GetNearestPointOffset(int originalPoint, int guidelineUnit) {
            if (originalPoint % guidelineUnit > guidelineUnit / 2) {
                return guidelineUnit;
            } else {
                return 0;
            }
        }

        /// <summary>
        /// Snaps each axis to the nearest multiple of guidelineUnit. A unit of 0 throws
        /// DivideByZeroException. For negatives, C# division truncates toward zero and the
        /// remainder is negative, so -14 snaps to -10.
        /// </summary>
        public static Point GetSnappedPoint(Point point, int guidelineUnit) {
            int y = (point.Y / guidelineUnit) * guidelineUnit;
            y += GetNearestPointOffset(point.Y, guidelineUnit);

            int x = (point.X / guidelineUnit) * guidelineUnit;
            x += GetNearestPointOffset(point.X, guidelineUnit);

            return new Point(x, y);
        }

        /// <summary>
        /// Applies the same settings as InitialiseDraftGraphics with GraphicsQuality.Normal.
        /// </summary>
        public static void ConfigDrawStyle(Graphics graphics) {
            graphics.SmoothingMode = SmoothingMode.HighSpeed;
            graphics.PixelOffsetMode = PixelOffsetMode.HighSpeed;
            graphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
        }

        /// <summary>
        /// An empty list gives null, not an empty array, so callers must check for null.
        /// </summary>
        public static string[] ConvertListStringToStringArray(List<string> list) {
            string[] result = null;

            if (list.Count > 0) {
                result = new string[list.Count];
                for (int i = 0; i < result.Length; i++) {
                    result[i] = list[i];
                }
            }

            return result;
        }

        /// <summary>
        /// An empty array gives an empty list, and a null array throws when Length is read.
        /// </summary>
        public static List<string> ConvertStringArrayToListString(string[] strings) {
            List<string> list = new List<string>();

            for (int i = 0; i < strings.Length; i++) {
                list.Add(strings[i]);             
            }

            return list;
        }

        /// <summary>
        /// Only Normal and Best are handled; any other value leaves the Graphics settings
        /// unchanged.
        /// </summary>
        public static void InitialiseDraftGraphics(Graphics g, GraphicsQuality quality) {
            switch (quality) {
                case GraphicsQuality.Normal:
                    g.SmoothingMode = SmoothingMode.HighSpeed;
                    g.PixelOffsetMode = PixelOffsetMode.HighSpeed;
                    g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
                    break;
                case GraphicsQuality.Best:
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                    g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
                    break;
            }
        }

        /// <summary>
        /// The caller owns the returned StringFormat and must dispose it, as the measuring overload
        /// does.
        /// </summary>
        public static StringFormat GetDrawStringFormat() {
            StringFormat f = new StringFormat(StringFormat.GenericTypographic);
            // Assigning rather than combining replaces the flags copied from GenericTypographic,
            // leaving only MeasureTrailingSpaces, so trailing spaces count towards the measured
            // width.
            f.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;
            return f;
        }

        public static void ShowWarningMessage(string message) {
            // MessageBox.Show is modal, so this call blocks until the user dismisses the box.
            MessageBox.Show(message, "BraroBex", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
