/*
 * An inline interaction frame, 200 by 150 when created, with a title text and an optional link to
 * a sequence diagram. The link is stored as an id plus a flag rather than as a reference.
 * GetSequenceDiagram looks the id up in the DiagramDatabase singleton on each call and returns
 * null when no diagram is set or the id is no longer present. The heading box is fixed at the
 * frame's top-left corner at its minimum size, and the edit tool and popup sit near the top-right
 * corner.
 */
using System;
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams
{
    [Serializable]
    public class LocationInlineInteraction : Location
    {
        private string text;
        private uint sequenceDiagramID;
        /// <summary>
        /// Kept beside the id because SetSequenceDiagram also stores id 0 when the link is cleared,
        /// so the flag, not the id, says whether a diagram is linked.
        /// </summary>
        private bool hasSequenceDiagram;

        public static readonly int MIN_HEADING_WIDTH = 50;
        public static readonly int MIN_HEADING_HEIGHT = 22;

        public LocationInlineInteraction(System.Drawing.Point point, uint id, Diagram diagram) : base(new Rectangle(point.X, point.Y, 200, 150), id, diagram)
        {
            SetText("");
            SetEditingText("");
        }
        public void SetText(string text)
        {
            this.text = text;
        }
        public String GetText()
        {
            return text;
        }
        public override string GetTypeName()
        {
            return "Inline Interaction";
        }

        public Rectangle GetHeadingRectangle()
        {
            int headingX = GetRectangle().X;
            int headingY = GetRectangle().Y;
            // The heading is always the minimum size whatever the text: a frame at (10, 20) gives
            // a 50x22 heading at (10, 20).
            return new Rectangle(headingX, headingY, MIN_HEADING_WIDTH, MIN_HEADING_HEIGHT);
        }

        // The sequence diagram shown inside, kept by id like the Location's own diagram; null when none.
        public Diagram GetSequenceDiagram()
        {
            if (hasSequenceDiagram && DiagramDatabase.GetInstance().ContainDiagram(sequenceDiagramID))
            {
                return DiagramDatabase.GetInstance().GetDiagramByID(sequenceDiagramID);
            }
            return null;
        }

        public void SetSequenceDiagram(Diagram diagram)
        {
            hasSequenceDiagram = (diagram != null);
            sequenceDiagramID = (diagram != null) ? diagram.GetID() : 0;
        }

        public override bool HasEditTool()
        {
            return true;
        }

        public override Rectangle GetEditToolRectangle()
        {
            int x = GetRectangle().X;
            int y = GetRectangle().Y;
            int width = 10;
            int height = 10;
            // A frame 20 wide or less gets a zero-size tool at its corner. Otherwise the 10x10
            // tool sits 20 pixels in from the right edge and 10 above the top.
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

        public override Rectangle GetPopupRectangle()
        {
            Rectangle rectangle = GetEditToolRectangle();
            return new Rectangle(rectangle.X + rectangle.Width, rectangle.Y, 0, 0);
        }
    }
}
