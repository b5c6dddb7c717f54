/*
 * Class shape with three stacked compartments: name, attributes and operations. Text indices run 0
 * for the name, 1..A for attributes, then the operations. A and the operation count are each
 * raised to at least 1, so an empty compartment still has one editable slot. The model element is
 * looked up by ID in ModelElementDatabase on every call; a missing ID gives null, which leaves one
 * slot per compartment. SelectTextAtPoint turns a click height into an index and Factory turns an
 * index into a text setter, so both must keep the same numbering.
 */
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.ModelElements;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace BraroBex.BraroBex.Diagrams
{
    [Serializable()]
    public class LocationClass : MultipleTextsLocation
    {
        private string text;
        /// <summary>
        /// Offset from the rectangle's top to the divider under the name row; clicks below it fall
        /// in the attribute or operation area.
        /// </summary>
        private int firstLineHeight;
        /// <summary>
        /// Offset from the top to the divider under the attributes; clicks below it fall in the
        /// operation area.
        /// </summary>
        private int secondLineHeight;

        /// <summary>
        /// Default divider offsets, copied into the instance fields by the constructor and
        /// adjustable later through the setters.
        /// </summary>
        public static readonly int FIRST_LINE_HEIGHT = 23;
        public static readonly int SECOND_LINE_HEIGHT = 46;
        public static readonly int FIRST_LINE_HEIGHT_MARGIN = 2;
        public static readonly int SECOND_LINE_HEIGHT_MARGIN = 4;
        public static readonly int LEFT_PLUS_RIGHT_MARGIN = 20;

        public static readonly int WIDTH = 150;
        public static readonly int HEIGHT = 69;

        /// <summary>
        /// Only IDs are kept; the model element is resolved through ModelElementDatabase whenever
        /// it is needed.
        /// </summary>
        private uint packageID;
        private uint modelElementID;

        /// <summary>
        /// Both start true in the constructor and are read through their getters.
        /// </summary>
        private bool classAttributesAreShowed;
        private bool classOperationsAreShowed;


        /// <summary>
        /// Calls GetID on both package and modelElement, so neither may be null.
        /// </summary>
        public LocationClass(Point point, Package package, ModelElement modelElement, uint id, Diagram diagram)
            : base(new Rectangle(point.X, point.Y, WIDTH, HEIGHT), id, diagram)
        {
            SetText("Class");
            SetEditingText("Class");
            this.firstLineHeight = FIRST_LINE_HEIGHT;
            this.secondLineHeight = SECOND_LINE_HEIGHT;
            this.packageID = package.GetID();
            this.modelElementID = modelElement.GetID();
            this.classAttributesAreShowed = true;
            this.classOperationsAreShowed = true;
        }

        public int GetFirstLineHeight()
        {
            return this.firstLineHeight;
        }

        public int GetSecondLineHeight()
        {
            return this.secondLineHeight;
        }

        public void SetText(string text)
        {
            this.text = text;
        }

        public string GetText()
        {
            return this.text;
        }

        public override bool IsEditable()
        {
            return true;
        }

        public override string GetTypeName()
        {
            return "Class";
        }

        /// <summary>
        /// One slot for the name plus the attribute count, raised to at least 1. Example: 3
        /// attributes gives 4; no attributes or no model element gives 2.
        /// </summary>
        public int GetOperationStartIndex()
        {
            int noOfAttributes = 0;
            ModelElement modelElement = this.GetModelElement();
            if (modelElement != null)
            {
                noOfAttributes = modelElement.GetClassAttributes().Count;
            }

            noOfAttributes = Math.Max(noOfAttributes, 1);

            return noOfAttributes + 1;
        }

        /// <summary>
        /// Picks the band by comparing Y with the two divider offsets (strictly greater, so a point
        /// exactly on a divider belongs to the band above). It then matches individual attribute or
        /// operation rectangles within that band.
        /// </summary>
        public override void SelectTextAtPoint(Point point)
        {
            if (point.Y > this.GetRectangle().Y + this.GetSecondLineHeight())
            {
                ModelElement modelElement = this.GetModelElement();
                if (modelElement != null && modelElement.GetClassOperations().Count > 0)
                {
                    int noOfOperations = modelElement.GetClassOperations().Count;
                    bool done = false;
                    // Each operation's rectangle comes from a ClassOperationTextSetter; the first
                    // one whose vertical span contains Y wins.
                    for (int i = 0; i < noOfOperations; i++)
                    {
                        TextSetters.TextSetter textSetter = new TextSetters.ClassOperationTextSetter(this, i);
                        Rectangle textRectangle = textSetter.GetTextRectangle();
                        if (point.Y >= textRectangle.Y && point.Y <= textRectangle.Bottom)
                        {
                            this.SetTextIndex(this.GetOperationStartIndex() + i);
                            done = true;
                            break;
                        }
                    }
                    // A Y in the operations band that lies inside no operation rectangle selects
                    // the start index plus the operation count, one past the last operation.
                    if (!done)
                    {
                        this.SetTextIndex(this.GetOperationStartIndex() + noOfOperations);
                        return;
                    }
                }
                else
                {
                    // With no operations, or no model element, the single placeholder operation
                    // slot is selected.
                    this.SetTextIndex(this.GetOperationStartIndex());
                    return;
                }
            }
            else if (point.Y > this.GetRectangle().Y + this.GetFirstLineHeight())
            {
                ModelElement modelElement = this.GetModelElement();
                if (modelElement != null && modelElement.GetClassAttributes().Count > 0)
                {
                    int noOfAttributes = modelElement.GetClassAttributes().Count;
                    // Scans from the last attribute upward and takes the first whose top is at or
                    // above Y. Example: with 2 attributes and Y below attribute 1's top, the index
                    // becomes 2. If Y is above every attribute's top, the method returns and
                    // leaves the current index unchanged.
                    for (int i = noOfAttributes - 1; i >= 0; i--)
                    {
                        TextSetters.TextSetter textSetter = new TextSetters.ClassAttributeTextSetter(this, i);
                        Rectangle textRectangle = textSetter.GetTextRectangle();
                        if (point.Y >= textRectangle.Y)
                        {
                            this.SetTextIndex(1 + i);
                            return;
                        }
                    }
                    return;
                }
                else
                {
                    this.SetTextIndex(1);
                    return;
                }
            }
            else
            {
                this.SetTextIndex(0);
                return;
            }
        }

        /// <summary>
        /// Returns null once the ID is no longer in the database; callers then count zero
        /// attributes and operations.
        /// </summary>
        public override ModelElement GetModelElement()
        {
            if (ModelElementDatabase.GetInstance().ContainModelElement(this.modelElementID) == true)
            {
                return ModelElementDatabase.GetInstance().GetModelElementByID(this.modelElementID);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Example: 2 attributes and 0 operations gives 1 + 2 + 1 = 4.
        /// </summary>
        public override int GetNoOfTexts()
        {
            int noOfAttributes = 0;
            int noOfOperations = 0;

            ModelElement modelElement = this.GetModelElement();
            if (modelElement != null)
            {
                noOfAttributes = modelElement.GetClassAttributes().Count;
                noOfOperations = modelElement.GetClassOperations().Count;
            }
            noOfAttributes = Math.Max(noOfAttributes, 1);
            noOfOperations = Math.Max(noOfOperations, 1);

            return 1 + noOfAttributes + noOfOperations;
        }

        public bool GetClassAttributesAreShowed()
        {
            return this.classAttributesAreShowed;
        }

        public bool GetClassOperationsAreShowed()
        {
            return this.classOperationsAreShowed;
        }

        public void SetSecondLineHeight(int secondLineHeight)
        {
            this.secondLineHeight = secondLineHeight;
        }

        public void SetFirstLineHeight(int firstLineHeight)
        {
            this.firstLineHeight = firstLineHeight;
        }

        /// <summary>
        /// Uses the same raised counts as GetNoOfTexts. Example with A = 2: index 0 gives the name
        /// setter, 1 and 2 give attributes 0 and 1, and 3 gives operation 0. With no attributes,
        /// index 1 gives attribute setter 0 for the placeholder.
        /// </summary>
        public TextSetters.TextSetter Factory(int index)
        {
            int noOfAttributes = 0;
            int noOfOperations = 0;
            TextSetters.TextSetter textSetter = null;
            ModelElement modelElement = this.GetModelElement();
            if (modelElement != null)
            {
                noOfAttributes = modelElement.GetClassAttributes().Count;
                noOfOperations = modelElement.GetClassOperations().Count;
            }
            noOfAttributes = Math.Max(noOfAttributes, 1);
            noOfOperations = Math.Max(noOfOperations, 1);

            if (index == 0)
            {
                textSetter = new TextSetters.ClassNameTextSetter(this);
            }
            else if (index <= noOfAttributes)
            {
                textSetter = new TextSetters.ClassAttributeTextSetter(this, index - 1);
            }
            else
            {
                textSetter = new TextSetters.ClassOperationTextSetter(this, index - noOfAttributes - 1);
            }
            return textSetter;
        }

        public override bool HasEditTool()
        {
            return true;
        }

        /// <summary>
        /// A 10 by 10 square whose left edge is 20 pixels in from the right edge and 10 pixels
        /// above the top. Example: a rectangle at (100, 50) with width 150 gives (230, 40, 10, 10).
        /// When the width is 20 or less, it collapses to an empty rectangle at the top-left corner.
        /// </summary>
        public override Rectangle GetEditToolRectangle()
        {
            int x = GetRectangle().X;
            int y = GetRectangle().Y;
            int width = 10;
            int height = 10;
            if (GetRectangle().Width > 20)
            {
                x = x + GetRectangle().Width - 20;
                y -= 10;
            }
            else
            {
                width = 0;
                height = 0;
            }
            return new Rectangle(x, y, width, height);
        }

        /// <summary>
        /// A zero-size anchor at the edit tool's right edge: (240, 40) for the example above.
        /// </summary>
        public override Rectangle GetPopupRectangle()
        {
            Rectangle rectangle = GetEditToolRectangle();
            return new Rectangle(rectangle.X + rectangle.Width, rectangle.Y, 0, 0);
        }

    }
}
