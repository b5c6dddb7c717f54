/*
 * Base for line-shaped visibles defined by a list of points. Moving and scaling change every point
 * first and then the text labels through the base class. Drawing paints the subclass's lines,
 * adding handle squares when the visible is selected, being dragged or editing its name.
 * Subclasses draw through DrawLines and use DrawLine, which skips any segment with an end at
 * (0,0).
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BraroBex.UI.Visibles
{
    internal abstract class OneDimension : Visible
    {
        protected List<VisiblePoint> visiblePoints;

        protected OneDimension(List<VisiblePoint> visiblePoints, Visible.Mode mode):base(mode)
        {
            this.visiblePoints= visiblePoints;

            // Replaces the static pen shared by every Visible with a new 1-wide pen in the shared
            // line colour.
            pen = new Pen(color, 1.0f);
        }

        /// <summary>
        /// Move the visible by an offset
        /// </summary>
        /// <param name="x">Relative X to move</param>
        /// <param name="y">Relative Y to move</param>
        public override void Offset(int x, int y)
        {
            foreach (VisiblePoint visiblePoint in visiblePoints)
            {
                Point point = visiblePoint.GetPoint();

                Point modifiedPoint = new Point(point.X + x, point.Y + y);

                visiblePoint.SetPoint(modifiedPoint);
            }

            base.Offset(x, y);
        }

        /// <summary>
        /// Inflate the visible by a ratio
        /// </summary>
        /// <param name="ratio">Multiplier</param>
        public override void Inflate(float ratio)
        {
            foreach (VisiblePoint visiblePoint in visiblePoints)
            {
                Point point = visiblePoint.GetPoint();

                // Casting truncates toward zero, so (15,7) scaled by 1.5 becomes (22,10).
                Point modifiedPoint = new Point((int)(point.X * ratio), (int)(point.Y * ratio));

                visiblePoint.SetPoint(modifiedPoint);
            }

            // The base call scales the text rectangles and the font after the points.
            base.Inflate(ratio);
        }

        public virtual void DrawLines(Graphics g, Pen pen)
        {

        }

        /// <summary>
        /// A handle appears only on points whose own mode is Selected or Dragging; the visible's
        /// mode decides only whether this method runs.
        /// </summary>
        private void DrawHandles(Graphics g, Pen pen)
        {
            foreach (VisiblePoint visiblePoint in visiblePoints)
            {
                if (visiblePoint.GetMode() == Visible.Mode.Selected)
                {
                    DrawCorner(g, visiblePoint.GetPoint());
                }

                if (visiblePoint.GetMode() == Visible.Mode.Dragging)
                {
                    DrawCorner(g, visiblePoint.GetPoint());
                }
            }
        }

        /// <summary>
        /// Draw the lines and, when selected, their handles
        /// </summary>
        /// <param name="g"></param>
        /// <param name="userControl"></param>
        public override void Draw(Graphics g, UserControl userControl)
        {
            switch (mode)
            {
                case Visible.Mode.Normal:
                    {
                        DrawLines(g, pen);
                        break;
                    }
                case Mode.Dragging:
                    {
                        // Handles are drawn before the lines, so the lines paint over them.
                        DrawHandles(g, pen);
                        DrawLines(g, pen);
                        break;
                    }
                case Mode.EditingName:
                    {
                        DrawHandles(g, pen);
                        DrawLines(g, pen);

                        break;
                    }
                case Mode.Selected:
                    {
                        DrawHandles(g, pen);
                        DrawLines(g, pen);

                        break;
                    }
                default:
                    {
                        DrawLines(g, pen);
                        break;
                    }
            }
        }

        protected void DrawLine(Graphics g, Pen pen, Point startPoint, Point endPoint)
        {
            // Point.IsEmpty is true only at (0,0), so a point placed at the origin draws no
            // segment.
            if (startPoint.IsEmpty || endPoint.IsEmpty)
            {
                return;
            }

            g.DrawLine(pen, startPoint, endPoint);
        }
    }
}
