/*
 * Draws a duration constraint as two vertical bars at the left and right edges of its rectangle,
 * starting one font height below the top and joined at mid-height by arrows. Narrow boxes get
 * arrows pointing in from outside, and wider ones get a single line with heads at both bars.
 * DrawEditingName places the diagram panel's text box over the editing rectangle.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using BraroBex.BraroBex.Diagrams;
using BraroBex.UI.Forms;
using System.Windows.Forms;
using BraroBex.BraroBex;

namespace BraroBex.UI.Visibles
{
    class DurationConstraint : TwoDimensions
    {
        public DurationConstraint(Rectangle rectangle, Visible.Mode mode) : base(rectangle)
        {
            this.mode = mode;
            this.x = x;
        }
        /// <summary>
        /// Narrow case: each bar gets a 20-pixel shaft from outside with its head on the bar. With
        /// x = 100 and width 20, the shafts run 80 to 100 and 140 to 120.
        /// </summary>
        private void DrawInwardArrows(Graphics g)
        {
            // With y = 0, height 60 and a 13-pixel font, the bars span 13 to 60 and the arrows sit
            // at 13 + 47 / 2 = 36, using integer division.
            int lineY = y + font.Height;
            int lineHeight = height - font.Height;
            g.DrawLine(pen, x, lineY, x, lineY + lineHeight);
            g.DrawLine(pen, x + width, lineY, x + width, lineY + lineHeight);

            // arrow
            DrawArrowHead(g, pen, new Point(x - 20, lineY + lineHeight / 2), new Point(x, lineY + lineHeight / 2));
            DrawArrowHead(g, pen, new Point(x + width + 20, lineY + lineHeight / 2), new Point(x + width, lineY + lineHeight / 2));
            g.DrawLine(pen, x, lineY + lineHeight / 2, x - 20, lineY + lineHeight / 2);
            g.DrawLine(pen, x + width, lineY + lineHeight / 2, x + width + 20, lineY + lineHeight / 2);
        }

        /// <summary>
        /// Wide case: one horizontal line joins the bars, and the two DrawArrowHead calls swap
        /// start and end so one head lands on each bar, pointing outward.
        /// </summary>
        private void DrawOutwardArrows(Graphics g)
        {
            int lineY = y + font.Height;
            int lineHeight = height - font.Height;
     
            // arrow
            g.DrawLine(pen, x, lineY + lineHeight / 2, x + width, lineY + lineHeight / 2);
            g.DrawLine(pen, x, lineY, x, lineY + lineHeight);
            g.DrawLine(pen, x + width, lineY, x + width, lineY + lineHeight);
            DrawArrowHead(g, pen, new Point(x, lineY + lineHeight / 2), new Point(x + width, lineY + lineHeight / 2));
            DrawArrowHead(g, pen, new Point(x + width, lineY + lineHeight / 2), new Point(x, lineY + lineHeight / 2));
        }

        private void DrawArrows(Graphics g)
        {
            // Width 29 draws inward arrows, while width 30 and above draw outward ones.
            if (width < 30) 
            {
                DrawInwardArrows(g);
                return;
            }
            
            DrawOutwardArrows(g);
        }
        private void DrawRectangle(Graphics g)
        {
            DrawArrows(g);
        }

        public override void DrawLocationImage(Graphics g)
        {
            DrawRectangle(g);
        }

        /// <summary>
        /// The cast requires userControl to be a DiagramPanel and throws InvalidCastException
        /// otherwise. The text box is moved and sized before it is focused and filled, and the
        /// underline flags come from the editing text's styles.
        /// </summary>
        public override void DrawEditingName(Graphics g, UserControl userControl)
        {
            DrawNameInEditingMode(g, userControl);
            Rectangle editingRectangle = GetEditingRectangle();
            int x = editingRectangle.X;
            int y = editingRectangle.Y;
            int width = editingRectangle.Width;
            int height = editingRectangle.Height;
            DiagramPanel diagramPanel = (DiagramPanel)userControl;
            diagramPanel.SetEditableTextBoxPosition(x, y);
            diagramPanel.SetEditableTextBoxSize(width, height);
            diagramPanel.FocusEditableTextBox();
            diagramPanel.SetEditableTextBoxAllowEnterKey(allowEntryKey);
            List<bool> underlines = GetUnderlines(editingText.GetText(), editingText.GetTextStyles());
            foreach (var underline in underlines)
            {
            }
            diagramPanel.SetEditableTextBoxText(editingText.GetText(), underlines);
        }

        /// <summary>
        /// Draws two 10-pixel barbs meeting at endPoint, angled back toward startPoint and spread 5
        /// pixels to either side. For start (80, 50) and end (100, 50), the angle is pi (cos -1,
        /// sin 0), giving barbs from (90, 45) and (90, 55).
        /// </summary>
        private void DrawArrowHead(Graphics g, Pen pen, System.Drawing.Point startPoint, System.Drawing.Point endPoint)
        {
            double length, cos, sin;
            double arrowLength = 10;

            length = Math.Atan2(startPoint.Y - endPoint.Y, startPoint.X - endPoint.X);
            cos = Math.Cos(length);
            sin = Math.Sin(length);

            // Point.IsEmpty is true only at (0, 0), so no head is drawn when either point lies at
            // the origin.
            if (startPoint.IsEmpty || endPoint.IsEmpty) return;

            int lineStartX = startPoint.X + (int)(-arrowLength * cos - arrowLength / 2 * sin);
            int lineStartY = startPoint.Y + (int)(-arrowLength * sin + arrowLength / 2 * cos);
            System.Drawing.Point lineStart = new System.Drawing.Point(lineStartX, lineStartY);

            int line2StartX = startPoint.X + (int)(-arrowLength * cos + arrowLength / 2 * sin);
            int line2StartY = startPoint.Y - (int)(arrowLength / 2 * cos + arrowLength * sin);
            System.Drawing.Point line2Start = new System.Drawing.Point(line2StartX, line2StartY);

            int line1LengthX = endPoint.X + (int)(arrowLength * cos - arrowLength / 2 * sin);
            int line1LengthY = endPoint.Y + (int)(arrowLength * sin + arrowLength / 2 * cos);
            System.Drawing.Point line1 = new System.Drawing.Point(line1LengthX, line1LengthY);

            int line2LengthX = endPoint.X + (int)(arrowLength * cos + arrowLength / 2 * sin);
            int line2LengthY = endPoint.Y - (int)(arrowLength / 2 * cos - arrowLength * sin);
            System.Drawing.Point line2 = new System.Drawing.Point(line2LengthX, line2LengthY);
            Point[] points = { line1, line2, endPoint };
            g.DrawLine(pen, endPoint, line2);
            g.DrawLine(pen, endPoint, line1);
        }
    }
}
