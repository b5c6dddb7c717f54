/*
 * Root of every diagram visible: it holds the drawing resources, the current Mode, the text labels
 * and the state for editing a label in place. It draws those labels and the selection and editing
 * decorations that subclasses place around their shapes. Pens, brushes and the line colour are
 * static, so each constructor rebuilds them from BraroBexProperties for every instance at once.
 * Labels come in three sets: visibleTexts, drawn normally; visibleTextsInEditingMode, drawn while
 * editing; and editingText, which feeds the panel's text box. Visible's own Inflate and Offset
 * change only visibleTexts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex;

namespace BraroBex.UI.Visibles
{
    internal abstract class Visible
    {
        /// <summary>
        /// Normal is the first member, so a visible built without a mode starts as Normal.
        /// </summary>
        public enum Mode
        {
            Normal,
            EditingName,
            Selected,
            Dragging,
            RollOver,
            RollOverInvalid,
            EditingPopUp
        }

        protected static Brush backgroundBrush;

        protected bool isDragging;

        /// <summary>
        /// Used by TwoDimensions.BeginDrag and Drag to hold the offset from the box's top-left to
        /// the point where the drag began.
        /// </summary>
        protected Point dragPoint;

        protected Mode mode;

        protected static Color color;

        protected static Pen pen;

        protected static Pen dashPen;

        protected static Pen highlightPen;

        /// <summary>
        /// Kept per instance, unlike the pens; DrawName and Inflate replace it, so its style and
        /// size follow the last label drawn or the last scale.
        /// </summary>
        protected Font font;

        protected static Brush textBrush;

        protected static Brush drawingBrush;

        protected string editingName;

        protected Rectangle editingNameRectangle;
        
        protected List<VisibleText> visibleTexts;
        protected List<VisibleText> visibleTextsInEditingMode;
        /// <summary>
        /// Null until SetEditingName or AddEditingTextStyle runs; DrawEditingName and
        /// GetEditingRectangle need it set.
        /// </summary>
        protected VisibleText editingText;

        protected readonly int MIN_TEXT_WIDTH = 20;

        protected bool allowEntryKey;

        protected bool isEditToolShowed;

        /// <summary>
        /// Stays an empty rectangle until SetEditToolRectangle is called; DrawEditTool draws into
        /// it.
        /// </summary>
        protected Rectangle editToolRectangle;

        /// <summary>
        /// Leaves mode at its default and uses a 3-wide highlight pen where the other constructor
        /// uses a 1-wide one; both reset every static resource.
        /// </summary>
        public Visible()
        {
            isDragging = false;

            font = BraroBexProperties.GetInstance().GetFont();

            color = BraroBexProperties.GetInstance().GetLineColor();

            pen = new Pen(color, 1.0f);

            textBrush = new SolidBrush(BraroBexProperties.GetInstance().GetTextColor());

            backgroundBrush = new SolidBrush(BraroBexProperties.GetInstance().GetBackgroundColor());

            highlightPen = new Pen(Color.LightGreen, 3.0f);

            dashPen = new Pen(color, 1.2f);
            dashPen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            dashPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

            drawingBrush = new SolidBrush(color);

            visibleTexts = new List<VisibleText>();

            visibleTextsInEditingMode = new List<VisibleText>();

            allowEntryKey = false;
        }

        public Visible(Mode mode)
        {
            this.mode = mode;

            isDragging = false;

            font = BraroBexProperties.GetInstance().GetFont();

            color = color = BraroBexProperties.GetInstance().GetLineColor();

            pen = new Pen(color, 1.0f);

            textBrush = new SolidBrush(BraroBexProperties.GetInstance().GetTextColor());

            backgroundBrush = new SolidBrush(BraroBexProperties.GetInstance().GetBackgroundColor());

            highlightPen = new Pen(Color.LightGreen, 1.0f);

            dashPen = new Pen(color, 1.2f);
            dashPen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            dashPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

            drawingBrush = new SolidBrush(color);

            visibleTexts = new List<VisibleText>();

            visibleTextsInEditingMode = new List<VisibleText>();

            allowEntryKey = false;
        }

        public abstract void Draw(Graphics g, UserControl userControl);

        protected void DrawCorner(Graphics g, Point point)
        {
            // A local black pen keeps the handle black whatever the shared line colour is.
            Color color = Color.Black;

            Pen pen = new Pen(color, 1.0f);

            // The handle is a 4 by 4 square centred on the point, from X-2 to X+2.
            int x = point.X - 2;
            int y = point.Y - 2;
            int width = 4;
            int height = 4;

            g.DrawRectangle(pen, new Rectangle(x, y, width, height));
        }

        protected void DrawFourCorners(Graphics g, Rectangle rectangle)
        {
            // Corners sit at X and X+Width and at Y and Y+Height, matching Rectangle's Right and
            // Bottom.
            DrawCorner(g, new Point(rectangle.X, rectangle.Y));
            DrawCorner(g, new Point(rectangle.X, rectangle.Y + rectangle.Height));
            DrawCorner(g, new Point(rectangle.X + rectangle.Width, rectangle.Y));
            DrawCorner(g, new Point(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height));
        }

        protected void DrawEditTool(Graphics g)
        {
            Image image = Resource1.editTool;
            // A new Bitmap is made from the resource on each call and scaled into
            // editToolRectangle.
            Bitmap bitmap = new Bitmap(image);

            g.DrawImage(bitmap, editToolRectangle);
        }

        protected void ShowPopUp(UserControl userControl)
        {
        }

        protected void DrawHighlightRectangle(Graphics g, Rectangle rectangle)
        {
            Extenral.DrawingLibrary.Utils.DrawRoundRectangle(g, highlightPen, rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height, 5.0f);
        }

        public virtual void Draw(Graphics g, UserControl userControl, float ratio)
        {
        }

        public VisibleText AddName(string name, Rectangle rectangle, Mode mode)
        {
            VisibleText visibleText = new VisibleText(name, rectangle, mode);

            visibleTexts.Add(visibleText);

            // Returns the label just added, so callers can pass it to AddNameTextStyle.
            return visibleTexts[visibleTexts.Count - 1];
        }

        public void AddNameTextStyle(VisibleText visibleText, int startIndex, int endIndex, FontStyle fontStyle, Rectangle rectangle)
        {
            // Styles are added only to a label that belongs to this visible's visibleTexts, as
            // List.Contains decides.
            if (visibleTexts.Contains(visibleText))
            {
                visibleText.AddTextStyle(startIndex, endIndex, fontStyle, rectangle);
            }
        }

        public void AddNameInEditingMode(string name, Rectangle rectangle, Mode mode)
        {
            VisibleText visibleText = new VisibleText(name, rectangle, mode);

            visibleTextsInEditingMode.Add(visibleText);
        }

        private Point ScalePoint(Graphics g, ref Point p)
        {
            float ratioX;
            float ratioY;
            BraroBexProperties.GetInstance().GetScreenToPrintRatio(out ratioX, out ratioY);

            Point point = new Point();

            // Divides by 100, multiplies by the DPI and the screen-to-print ratio, then rounds up:
            // 150 at 96 dpi with ratio 1 gives 144, and 151 gives 144.96, so 145.
            point.X = (int)(Math.Ceiling(p.X / 100f * g.DpiX * ratioX));

            point.Y = (int) (Math.Ceiling(p.Y / 100f * g.DpiY * ratioY));

            return point;
        }

        private Size ScaleSize(Graphics g, ref Size size)
        {
            float ratioX;
            float ratioY;
            BraroBexProperties.GetInstance().GetScreenToPrintRatio(out ratioX, out ratioY);

            Size newSize = new Size();
            newSize.Width = (int)(Math.Ceiling(size.Width / 100f * g.DpiX * ratioX));
            // The same conversion as ScalePoint, applied to width and height.
            newSize.Height= (int)(Math.Ceiling(size.Height / 100f * g.DpiY * ratioY));

            return newSize;
        }
        
        private Font ScaleFont(Graphics g, Font font)
        {
            float ratioX;
            float ratioY;
            BraroBexProperties.GetInstance().GetScreenToPrintRatio(out ratioX, out ratioY);

            // Turns the point size into pixels at the vertical DPI and ratio: 12 points at 96 dpi
            // with ratio 1 gives 16 pixels.
            return new Font(font.FontFamily, font.SizeInPoints / 72 * g.DpiY * ratioY, font.Style, GraphicsUnit.Pixel, font.GdiCharSet, font.GdiVerticalFont);
        }

        private void DrawStyle(Graphics g, FontStyle fontStyle, Rectangle rectangle)
        {
            // Only an exact Underline or Strikeout matches; combined flags such as Bold|Underline
            // draw nothing.
            if (fontStyle == FontStyle.Underline)
            {
                g.DrawLine(new Pen(BraroBexProperties.GetInstance().GetTextColor()), new Point(rectangle.Left, rectangle.Bottom), new Point((rectangle.Right), rectangle.Bottom));
            }
            else if (fontStyle == FontStyle.Strikeout)
            {
                // Strikeout is drawn as a red line along the same bottom edge that the underline
                // uses.
                g.DrawLine(Pens.Red, new Point(rectangle.Left, rectangle.Bottom), new Point((rectangle.Right), rectangle.Bottom));
            }
        }

        private void DrawTextStyles(Graphics g, VisibleText visibleText)
        {
            string text = visibleText.GetText();

            StringFormat drawFormat = Util.GetDrawStringFormat();

            foreach (TextStyle textStyle in visibleText.GetTextStyles())
            {
                int startIndex = textStyle.GetStartIndex();

                int length = textStyle.GetLength();

                // Substring throws ArgumentOutOfRangeException if the style's start and length run
                // past the end of the text.
                string substring = text.Substring(startIndex, length);

                Rectangle textRectangle = textStyle.GetRectangle();

                g.DrawString(substring, font, textBrush, textRectangle, drawFormat);

                DrawStyle(g, textStyle.GetFontStyle(), textRectangle);
            }
        }

        /// <summary>
        /// Draw the name(s) of the visible
        /// </summary>
        /// <param name="g">Graphics</param>
        public virtual void DrawName(Graphics g, UserControl userControl)
        {
            // The cast throws InvalidCastException unless userControl is a DiagramPanel.
            DiagramPanel diagramPanel = (DiagramPanel)(userControl);

            StringFormat drawFormat = Util.GetDrawStringFormat();

            foreach (VisibleText visibleText in visibleTexts)
            {
                string text = visibleText.GetText();
                Rectangle textRectangle = visibleText.GetRectangle();
                Mode textMode = visibleText.GetMode();

                // Only labels without per-range styles are drawn here, in the label's own font
                // style.
                if (visibleText.GetTextStyles().Count <= 0)
                {
                    // The font field is replaced, so this style carries over to later labels and
                    // later frames until Inflate resets it to Regular.
                    font = new Font(font, visibleText.GetFontStyle());
                    g.DrawString(text, font, textBrush, textRectangle, drawFormat);
                }

                if ((textMode == Mode.Selected) || (textMode == Mode.Dragging))
                {
                    // dashPen2 is the shared static dashPen itself, so setting its colour to black
                    // changes it for every visible.
                    Pen dashPen2 = dashPen;
                    dashPen2.Color = Color.Black;
                    g.DrawRectangle(dashPen2, textRectangle);
                }
            }
        }

        protected void DrawNameInEditingMode(Graphics g, UserControl userControl)
        {
            DiagramPanel diagramPanel = (DiagramPanel)(userControl);

            StringFormat drawFormat = Util.GetDrawStringFormat();

            foreach (VisibleText visibleText in visibleTextsInEditingMode)
            {
                string text = visibleText.GetText();
                Rectangle textRectangle = visibleText.GetRectangle();
                Mode textMode = visibleText.GetMode();

                // Editing-mode labels are drawn with the current font, whatever styles they carry.
                g.DrawString(text, font, textBrush, textRectangle, drawFormat);

                if ((textMode == Mode.Selected) || (textMode == Mode.Dragging))
                {
                    Pen dashPen2 = dashPen;
                    dashPen2.Color = Color.Black;
                    g.DrawRectangle(dashPen2, textRectangle);
                }
            }
        }

        private bool GetIndexIsUnderlined(List<TextStyle> textStyles, int i)
        {
            foreach (TextStyle textStyle in textStyles)
            {
                // The index must lie strictly inside the range: with start 2 and length 5, indices
                // 3 to 6 count but 2 does not.
                if ((i > textStyle.GetStartIndex() && i < textStyle.GetStartIndex() + textStyle.GetLength()) && textStyle.GetFontStyle() == FontStyle.Underline)
                {
                    return true;
                }
            }

            return false;
        }

        protected List<bool> GetUnderlines(string text, List<TextStyle> textStyles)
        {
            List<bool> list = new List<bool>();

            // Gives one flag per newline, in order: for "ab\ncd\n" it checks only indices 2 and 5.
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '\n')
                {
                    bool newBool = GetIndexIsUnderlined(textStyles, i);
                    list.Add(newBool);
                }
            }

            return list;
        }

        public virtual void DrawEditingName(Graphics g, UserControl userControl)
        {
            // Draws the editing labels and a frame 5 pixels outside the editing rectangle. It then
            // places the panel's text box exactly on that rectangle, focuses it and loads the text
            // with its underline flags. TwoDimensions.Draw calls this each time it draws in
            // EditingName mode.
            DrawNameInEditingMode(g, userControl);

            Rectangle editingRectangle = GetEditingRectangle();

            int x = editingRectangle.X;
            int y = editingRectangle.Y;
            int width = editingRectangle.Width;
            int height = editingRectangle.Height;

            DrawFourCorners(g, new Rectangle(x - 5, y - 5, width + 10, height + 10));
            g.DrawRectangle(pen, new Rectangle(x - 5, y - 5, width + 10, height + 10));

            DiagramPanel diagramPanel = (DiagramPanel)(userControl);

            diagramPanel.SetEditableTextBoxPosition(x, y);
            diagramPanel.SetEditableTextBoxSize(width, height);
            diagramPanel.FocusEditableTextBox();
            diagramPanel.SetEditableTextBoxAllowEnterKey(allowEntryKey);

            List<bool> underlines = GetUnderlines(editingText.GetText(), editingText.GetTextStyles());

            diagramPanel.SetEditableTextBoxText(editingText.GetText(), underlines);
        }

        protected Rectangle GetEditingRectangle()
        {
            // Returns the editing label's rectangle whether or not the label has styles.
            if (editingText.GetTextStyles().Count > 0)
            {
                return editingText.GetRectangle();
            }
            else
            {
                return editingText.GetRectangle();
            }
        }

        public void SetEditingName(string editingName, Rectangle editingNameRectangle)
        {
            // Replaces any earlier editing label, dropping the styles added through
            // AddEditingTextStyle.
            editingText = new VisibleText(editingName, editingNameRectangle, Mode.EditingName);
        }

        public void SetAllowEnterKey(bool allowEntryKey)
        {
            this.allowEntryKey = allowEntryKey;
        }

        internal void AddEditingTextStyle(string editingText, Mode mode, int startIndex, int endIndex, FontStyle fontStyle, Rectangle rectangle)
        {
            // The text argument is used only when no editing label exists yet; otherwise the style
            // is added to the existing label.
            if (this.editingText == null)
            {
                this.editingText = new VisibleText(editingText, rectangle, Mode.EditingName);
            }            

            this.editingText.AddTextStyle(startIndex, endIndex, fontStyle, rectangle);
        }

        public void ShowEditTool()
        {
            isEditToolShowed = true;
        }

        public void HideEditTool()
        {
            isEditToolShowed = false;
        }

        public void SetEditToolRectangle(Rectangle rectangle)
        {
            editToolRectangle = new Rectangle(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);

        }

        /// <summary>
        /// Inflate the visible by a ratio
        /// </summary>
        /// <param name="ratio">Multiplier</param>
        public virtual void Inflate(float ratio)
        {
            foreach (VisibleText visibleText in visibleTexts)
            {
                Rectangle textRectangle = visibleText.GetRectangle();
                // Adds 1 to width and height after truncating, so (10,20,33,15) scaled by 1.5
                // becomes (15,30,50,23) rather than shrinking to 49 by 22.
                Rectangle modifiedRectangle = new Rectangle((int)(textRectangle.X * ratio),
                    (int)(textRectangle.Y * ratio),
                    (int)(textRectangle.Width * ratio) + 1,
                    (int)(textRectangle.Height * ratio) + 1);

                visibleText.SetRectangle(modifiedRectangle);
            }

            // Rebuilds the font at the scaled point size in Regular style, so any style left by
            // DrawName is dropped.
            font = new Font(font.FontFamily, font.SizeInPoints * ratio, FontStyle.Regular);
        }

        /// <summary>
        /// Move the visible by an offset
        /// </summary>
        /// <param name="x">Relative X to move</param>
        /// <param name="y">Relative Y to move</param>
        public virtual void Offset(int x, int y)
        {
            // Only visibleTexts move; editing-mode labels and editingText keep their rectangles.
            foreach (VisibleText visibleText in visibleTexts)
            {
                Rectangle textRectangle = visibleText.GetRectangle();
                Rectangle modifiedRectangle = new Rectangle(textRectangle.X + x,
                    textRectangle.Y + y,
                    textRectangle.Width,
                    textRectangle.Height);

                visibleText.SetRectangle(modifiedRectangle);
            }
        }
    }
}
