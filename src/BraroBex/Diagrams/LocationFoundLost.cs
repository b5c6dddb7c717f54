/*
 * Small 16 by 16 endpoint for found and lost messages, which cannot be resized. Dragging keeps the
 * vertical position instead of following the pointer's Y. AlignGuideline snaps the shape's centre
 * to the nearest grid point and then moves the attached found or lost message to the same y, so
 * the two stay level.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using BraroBex.BraroBex.Diagrams.Links;

namespace BraroBex.BraroBex.Diagrams {

    [Serializable]
    public class LocationFoundLost : Location {
        private static readonly int WIDTH = 16;
        private static readonly int HEIGHT = 16;

        public LocationFoundLost(Point point, uint id, Diagram diagram) : base(new Rectangle(point.X, point.Y, WIDTH, HEIGHT), id, diagram) { }

        public override void Drag(Point point) {
            // The pointer's Y is replaced by the stored dragPoint.Y plus the current top, so only
            // horizontal pointer movement is passed on.
            base.Drag(new Point(point.X, this.dragPoint.Y + this.GetRectangle().Y));
        }

        protected override bool IsFixedAspectRatio() {
            return true;
        }

        public override string GetTypeName() {
            return "Found / Lost Message";
        }

        /// <summary>
        /// Takes the first link that starts here or, if there is none, the first link that ends
        /// here. Only found and lost message links get the new y.
        /// </summary>
        private void AignLinkToY(int y) {
            List<Link> links = this.GetDiagram().GetLinkByStartLocation(this);
            if (links.Count == 0) links = this.GetDiagram().GetLinkByEndLocation(this);

            if (links.Count > 0) {
                if (links[0] is LinkYOnlyFoundMessage) {
                    LinkYOnlyFoundMessage link = (LinkYOnlyFoundMessage)links[0];
                    link.SetY(y);
                } else if (links[0] is LinkYOnlyLostMessage) {
                    LinkYOnlyLostMessage link = (LinkYOnlyLostMessage)links[0];
                    link.SetY(y);
                }
            }
        }

        /// <summary>
        /// Rounds the centre to the nearest multiple of guideline. The alignment arguments are not
        /// used. Example with guideline 10: a centre y of 47 gives 40 plus remainder 7, which is
        /// more than 5, so it becomes 50. A remainder of exactly 5, as in 45, rounds down to 40.
        /// </summary>
        public override void AlignGuideline(int guideline, Util.VerticalAlignment verticalAlignment, Util.HorizontalAlignment horizontalAlignment) {
            int y = this.GetRectangle().Y + this.GetRectangle().Height / 2;
            int upper_y = y / guideline * guideline;
            int remainder_y = y % guideline;
            int up_down_y = remainder_y > guideline / 2 ? guideline : 0;
            y = upper_y + up_down_y;

            int x = this.GetRectangle().X + this.GetRectangle().Width / 2;
            int upper_x = x / guideline * guideline;
            int remainder_x = x % guideline;
            int up_down_x = remainder_x > guideline / 2 ? guideline : 0;
            x = upper_x + up_down_x;

            int width = this.GetRectangle().Width;
            int height = this.GetRectangle().Height;
            // The rectangle is rebuilt around the snapped centre, keeping its size.
            this.SetRectangle(new Rectangle(x - width / 2, y - height / 2, width, height));

            this.AignLinkToY(y);
        }

        public override bool CanResize() {
            return false;
        }
    }
}
