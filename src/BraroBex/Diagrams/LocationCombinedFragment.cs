/*
 * A combined-fragment box on a diagram: a rectangle with a header tab at its top-left corner
 * holding the operator and guard text. It starts at 350x50 with a 90x20 header. Hit testing only
 * counts the four border bands and the header, so clicks inside the box reach the members beneath
 * it, which IsBackground also signals.
 */
using BraroBex.BraroBex.Diagrams.TextSetters;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

namespace BraroBex.BraroBex.Diagrams
{
    [Serializable()]
    public class LocationCombinedFragment : Location
    {
        private string text;

        /// <summary>
        /// The header size is kept apart from the box size and anchored at the box's top-left
        /// corner by GetHeadingRectangle.
        /// </summary>
        private int header_width;
        private int header_height;

        //The minimum size of header
        public static readonly int MIN_HEADING_WIDTH = 90;
        public static readonly int MIN_HEADING_HEIGHT = 20;

        //The minimum size of combinedFragment
        private static readonly int WIDTH = 350;
        private static readonly int HEIGHT = 50;

        public LocationCombinedFragment(Point point, uint id, Diagram diagram)
            : base(new Rectangle(point.X, point.Y, WIDTH, HEIGHT), id, diagram)
        {
            SetText("");
            SetEditingText("");

            //set default size for header
            this.header_width = MIN_HEADING_WIDTH;
            this.header_height = MIN_HEADING_HEIGHT;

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
            return "Combined Fragment";
        }

        // get the header rectangle a the top of the combined fragment
        public Rectangle GetHeadingRectangle()
        {
            int x = this.GetRectangle().X;
            int y = this.GetRectangle().Y;
            // Example: a box at (100,40) with the default header gives the rectangle
            // (100,40,90,20).
            return new Rectangle(x, y, header_width, header_height);
        }

        public void SetHeadingSize(Size size)
        {
            // No clamping to the MIN_HEADING values here, so any size is accepted.
            this.header_width = size.Width;
            this.header_height = size.Height;
        }

        //---------------used to enable underlying diagram member click through------------
        public override bool IsBackground()
        {
            return true;
        }

        public override bool HitTest(Point point)
        {
            int x = this.GetRectangle().X;
            int y = this.GetRectangle().Y;
            int width = this.GetRectangle().Width;
            int height = this.GetRectangle().Height;

            // Each band is 6 pixels thick, centred on its edge. For a box at (10,10,350,50) the
            // upper band is (7,7,356,6), covering y 7 through 12.
            Rectangle upper = new Rectangle(x - 3, y - 3, width + 6, 6);
            Rectangle lower = new Rectangle(x - 3, y + height - 3, width + 6, 6);
            Rectangle left = new Rectangle(x - 3, y - 3, 6, height + 6);
            Rectangle right = new Rectangle(x + width - 3, y - 3, 6, height + 6);

            if (upper.Contains(point)) { return true; }
            if (lower.Contains(point)) { return true; }
            if (left.Contains(point)) { return true; }
            if (right.Contains(point)) { return true; }
            // The header counts too, so the label tab can be clicked even though the rest of the
            // interior cannot.
            if (this.GetHeadingRectangle().Contains(point)) { return true; }

            return false;
        }

        public override bool IntersectsWith(Rectangle rectangle)
        {
            int x = this.GetRectangle().X;
            int y = this.GetRectangle().Y;
            int width = this.GetRectangle().Width;
            int height = this.GetRectangle().Height;
            // Same bands as HitTest, so a selection rectangle lying wholly inside the box does not
            // pick it up unless it touches an edge or the header.
            Rectangle upper = new Rectangle(x - 3, y - 3, width + 6, 6);
            Rectangle lower = new Rectangle(x - 3, y + height - 3, width + 6, 6);
            Rectangle left = new Rectangle(x - 3, y - 3, 6, height + 6);
            Rectangle right = new Rectangle(x + width - 3, y - 3, 6, height + 6);

            if (upper.IntersectsWith(rectangle)) { return true; }
            if (lower.IntersectsWith(rectangle)) { return true; }
            if (left.IntersectsWith(rectangle)) { return true; }
            if (right.IntersectsWith(rectangle)) { return true; }
            if (this.GetHeadingRectangle().IntersectsWith(rectangle)) { return true; }

            return false;
        }

        /// <summary>
        /// Shown in the property grid; it reads and writes the same text field as SetText and
        /// GetText.
        /// </summary>
        [Description("Name of operation and guard condition, e.g. operator[guardCondition]")]
        [Category("Core")]
        [Browsable(true)]
        public string Operation_And_Guard_Condition { get => text; set => text=value; }
    }



}
