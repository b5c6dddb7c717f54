/*
 * Draws a line as straight segments joining each stored point to the next, in list order.
 */
using System.Collections.Generic;

using System.Drawing;
using System.Windows.Forms;

namespace BraroBex.UI.Visibles
{
    class FreeStyleLine : OneDimension
    {
        public FreeStyleLine(List<VisiblePoint> visiblePoints, Mode mode)
            : base(visiblePoints, mode)
        {
        }

        public override void DrawLines(Graphics g, Pen pen)
        {
            // Stops one short of the end so each step has a pair; fewer than two points draw
            // nothing.
            for (int i = 0; i < visiblePoints.Count - 1; i++)
            {
                DrawLine(g, pen, visiblePoints[i].GetPoint(), visiblePoints[i + 1].GetPoint());
            }
        }
    }
}
