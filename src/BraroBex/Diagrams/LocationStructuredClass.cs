/*
 * A structured-class location: a 220 by 100 background box with a heading strip of adjustable
 * height. Its hit area is only a 6-pixel band straddling each edge plus the heading, so points and
 * rectangles inside the body do not hit it. IsBackground returns true, so DiagramComposer draws it
 * before links and ordinary locations. Clone rebuilds the location at the same corner and copies
 * the text and heading height.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using BraroBex.BraroBex.ModelElements;
using BraroBex.UI;

namespace BraroBex.BraroBex.Diagrams
{
    [Serializable]
    public class LocationStructuredClass : Location
    {
        /// <summary>
        /// This is the default heading height. Each instance copies it into firstLineHeight, which
        /// SetFirstLineHeight can change later.
        /// </summary>
        public static readonly int FIRST_LINE_HEIGHT = 23;
        public static readonly int WIDTH = 220;
        public static readonly int HEIGHT = 100;

        private String text;
        private int firstLineHeight;

        public LocationStructuredClass(Point point, uint id, Diagram diagram)
            : base(new Rectangle(point.X, point.Y, WIDTH, HEIGHT), id, diagram)
        {
            SetText("Structured Class");
            SetEditingText("Structured Class");
            // Each instance keeps its own heading height, starting from the shared default of 23.
            firstLineHeight = LocationStructuredClass.FIRST_LINE_HEIGHT;
        }

        public void SetText(String text)
        {
            this.text = text;
        }

        public String GetText()
        {
            return text;
        }

        public override bool IsEditable()
        {
            return true;
        }

        public int GetFirstLineHeight()
        {
            return firstLineHeight;
        }

        public void SetFirstLineHeight(int firstLineHeight)
        {
            this.firstLineHeight = firstLineHeight;
        }

        /// <summary>
        /// Spans the full width of the location from its top edge, with firstLineHeight as its
        /// height. For example, a box at (10,20) sized 220 by 100 gives a heading of
        /// (10,20,220,23).
        /// </summary>
        public Rectangle GetHeadingRectangle()
        {
            int x; int y; int width;
            Rectangle r;

            x = GetRectangle().X;
            y = GetRectangle().Y;
            width = GetRectangle().Width;
            r = new Rectangle(x, y, width, firstLineHeight);
            return r;
        }

        /// <summary>
        /// Tests the point against the four edge bands and the heading only. For example, with a
        /// box at (0,0) sized 220 by 100, the top band is (-3,-3,226,6) and the heading covers y 0
        /// to 22. The point (100,10) hits the heading, but (100,50) lies inside the body and
        /// returns false.
        /// </summary>
        public override bool HitTest(Point point)
        {
            int x; int y; int width; int height;
            Rectangle topBound; Rectangle bottomBound; Rectangle leftBound; Rectangle rightBound;

            x = GetRectangle().X;
            y = GetRectangle().Y;
            width = GetRectangle().Width;
            height = GetRectangle().Height;

            // Each band is 6 pixels thick and centred on its edge, reaching 3 pixels outside and
            // inside. Rectangle.Contains excludes the right and bottom limits, so the top band
            // covers y from y-3 to y+2.
            topBound = new Rectangle(x - 3, y - 3, width + 6, 6);
            bottomBound = new Rectangle(x - 3, y + height - 3, width + 6, 6);
            leftBound = new Rectangle(x - 3, y - 3, 6, height + 6);
            rightBound = new Rectangle(x + width - 3, y - 3, 6, height + 6);

            if (topBound.Contains(point)) return true;
            if (bottomBound.Contains(point)) return true;
            if (leftBound.Contains(point)) return true;
            if (rightBound.Contains(point)) return true;
            if (GetHeadingRectangle().Contains(point)) return true;
            return false;
        }

        /// <summary>
        /// Uses the same bands and heading as HitTest, so a selection rectangle drawn wholly inside
        /// the body does not count as intersecting. One that touches an edge band or the heading
        /// does.
        /// </summary>
        public override bool IntersectsWith(Rectangle rectangle)
        {
            int x; int y; int width; int height;
            Rectangle topBound; Rectangle bottomBound; Rectangle leftBound; Rectangle rightBound;

            x = GetRectangle().X;
            y = GetRectangle().Y;
            width = GetRectangle().Width;
            height = GetRectangle().Height;

            topBound = new Rectangle(x - 3, y - 3, width + 6, 6);
            bottomBound = new Rectangle(x - 3, y + height - 3, width + 6, 6);
            leftBound = new Rectangle(x - 3, y - 3, 6, height + 6);
            rightBound = new Rectangle(x + width - 3, y - 3, 6, height + 6);

            if (topBound.IntersectsWith(rectangle)) return true;
            if (bottomBound.IntersectsWith(rectangle)) return true;
            if (leftBound.IntersectsWith(rectangle)) return true;
            if (rightBound.IntersectsWith(rectangle)) return true;
            if (GetHeadingRectangle().IntersectsWith(rectangle)) return true;
            return false;
        }

        //returns type name used in model elements to identify locations
        public override String GetTypeName()
        {
            return "Structured Class";
        }


        [
         Browsable(true),
         Description("Name of structured class"),
         Category("Core"),
        ]
        public String Name
        {
            get { return text; }
            set { text = value; }
        }



        public override Location Clone()
        {
            LocationStructuredClass mrLocationStructuredClass;

            // The copy gets the same id and diagram at the same top-left corner. Its constructor
            // resets the text and heading height to defaults, so they are set again below after
            // FillLocationFields.
            mrLocationStructuredClass = new LocationStructuredClass(new Point(GetRectangle().X, GetRectangle().Y), GetID(), GetDiagram());
            FillLocationFields(mrLocationStructuredClass);
            mrLocationStructuredClass.text = this.text;
            mrLocationStructuredClass.firstLineHeight = this.firstLineHeight;
            return mrLocationStructuredClass;
        }

        /// <summary>
        /// Returning true puts this location in the first drawing pass, beneath links and ordinary
        /// locations.
        /// </summary>
        public override bool IsBackground()
        {
            return true;
        }
    }
}
