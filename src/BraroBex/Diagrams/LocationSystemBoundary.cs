using System;
using System.Drawing;
using System.ComponentModel;
using BraroBex.BraroBex.ModelElements;
using BraroBex.BraroBex.Diagrams.TextSetters;
using BraroBex.BraroBex.Commands;
using BraroBex.BraroBex.Editors;

namespace BraroBex.BraroBex.Diagrams
{
    /// <summary>
    /// A background frame for the system; its outline band and text area take clicks, and the
    /// inside does not.
    /// </summary>
    [Serializable]
    public class LocationSystemBoundary : Location
    {
        private string text;

        /// <summary>
        /// Starts at 300x450.
        /// </summary>
        public LocationSystemBoundary(Point point, uint id, Diagram diagram) : base(new Rectangle(point.X, point.Y, 300, 450), id, diagram)
        {
            this.SetText("System Boundary");
            this.SetEditingText("System Boundary");
            // The minimum is half the starting size, 150x225.
            this.minimumRectangle = new Rectangle(0, 0, 150, 225);
        }

        public void SetText(string text)
        {
            this.text = text;
        }

        public string GetText()
        {
            return text;
        }

        public override string GetTypeName()
        {
            return "System Boundary";
        }

        /// <summary>
        /// The clone keeps the same ID. The constructor resets the text, so it is copied in after
        /// FillLocationFields.
        /// </summary>
        public override Location Clone()
        {
            LocationSystemBoundary clone = new LocationSystemBoundary(new Point(this.GetRectangle().X, this.GetRectangle().Y), this.GetID(), this.GetDiagram());
            FillLocationFields(clone);

            clone.text = this.text;

            return clone;
        }

        public override bool IsEditable()
        {
            return true;
        }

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

            // A text setter is fetched from the factory on every call, so the text area follows
            // the current text and rectangle.
            TextSetter ts = TextSetterFactory.GetFactory().Factory(this);

            if (ts.GetTextRectangle().Contains(point))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Uses the same bands and text area as HitTest, so a selection box catches the boundary
        /// only where a click would.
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

            // Same text area as in HitTest, fetched again on each call.
            TextSetter ts = TextSetterFactory.GetFactory().Factory(this);

            if (ts.GetTextRectangle().IntersectsWith(rectangle))
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Subject_Name shares its field with GetText and SetText.
        /// </summary>
        [Browsable(true), Description("The name of the system boundary subject"), Category("Core")]
        public string Subject_Name
        {
            get { return text; }
            set { text = value; }
        }
    }
}
