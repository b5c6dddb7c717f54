/*
 * Draws a link as a thin dashed polyline through its visible points.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;

namespace BraroBex.UI.Visibles
{
    internal class NoteAnchor : OneDimension
    {
        public NoteAnchor(List<VisiblePoint> visiblePoints, Visible.Mode mode)
            : base(visiblePoints, mode)
        {
        }
        /// <summary>
        /// Restyles the caller's Pen object itself, so it stays dashed, round-capped and 1 pixel
        /// wide after this returns. With fewer than two points, nothing is drawn.
        /// </summary>
        public override void DrawLines(Graphics g, Pen pen)
        {
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            pen.DashCap = System.Drawing.Drawing2D.DashCap.Round;
            pen.Width = 1;
            pen.DashOffset = (float)(0.2);

            for (int i = 0; i < visiblePoints.Count - 1; i++)
            {
                DrawLine(g, pen, visiblePoints[i].GetPoint(), visiblePoints[i + 1].GetPoint());
            }
        }
    }
}
