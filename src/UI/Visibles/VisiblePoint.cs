using System.Drawing;
using BraroBex.UI;
using BraroBex.BraroBex.Diagrams;
namespace BraroBex.UI.Visibles
{
    /// <summary>
    ///  Visible Point sees a Point as the Visible object with two properties 
    ///  Point object # and Point Mode. 
    /// </summary>

    class VisiblePoint
    {
        /// <summary>
        /// Point is a struct, so GetPoint returns a copy. Changing that copy does not move this
        /// point; use SetPoint.
        /// </summary>
        private Point point;
        /// <summary>
        /// The mode is fixed at construction, because nothing here sets it again.
        /// </summary>
        private Visible.Mode mode;

        /// <summary>
        ///  Creates Visible Point object from given point object.
        ///  Also assigns Visible.Mode as VisiblePoint property. 
        /// </summary>

        public VisiblePoint(Point point, Visible.Mode mode)
        {
            this.point = point;
            this.mode = mode;
        }

        public System.Drawing.Point GetPoint()
        {
            return point;
        }

        public void SetPoint(Point point)
        {
            this.point = point;
        }

        public Visible.Mode GetMode()
        {
            return mode;
        }

    }
}
