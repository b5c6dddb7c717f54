/*
 * A diagram's outer frame: a large rectangle with a name tab at its top-left corner. Clicks and
 * selection rectangles register only near its four edges or on the tab, not in the open interior,
 * so shapes placed inside the frame stay reachable. The tab's size lives in this class and can be
 * changed through SetHeadingSize. The frame cannot be moved or copy-pasted, and its handle number
 * 1 is ignored. Its Diagram_Name property reads and writes the owning diagram's name instead of
 * the frame's own text.
 */
using System;
using System.Drawing;
using BraroBex.BraroBex.ModelElements;
using BraroBex.BraroBex.Tools;
using System.ComponentModel;
using BraroBex.BraroBex.Diagrams.TextSetters;

namespace BraroBex.BraroBex.Diagrams
{
    [Serializable]
    public class LocationFrame : Location
    {
        /// <summary>
        /// Default frame size used by the constructor; half of each becomes the minimum size, so a
        /// frame cannot shrink below 320 by 240.
        /// </summary>
        private static readonly int MIN_FRAME_WIDTH = 640;
        private static readonly int MIN_FRAME_HEIGHT = 480;
        /// <summary>
        /// Starting size of the name tab; SetHeadingSize later stores whatever size it is given,
        /// without checking it against these values.
        /// </summary>
        public static readonly int MIN_HEADING_WIDTH = 220;
        public static readonly int MIN_HEADING_HEIGHT = 30;
        public static readonly int MARGIN_WIDTH = 50;
        public static readonly int MARGIN_HEIGHT = 50;

        /// <summary>
        /// Current tab size, read by GetHeadingRectangle, so hit testing always follows the latest
        /// size.
        /// </summary>
        private int headerWidth;
        private int headerHeight;
        private string text;

        /// <summary>
        /// The frame's top-left corner is the given point and its size is 640 by 480; the point is
        /// not centred.
        /// </summary>
        public LocationFrame(Point point, uint id, Diagram diagram) : base(new Rectangle(point.X, point.Y, LocationFrame.MIN_FRAME_WIDTH, LocationFrame.MIN_FRAME_HEIGHT), id, diagram)
        {
            this.SetText("Frame");
            this.SetEditingText("Frame");
            headerWidth = MIN_HEADING_WIDTH;
            headerHeight = MIN_HEADING_HEIGHT;
            // Only the width and height of minimumRectangle are meaningful here; its origin is
            // zero.
            this.minimumRectangle = new Rectangle(0, 0, MIN_FRAME_WIDTH / 2, MIN_FRAME_HEIGHT / 2);
        }

        public void SetText(string text)
        {
            this.text = text;
        }

        public string GetText()
        {
            return text;
        }

        public override bool IsEditable()
        {
            return true;
        }

        public override string GetTypeName()
        {
            return "Frame";
        }

        /// <summary>
        /// Each edge is turned into a band 6 pixels thick, centred on the line. For a frame at
        /// (100,100) sized 640x480, point (101,300) falls in the left band and hits; point
        /// (400,300) lies in the interior and misses, unless it is inside the tab.
        /// </summary>
        public override bool HitTest(Point point)
        {
            int x = this.GetRectangle().X;
            int y = this.GetRectangle().Y;
            int width = this.GetRectangle().Width;
            int height = this.GetRectangle().Height;

            Rectangle topRect = new Rectangle(x - 3, y - 3, width + 6, 6);                  //there is 3 on each side to make it more easily to hit
            Rectangle bottomRect = new Rectangle(x - 3, y + height - 3, width + 6, 6);      //there is 3 on each side to make it more easily to hit
            Rectangle leftRect = new Rectangle(x - 3, y - 3, 6, height + 6);                //there is 3 on each side to make it more easily to hit
            Rectangle rightRect = new Rectangle(x + width - 3, y - 3, 6, height + 6);       //there is 3 on each side to make it more easily to hit

            if (topRect.Contains(point))
            {
                return true;
            }

            if (bottomRect.Contains(point))
            {
                return true;
            }

            if (leftRect.Contains(point))
            {
                return true;
            }

            if (rightRect.Contains(point))
            {
                return true;
            }

            // The tab is tested as a solid area, so a click anywhere on the name selects the
            // frame.
            if (this.GetHeadingRectangle().Contains(point))
            {
                return true;
            }

            return false;
        }

        public override bool IsMovable()
        {
            return false;
        }

        /// <summary>
        /// Same bands and tab as HitTest, so rubber-band selection picks the frame only when it
        /// touches an edge or the tab, and not when it lies wholly inside the interior.
        /// </summary>
        public override bool IntersectsWith(Rectangle rectangle)
        {
            int x = this.GetRectangle().X;
            int y = this.GetRectangle().Y;
            int width = this.GetRectangle().Width;
            int height = this.GetRectangle().Height;

            Rectangle topRect = new Rectangle(x - 3, y - 3, width + 6, 6);                  //there is -3 on each side to make it more easily to hit
            Rectangle bottomRect = new Rectangle(x - 3, y + height - 3, width + 6, 6);      //there is -3 on each side to make it more easily to hit
            Rectangle leftRect = new Rectangle(x - 3, y - 3, 6, height + 6);                //there is -3 on each side to make it more easily to hit
            Rectangle rightRect = new Rectangle(x + width - 3, y - 3, 6, height + 6);       //there is -3 on each side to make it more easily to hit

            if (topRect.IntersectsWith(rectangle))
            {
                return true;
            }

            if (bottomRect.IntersectsWith(rectangle))
            {
                return true;
            }

            if (leftRect.IntersectsWith(rectangle))
            {
                return true;
            }

            if (rightRect.IntersectsWith(rectangle))
            {
                return true;
            }

            if (this.GetHeadingRectangle().IntersectsWith(rectangle))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The tab is anchored to the frame's current top-left corner, so it follows any change to
        /// the frame rectangle.
        /// </summary>
        public Rectangle GetHeadingRectangle()
        {
            int x = this.GetRectangle().X;
            int y = this.GetRectangle().Y;

            return new Rectangle(x, y, headerWidth, headerHeight);
        }

        /// <summary>
        /// No clamping or validation is applied; a zero or negative size makes the tab unhittable.
        /// </summary>
        public void SetHeadingSize(Size size)
        {
            headerWidth = size.Width;
            headerHeight = size.Height;
        }

        public override bool IsBackground()
        {
            return true;
        }

        public override bool CanCopyPaste()
        {
            return false;
        }

        /// <summary>
        /// Requests for handle 1 return without any change; every other handle number goes on to
        /// the base class unchanged.
        /// </summary>
        public override void MoveHandleTo(Point point, int handleNumber, Size minSize)
        {
            if (handleNumber == 1)
            {
                return;
            }
            else
            {
                base.MoveHandleTo(point, handleNumber, minSize);
            }
        }

        /// <summary>
        /// Browsable(true) shows this in a PropertyGrid under "Core"; editing it renames the whole
        /// diagram rather than changing the frame's text.
        /// </summary>
        [Browsable(true), Description("Name of diagram"), Category("Core")]
        public string Diagram_Name
        {
            get { return this.GetDiagram().GetName(); }
            set { this.GetDiagram().SetName(value); }
        }
    }
}
