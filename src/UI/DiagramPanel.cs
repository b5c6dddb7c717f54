/*
 * Shows a diagram inside a WinForms user control. A docked FakePanel does the scrolling and
 * painting, a hidden zero-size control takes key presses, a GdiPlusTextBox edits text in place,
 * and a drop-down hosts popup controls. Mouse, key and drag input is converted from panel pixels
 * to diagram units and handed to the Editor, which supplies the diagram and the cursor. Painting
 * draws that diagram through a back buffer. Both conversion directions share one mapping: diagram
 * point plus a fixed 20-unit offset, times the global zoom ratio in BraroBexProperties, shifted by
 * panel1's scroll position. Zoom changes store that shared ratio first, then resize the scroll
 * area, move the scroll position and raise the zoom and scroll events. The paint, mouse and key
 * handlers skip their work while the editor is null, but the menu, drop and zoom paths call it
 * directly.
 */
using System.Collections.Generic;
using System;
using System.Windows.Forms;
using System.Drawing;
using BraroBex;
using System.Runtime.InteropServices;
using GdiPlusTextBox;
using System.Drawing.Imaging;
using BraroBex.BraroBex;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.ModelElements;
using BraroBex.BraroBex.Tools;
using PathsTest;
using System.ComponentModel;
using GDIDB;

namespace BraroBex.UI
{
    public class DiagramPanel : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
		/// <summary>
		/// Default right-click menu of panel1; SetContextMenu swaps it for zoomContextMenuStrip or
		/// removes it.
		/// </summary>
		private System.Windows.Forms.ContextMenuStrip panelContextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem copyToClipboardToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pNGToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem sendToBackToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem bringToFrontToolStripMenuItem;
		/// <summary>
		/// Right-click menu used while SetContextMenu has chosen ContextMenu.Zoom; its items step,
		/// fit or reset the zoom through panelManager.
		/// </summary>
		private System.Windows.Forms.ContextMenuStrip zoomContextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFitOnScreen;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemActualSize;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemZoomIn;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemZoomOut;
		private PictureBox editTool;
		/// <summary>
		/// Receives translated input and supplies the diagram and cursor; null until a constructor
		/// or SetEditor provides it.
		/// </summary>
		private Editor editor;
        /// <summary>
        /// Extra diagram units added to the right and bottom of the scroll area, beyond the
        /// diagram's own extent.
        /// </summary>
        private static readonly int MARGIN_WIDTH = 20;
        private static readonly int MARGIN_HEIGHT = 20;
        /// <summary>
        /// The diagram origin sits this many units in from panel1's top-left before zoom; every
        /// conversion adds it going to the panel and subtracts it coming back.
        /// </summary>
        private static readonly int X_OFFSET = 20;
        private static readonly int Y_OFFSET = 20;
        /// <summary>
        /// Back buffer that panel1_Paint draws into and then copies to the screen; rebuilt at
        /// panel1's client size on scroll, resize and invalidation.
        /// </summary>
        private DBGraphics memGraphics;
        /// <summary>
        /// In-place text editor placed over the diagram; kept hidden until FocusEditableTextBox
        /// shows it.
        /// </summary>
        private GdiPlusTextBox.GdiPlusTextBox inputBox;
        /// <summary>
        /// Zero-size control that holds focus so key presses reach dummyControl_KeyDown and KeyUp
        /// without a visible widget.
        /// </summary>
        private UserControl dummyControl;

        public delegate void PanelChangeHandler();

        /// <summary>
        /// Raised at the end of every buffered paint, after the diagram is drawn and before the
        /// buffer reaches the screen.
        /// </summary>
        public event PanelChangeHandler PanelChange;

        public delegate void AutoScrollPositionChangeHandler(Point point);

        /// <summary>
        /// Raised with panel1's AutoScrollPosition, whose components are zero or negative as
        /// WinForms reports them, after a scroll bar move or a zoom change.
        /// </summary>
        public event AutoScrollPositionChangeHandler AutoScrollPositionChange;

        public delegate void ZoomRatioChangeHandler(float ratio);

        /// <summary>
        /// Raised by ChangeZoomRatio with the ratio it has just stored.
        /// </summary>
        public event ZoomRatioChangeHandler ZoomRatioChange;

        public delegate void UndoHandler();

        /// <summary>
        /// Raised by OnUndoText when the text box reports an undo.
        /// </summary>
        public event UndoHandler Undo;

        public delegate void ShortcutKeyPressedHandler(KeyEventArgs e);

        /// <summary>
        /// Raised for every key down on dummyControl, with the original key arguments.
        /// </summary>
        public event ShortcutKeyPressedHandler ShortcutKeyPressed;
        /// <summary>
        /// Scrollable surface that fills the control and receives all mouse, scroll, drag and paint
        /// events.
        /// </summary>
        private FakePanel panel1;
        private static int createdPanel = 0;
        private bool shouldZoomToZoomPoint;
        private Point zoomPoint;
        private bool isSecondDraw = false;
        private PanelManager panelManager;
        /// <summary>
        /// Set by OnUndoText and cleared by the next OnFinishText, which then drops that one finish
        /// without storing text.
        /// </summary>
        private bool isUndoFinishText;
        private bool isZoomIn = true;

        /// <summary>
        /// Drop-down that ShowPopup refills with one hosted control on each call; only the
        /// two-argument constructor creates it.
        /// </summary>
        private ToolStripDropDown popup;

        private bool isEnabled;

        #region "Properties"

        #endregion "Properties"

        #region "Control Events"
        #region "Initialization and destroy"
        /// <summary>
        /// Builds the same parts as the two-argument constructor, but without an editor, panel
        /// manager or popup; SetEditor can supply the editor later.
        /// </summary>
        public DiagramPanel()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            // dummyControl and inputBox are added before panel1, so they sit above it in the
            // z-order and the text box shows over the drawing.
            this.InitializeDummyControl();
            this.InitializeInputBox();
            panel1 = new FakePanel();
            this.InitializePanel1();
            this.Controls.Add(panel1);
            memGraphics = new DBGraphics();
            // Focus goes to the hidden control so key strokes reach its handlers.
            this.dummyControl.Focus();
            isEnabled = true;
        }

        /// <summary>
        /// Main constructor: the editor is stored before the parts are built, and the popup is
        /// created here so ShowPopup and UnfocusPopup have one.
        /// </summary>
        public DiagramPanel(Editor editor, PanelManager panelManager)
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            this.editor = editor;
            this.InitializeDummyControl();
            InitializeInputBox();
            panel1 = new FakePanel();
            InitializePanel1();
            this.Controls.Add(panel1);
            memGraphics = new DBGraphics();
            this.dummyControl.Focus();
            this.panelManager = panelManager;
            popup = new ToolStripDropDown();
            popup.Leave += new EventHandler(this.OnPopupLeave);
            isEnabled = true;
        }
        #endregion "Initialization"

        /// <summary>
        /// Replaces the editor that input is routed to; with null, the paint, mouse and key
        /// handlers skip their work.
        /// </summary>
        public void SetEditor(Editor editor)
        {
            this.editor = editor;
        }

        #region Event and delegates
        public void AddPanelListener(PanelChangeHandler panelChangeHandler)
        {
            PanelChange += panelChangeHandler;
        }

        public void RemovePanelListener(PanelChangeHandler panelChangeHandler)
        {
            PanelChange -= panelChangeHandler;
        }

        public void AddShortcutKeyPressedHandler(ShortcutKeyPressedHandler shortcutKeyEntered)
        {
            ShortcutKeyPressed += shortcutKeyEntered;
        }

        public void RemoveShortcutKeyPressedHandler(ShortcutKeyPressedHandler shortcutKeyEntered)
        {
            ShortcutKeyPressed -= shortcutKeyEntered;
        }

        public void AddAutoScrollPositionHandler(AutoScrollPositionChangeHandler autoScrollPositionChange)
        {
            AutoScrollPositionChange += autoScrollPositionChange;
        }

        public void RemoveAutoScrollPositionHandler(AutoScrollPositionChangeHandler autoScrollPositionChange)
        {
            AutoScrollPositionChange -= autoScrollPositionChange;
        }

        public void AddZoomRatioChangeHandler(ZoomRatioChangeHandler zoomRatioChange)
        {
            ZoomRatioChange += zoomRatioChange;
        }

        public void RemoveZoomRatioChangeHandler(ZoomRatioChangeHandler zoomRatioChange)
        {
            ZoomRatioChange -= zoomRatioChange;
        }
        #endregion

        /// <summary>
        /// Places the text box over diagram point (x, y). The diagram-to-panel mapping gives the
        /// point in the scrolled content, and adding AutoScrollPosition (zero or negative) moves it
        /// into the visible area. At ratio 2 with scroll (-100, -40), diagram (60, 10) becomes
        /// content (160, 60) and then client (60, 20).
        /// </summary>
        public void SetEditableTextBoxPosition(int x, int y)
        {
            Rectangle point = GetPanelCoordinateFromDiagramCoordinate(new Rectangle(x, y, 0, 0));
            inputBox.Location = new Point(panel1.AutoScrollPosition.X + point.X, panel1.AutoScrollPosition.Y + point.Y);
        }

        /// <summary>
        /// Scales a size in diagram units by the zoom ratio, adding one before truncating; width
        /// 100 at ratio 1.5 gives (int)151 = 151 pixels.
        /// </summary>
        public void SetEditableTextBoxSize(int width, int height)
        {
            float ratio = BraroBexProperties.GetInstance().GetZoomRatio();
            BraroBexProperties.GetInstance().GetFont().GetHeight();
            int inputBoxWidth = (int)(width * ratio + 1);
            int inputBoxHeight = (int)(height * ratio + 1);
            inputBox.Size = new Size(inputBoxWidth, inputBoxHeight);
        }

        /// <summary>
        /// Acts only when the box is not already the active control, so repeated calls leave its
        /// Enter-key setting alone; Enter is disallowed each time the box is first shown.
        /// </summary>
        public void FocusEditableTextBox()
        {
            if (this.ActiveControl != inputBox)
            {
                inputBox.Show();
                inputBox.Focus();
                inputBox.SetAllowEnterKey(false);
            }
        }

        public void SetEditableTextBoxAllowEnterKey(bool allowEnterKey)
        {
            inputBox.SetAllowEnterKey(allowEnterKey);
        }

        /// <summary>
        /// Hiding is the only step; the box keeps its text, size and position until they are set
        /// again.
        /// </summary>
        public void UnfocusEditableTextBox()
        {
            inputBox.Hide();
        }

        public void UnfocusPopup()
        {
            popup.Hide();
        }

        public void SetEditableTextBoxText(string text, List<bool> underlines)
        {
            inputBox.SetText(text, underlines);
        }

        /// <summary>
        /// Passes each intermediate edit to the editor while typing; OnFinishText commits the final
        /// text and underline flags.
        /// </summary>
        private void OnChangeText(string text)
        {
            editor.SetEditingText(text);
        }

        /// <summary>
        /// Commits the finished text to the editor, unless an undo has just been reported.
        /// </summary>
        private void OnFinishText(string text, List<bool> hasUnderlines)
        {
            // One finish is swallowed per undo; the flag is cleared so the next finish is
            // committed normally.
            if (isUndoFinishText)
            {
                isUndoFinishText = false;
                return;
            }
            try
            {
                editor.SetText(text, hasUnderlines);
            }
            catch (Exception e)
            {
                // Exceptions recognized by the Exceptions registry become a warning box, and
                // pressing OK returns the editor to the Select tool; any other exception is thrown
                // on.
                if (Exceptions.GetInstance().IsValidException(e))
                {
                    DialogResult result = ShowWarningMessage(e.Message);
                    if (result == DialogResult.OK)
                    {
                        editor.SetTool(Tool.Type.Select);
                    }
                }
                else
                {
                    throw e;
                }
            }
        }

        /// <summary>
        /// The control is zero by zero, so it can hold focus while taking no room on screen.
        /// </summary>
        private void InitializeDummyControl()
        {
            dummyControl = new UserControl();
            dummyControl.Width = 0;
            dummyControl.Height = 0;
            dummyControl.Name = "dummyControl";
            dummyControl.KeyDown += new KeyEventHandler(this.dummyControl_KeyDown);
            dummyControl.KeyUp += new KeyEventHandler(this.dummyControl_KeyUp);
            this.Controls.Add(dummyControl);
        }

        /// <summary>
        /// Every key press, whatever the key, sets the editor's shift flag and is then offered to
        /// ShortcutKeyPressed listeners. The cursor is re-read only when there are listeners, so it
        /// reflects any change they made.
        /// </summary>
        private void dummyControl_KeyDown(object sender, KeyEventArgs e)
        {
            editor?.SetIsShiftDown(true); // no editor once the panel is taken off the window
            if (ShortcutKeyPressed != null)
            {
                ShortcutKeyPressed(e);
                if (editor != null)
                    this.Cursor = editor.GetCursor();
            }
        }

        /// <summary>
        /// Any key release clears the editor's shift flag.
        /// </summary>
        private void dummyControl_KeyUp(object sender, KeyEventArgs e)
        {
            editor?.SetIsShiftDown(false);
        }

        /// <summary>
        /// Creates the text box at zero size with its finish, change and undo callbacks wired to
        /// this panel, then hides it until editing starts.
        /// </summary>
        private void InitializeInputBox()
        {
            inputBox = new GdiPlusTextBox.GdiPlusTextBox();
            inputBox.Width = 0;
            inputBox.Height = 0;
            inputBox.AddFinishHandler(new GdiPlusTextBox.GdiPlusTextBox.FinishHandler(this.OnFinishText));
            inputBox.AddChangeHandler(new GdiPlusTextBox.GdiPlusTextBox.ChangeHandler(this.OnChangeText));
            inputBox.AddUndoHandler(new GdiPlusTextBox.GdiPlusTextBox.UndoHandler(this.OnUndoText));
            this.Controls.Add(inputBox);
            inputBox.Leave += new EventHandler(this.DiagramPanel_Leave);
            UnfocusEditableTextBox();
        }

        /// <summary>
        /// Sizes the scrollable area to the diagram's extent plus margin and offset on each axis,
        /// scaled by zoom. A 400 by 300 diagram at ratio 1.5 gives (440 * 1.5, 340 * 1.5) = 660 by
        /// 510 pixels.
        /// </summary>
        private void ResizeAutoScrollMinSize(Diagram diagram)
        {
            float ratio = BraroBexProperties.GetInstance().GetZoomRatio();
            Size diagramSize = diagram.GetSizeFromOrigin();
            diagramSize = new Size(diagramSize.Width + MARGIN_WIDTH + (X_OFFSET), diagramSize.Height + MARGIN_HEIGHT + (Y_OFFSET));
            int newWidth = (int)(diagramSize.Width * ratio);
            int newHeight = (int)(diagramSize.Height * ratio);
            panel1.AutoScrollMinSize = new Size(newWidth, newHeight);
        }

        public bool IsEditableTextBoxShowed()
        {
            return inputBox.Visible;
        }

        /// <summary>
        /// Turns a point in panel1's client area into diagram units. Subtracting AutoScrollPosition
        /// gives the point within the whole scrolled content, then the panel-to-diagram mapping
        /// removes zoom and offset. At ratio 2 with scroll (-100, -40), client (60, 20) becomes
        /// content (160, 60) and diagram (60, 10).
        /// </summary>
        private Point GetTranslatedPoint(Point point)
        {
            float ratio = BraroBexProperties.GetInstance().GetZoomRatio();
            int newX = panel1.AutoScrollPosition.X * -1 + point.X;
            int newY = panel1.AutoScrollPosition.Y * -1 + point.Y;
            Rectangle translatedPoint = GetDiagramCoordinateFromPanelCoordinate(new Rectangle(newX, newY, 0, 0));
            int newX2 = translatedPoint.X;
            int newY2 = translatedPoint.Y;
            return new Point(newX2, newY2);
        }

        /// <summary>
        /// Same conversion as GetTranslatedPoint, applied to a mouse event; button, click count and
        /// wheel delta are copied unchanged.
        /// </summary>
        private MouseEventArgs GetTraslatedMouseEventArgs(MouseEventArgs mouseEventArgs)
        {
            float ratio = BraroBexProperties.GetInstance().GetZoomRatio();
            int newX = panel1.AutoScrollPosition.X * -1 + mouseEventArgs.X;
            int newY = panel1.AutoScrollPosition.Y * -1 + mouseEventArgs.Y;
            Rectangle translatedPoint = GetDiagramCoordinateFromPanelCoordinate(new Rectangle(newX, newY, 0, 0));
            int newX2 = translatedPoint.X;
            int newY2 = translatedPoint.Y;
            MouseEventArgs translatedMouseEvent = new MouseEventArgs(mouseEventArgs.Button, mouseEventArgs.Clicks, newX2, newY2, mouseEventArgs.Delta);

            return translatedMouseEvent;
        }

        /// <summary>
        /// Draws a grid in diagram units, because the caller has already applied scroll, zoom and
        /// offset to g. Lines run from diagram 0 up to the larger of the scroll area and the client
        /// area, each divided by the ratio. Each line spans only the visible clip bounds.
        /// </summary>
        private void DrawGuideline(Graphics g)
        {
            Color guidelineColor = Color.FromArgb(214, 214, 214);
            Pen pen = new Pen(guidelineColor, 1);
            // Lines are dotted at 100% zoom or more and stay solid below that.
            if (BraroBexProperties.GetInstance().GetZoomRatio() >= 1f)
            {
                pen.DashCap = System.Drawing.Drawing2D.DashCap.Round;
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            }
            float ratio = BraroBexProperties.GetInstance().GetZoomRatio();
            int distancePerUnit = BraroBexProperties.GetInstance().GetGuidelineUnit();
            int right = (int)Math.Max(panel1.AutoScrollMinSize.Width/ratio, panel1.ClientRectangle.Width / ratio);
            int bottom = (int)Math.Max(panel1.AutoScrollMinSize.Height/ratio, panel1.ClientRectangle.Height / ratio);
           
            // Steps by the guideline unit, so the loops advance only while that unit is positive.
            for (int i = 0; i < right; i += distancePerUnit)
            {
                g.DrawLine(pen, new Point(i, (int) g.VisibleClipBounds.Top), new Point(i, (int) g.VisibleClipBounds.Bottom));
            }

            for (int j = 0; j < bottom; j += distancePerUnit)
            {
                g.DrawLine(pen, new Point((int) g.VisibleClipBounds.Left, j), new Point((int) g.VisibleClipBounds.Right, j));
            }
           
        }

        /// <summary>
        /// Redraws through the back buffer: clear, draw the optional grid, draw the diagram, notify
        /// PanelChange listeners, then copy the buffer to the screen.
        /// </summary>
        private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            global::BraroBex.BraroBex.Util.GraphicsQuality quality = BraroBexProperties.GetInstance().GetDisplayQuality();
            global::BraroBex.BraroBex.Util.InitialiseDraftGraphics(e.Graphics, quality);
            // Nothing is drawn when the buffer cannot be used.
            if (memGraphics.CanDoubleBuffer())
            {
                // Only the invalidated clip area of the buffer is cleared before redrawing.
                memGraphics.g.FillRectangle(new SolidBrush(Color.White), e.ClipRectangle.X, e.ClipRectangle.Y, e.ClipRectangle.Width, e.ClipRectangle.Height);
                var diagram = editor?.GetDiagram(); // no editor until a diagram is opened
                if (diagram == null)
                    return;
                // The scroll area is recomputed on every paint so it follows diagram growth at the
                // current zoom.
                ResizeAutoScrollMinSize(diagram);
                DiagramComposer d = new DiagramComposer(diagram);
                Graphics g = memGraphics.g;

                global::BraroBex.BraroBex.Util.InitialiseDraftGraphics(g, quality);
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;

                float ratio = BraroBexProperties.GetInstance().GetZoomRatio();
                // With the default prepend order, a diagram point is shifted by the offset,
                // scaled, then moved by the scroll position. This matches
                // GetPanelCoordinateFromDiagramCoordinate plus AutoScrollPosition: diagram (0, 0)
                // at ratio 2 with scroll (-100, -40) lands at client (-60, 0).
                g.TranslateTransform(panel1.AutoScrollPosition.X, panel1.AutoScrollPosition.Y);
                if (ratio != 0)
                    g.ScaleTransform(ratio, ratio);
                g.TranslateTransform(X_OFFSET, Y_OFFSET);

                if (BraroBexProperties.GetInstance().GetGuidelineIsShowed())
                {
                    DrawGuideline(g);
                }

                d.Draw(g, this);

                // Reset before listeners run and the buffer is copied out, so the transform does
                // not carry over if the same buffer graphics is used for the next paint.
                g.ResetTransform();
                if (PanelChange != null)
                    PanelChange();
                memGraphics.Render(e.Graphics);
            }
        }

        /// <summary>
        /// Forwards a press to the editor in diagram units. Failures are shown as warnings rather
        /// than propagating out of the event.
        /// </summary>
        private void panel1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                this.Focus();
                // The right button is left to the context menu; with no editor there is nothing to
                // forward to.
                if (e.Button == System.Windows.Forms.MouseButtons.Right || editor == null)
                    return;
                e = GetTraslatedMouseEventArgs(e);
                // While the text box is open, a click on the drawing closes it and the popup
                // instead of reaching the editor.
                if (!inputBox.Visible)
                {
                    editor.OnMouseDown(e);
                }
                else
                {
                    UnfocusEditableTextBox();
                    UnfocusPopup();
                }
                this.Focus();
            }
            catch (Exception exception)
            {
                DecorateAndShowException(exception);
            }
        }

        /// <summary>
        /// Unrecognized exceptions are shown with the registry's Unknown message rather than their
        /// own; in both cases OK resets the editor to the Select tool.
        /// </summary>
        private void DecorateAndShowException(Exception e)
        {
            DialogResult result;
            if (Exceptions.GetInstance().IsValidException(e))
            {
                result = ShowWarningMessage(e.Message);
            }
            else
            {
                result = ShowWarningMessage(Exceptions.GetInstance().GetException(Exceptions.Type.Unknown).Message);
            }
            if (result == DialogResult.OK)
            {
                editor.SetTool(Tool.Type.Select);
            }
        }

        /// <summary>
        /// Forwards moves with any button except the right one, then takes the editor's cursor for
        /// the current tool and position.
        /// </summary>
        private void panel1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right || editor == null)
                return;
            e = GetTraslatedMouseEventArgs(e);
            editor.OnMouseMove(e);
            this.Cursor = editor.GetCursor();
            if (Environment.OSVersion.Platform == PlatformID.Win32NT) // user32.dll exists only on Windows (Mono throws here)
                DestroyIcon(this.Cursor.Handle);
        }

        /// <summary>
        /// Forwards a release to the editor in diagram units and takes focus back, showing any
        /// failure as a warning.
        /// </summary>
        private void panel1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Right || editor == null)
                    return;
                e = GetTraslatedMouseEventArgs(e);
                editor.OnMouseUp(e);
                this.Focus();
            }
            catch (Exception exception)
            {
                DecorateAndShowException(exception);
            }
        }

        /// <summary>
        /// These accessors read panel1, the scrolling surface, not this outer control.
        /// </summary>
        public Size GetSize()
        {
            return panel1.Size;
        }

        public Size GetAutoScrollMinSize()
        {
            return panel1.AutoScrollMinSize;
        }

        /// <summary>
        /// Returned in WinForms getter form, with components zero or negative;
        /// SetAutoScrollPosition accepts this form back.
        /// </summary>
        public Point GetAutoScrollPosition()
        {
            return panel1.AutoScrollPosition;
        }

        public int GetVerticalScrollValue()
        {
            return panel1.VerticalScroll.Value;
        }

        public int GetHorizontalScrollValue()
        {
            return panel1.HorizontalScroll.Value;
        }

        /// <summary>
        /// Removes the selection and returns to the Select tool.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            editor.DeleteSelectionFromDiagram();
            editor.SetTool(Tool.Type.Select);
        }

        /// <summary>
        /// Hands the editor's current diagram to DiagramExporter for the clipboard.
        /// </summary>
        private void bitmapToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            DiagramExporter exporter = new DiagramExporter(editor.GetDiagram());
            exporter.ExportToClipboard();
        }
        /// <summary>
        /// Invalidating this control rebuilds the back buffer at panel1's client size and repaints
        /// panel1, which does the actual drawing.
        /// </summary>
        protected override void OnInvalidated(System.Windows.Forms.InvalidateEventArgs e)
        {
            memGraphics.CreateDoubleBuffer(panel1.CreateGraphics(), panel1.ClientRectangle.Width, panel1.ClientRectangle.Height);
            panel1.Invalidate();
        }
        private void DiagramPanel_Leave(object sender, System.EventArgs e)
        {
        }

        private void OnPopupLeave(object sender, EventArgs e)
        {
        }
        private void bringToFrontToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            editor.BringSelectionToFront();
        }

        private void sendToBackToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            editor.SendSelectionToBack();
        }

        /// <summary>
        /// Any key that reaches panel1 sets the editor's shift flag, the same as
        /// dummyControl_KeyDown.
        /// </summary>
        private void panel1_PreviewKeyDown(object sender, System.Windows.Forms.PreviewKeyDownEventArgs e)
        {
            editor?.SetIsShiftDown(true);
        }

        /// <summary>
        /// Scrolls vertically by the wheel delta in pixels, clamped to the scroll range. With a
        /// 300-pixel panel and 1000-pixel content, the range is 0 to 700. At position -200, a delta
        /// of 120 moves the offset from 200 to 80.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            int xLocation = panel1.AutoScrollPosition.X;
            int yLocation = panel1.AutoScrollPosition.Y;

            int size = panel1.Size.Height;
            int autoScrollMinSize = panel1.AutoScrollMinSize.Height;

            // The largest offset is content height minus visible height; when the content fits,
            // this is negative and the Max below pins the result to 0.
            int minLocation = (size - autoScrollMinSize);
            minLocation *= -1;
            int delta = e.Delta;
            // Wheel delta is positive when the wheel rolls away from the user; negating it makes
            // that move the view up.
            delta *= -1;
            yLocation *= -1;

            int desiredYLocation = yLocation + delta;
            desiredYLocation = Math.Min(desiredYLocation, minLocation);
            desiredYLocation = Math.Max(desiredYLocation, 0);
            xLocation *= -1;
            // The setter takes positive offsets, the opposite sign of the getter, hence the sign
            // flips; the horizontal offset is kept as it was.
            panel1.AutoScrollPosition = new Point(xLocation, desiredYLocation);
            this.Refresh();
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Asks the text box to drop the finish and change callbacks that InitializeInputBox
        /// registered.
        /// </summary>
        public void Destroy()
        {
            inputBox.RemoveFinishHandler(new GdiPlusTextBox.GdiPlusTextBox.FinishHandler(this.OnFinishText));
            inputBox.RemoveChangeHandler(new GdiPlusTextBox.GdiPlusTextBox.ChangeHandler(this.OnChangeText));
        }

        /// <summary>
        /// Win32 DestroyIcon, called from panel1_MouseMove only on Windows NT platforms.
        /// </summary>
        [DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        extern static bool DestroyIcon(IntPtr handle);

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pNGToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.bringToFrontToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendToBackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemFitOnScreen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemActualSize = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemZoomIn = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemZoomOut = new System.Windows.Forms.ToolStripMenuItem();
            this.editTool = new System.Windows.Forms.PictureBox();
            this.panelContextMenuStrip.SuspendLayout();
            this.zoomContextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editTool)).BeginInit();
            this.SuspendLayout();
            // 
            // panelContextMenuStrip
            // 
            this.panelContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.copyToClipboardToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.toolStripSeparator1,
            this.bringToFrontToolStripMenuItem,
            this.sendToBackToolStripMenuItem});
            this.panelContextMenuStrip.Name = "panelContextMenuStrip";
            this.panelContextMenuStrip.Size = new System.Drawing.Size(163, 164);
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.cutToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.cutToolStripMenuItem.Text = "Cut";
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.copyToolStripMenuItem.Text = "Copy";
            // 
            // copyToClipboardToolStripMenuItem
            // 
            this.copyToClipboardToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pNGToolStripMenuItem});
            this.copyToClipboardToolStripMenuItem.Name = "copyToClipboardToolStripMenuItem";
            this.copyToClipboardToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.copyToClipboardToolStripMenuItem.Text = "Copy To Clipboard";
            // 
            // pNGToolStripMenuItem
            // 
            this.pNGToolStripMenuItem.Name = "pNGToolStripMenuItem";
            this.pNGToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.C)));
            this.pNGToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.pNGToolStripMenuItem.Text = "Bitmap";
            this.pNGToolStripMenuItem.Click += new System.EventHandler(this.bitmapToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.pasteToolStripMenuItem.Text = "Paste";
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(159, 6);
            // 
            // bringToFrontToolStripMenuItem
            // 
            this.bringToFrontToolStripMenuItem.Name = "bringToFrontToolStripMenuItem";
            this.bringToFrontToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.bringToFrontToolStripMenuItem.Text = "Bring To Front";
            this.bringToFrontToolStripMenuItem.Click += new System.EventHandler(this.bringToFrontToolStripMenuItem_Click);
            // 
            // sendToBackToolStripMenuItem
            // 
            this.sendToBackToolStripMenuItem.Name = "sendToBackToolStripMenuItem";
            this.sendToBackToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.sendToBackToolStripMenuItem.Text = "Send To Back";
            this.sendToBackToolStripMenuItem.Click += new System.EventHandler(this.sendToBackToolStripMenuItem_Click);
            // 
            // zoomContextMenuStrip
            // 
            this.zoomContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemFitOnScreen,
            this.toolStripMenuItemActualSize,
            this.toolStripSeparator2,
            this.toolStripMenuItemZoomIn,
            this.toolStripMenuItemZoomOut});
            this.zoomContextMenuStrip.Name = "zoomContextMenuStrip";
            this.zoomContextMenuStrip.Size = new System.Drawing.Size(130, 98);
            // 
            // toolStripMenuItemFitOnScreen
            // 
            this.toolStripMenuItemFitOnScreen.Name = "toolStripMenuItemFitOnScreen";
            this.toolStripMenuItemFitOnScreen.Size = new System.Drawing.Size(129, 22);
            this.toolStripMenuItemFitOnScreen.Text = "Fit on screen";
            this.toolStripMenuItemFitOnScreen.Click += new System.EventHandler(this.toolStripMenuItemFitOnScreen_Click);
            // 
            // toolStripMenuItemActualSize
            // 
            this.toolStripMenuItemActualSize.Name = "toolStripMenuItemActualSize";
            this.toolStripMenuItemActualSize.Size = new System.Drawing.Size(129, 22);
            this.toolStripMenuItemActualSize.Text = "Actual size";
            this.toolStripMenuItemActualSize.Click += new System.EventHandler(this.toolStripMenuItemActualSize_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(126, 6);
            // 
            // toolStripMenuItemZoomIn
            // 
            this.toolStripMenuItemZoomIn.Name = "toolStripMenuItemZoomIn";
            this.toolStripMenuItemZoomIn.Size = new System.Drawing.Size(129, 22);
            this.toolStripMenuItemZoomIn.Text = "Zoom in";
            this.toolStripMenuItemZoomIn.Click += new System.EventHandler(this.toolStripMenuItemZoomIn_Click);
            // 
            // toolStripMenuItemZoomOut
            // 
            this.toolStripMenuItemZoomOut.Name = "toolStripMenuItemZoomOut";
            this.toolStripMenuItemZoomOut.Size = new System.Drawing.Size(129, 22);
            this.toolStripMenuItemZoomOut.Text = "Zoom out";
            this.toolStripMenuItemZoomOut.Click += new System.EventHandler(this.toolStripMenuItemZoomOut_Click);
            // 
            // editTool
            // 
            this.editTool.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.editTool.BackColor = System.Drawing.Color.White;
            this.editTool.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.editTool.ErrorImage = global::BraroBex.Resource1.editTool;
            this.editTool.Image = global::BraroBex.Resource1.editTool;
            this.editTool.InitialImage = global::BraroBex.Resource1.editTool;
            this.editTool.Location = new System.Drawing.Point(296, 16);
            this.editTool.Margin = new System.Windows.Forms.Padding(0);
            this.editTool.Name = "editTool";
            this.editTool.Size = new System.Drawing.Size(133, 130);
            this.editTool.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.editTool.TabIndex = 2;
            this.editTool.TabStop = false;
            // 
            // DiagramPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Red;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.editTool);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "DiagramPanel";
            this.Size = new System.Drawing.Size(472, 330);
            this.Load += new System.EventHandler(this.DiagramPanel_Load);
            this.Leave += new System.EventHandler(this.DiagramPanel_Leave_1);
            this.panelContextMenuStrip.ResumeLayout(false);
            this.zoomContextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.editTool)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The designer places the editTool picture box at (296, 16); it is hidden as soon as the
        /// control loads.
        /// </summary>
        private void DiagramPanel_Load(object sender, EventArgs e)
        {
            editTool.Hide();
        }

        /// <summary>
        /// Rebuilds the back buffer at the new client size before repainting, so the buffer always
        /// matches panel1's client area.
        /// </summary>
        private void panel1_SizeChanged(object sender, EventArgs e)
        {
            memGraphics.CreateDoubleBuffer(panel1.CreateGraphics(), panel1.ClientRectangle.Width, panel1.ClientRectangle.Height);
            panel1.Invalidate();
        }

        private void NotifyAutoScrollPositionChange()
        {
            if (AutoScrollPositionChange != null)
            {
                AutoScrollPositionChange(panel1.AutoScrollPosition);
            }
        }

        private void NotifyZoomRatioChange(float ratio)
        {
            if (ZoomRatioChange != null)
            {
                ZoomRatioChange(ratio);
            }
        }

        /// <summary>
        /// A scroll-bar move rebuilds the buffer, repaints and reports the new position to
        /// listeners.
        /// </summary>
        private void panel1_Scroll(object sender, ScrollEventArgs e)
        {
            memGraphics.CreateDoubleBuffer(panel1.CreateGraphics(), panel1.ClientRectangle.Width, panel1.ClientRectangle.Height);
            panel1.Invalidate();
            NotifyAutoScrollPositionChange();
        }

        /// <summary>
        /// Wires panel1's input, scroll, drag and paint events to this control and gives it the
        /// normal context menu; AllowDrop lets the tree-node drag handlers fire.
        /// </summary>
        private void InitializePanel1()
        {
            panel1.AllowDrop = true;
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(472, 330);
            panel1.TabIndex = 1;
            panel1.Paint += new PaintEventHandler(this.panel1_Paint);
            panel1.PreviewKeyDown += new PreviewKeyDownEventHandler(this.panel1_PreviewKeyDown);
            panel1.MouseMove += new MouseEventHandler(this.panel1_MouseMove);
            panel1.Scroll += new ScrollEventHandler(this.panel1_Scroll);
            panel1.MouseDown += new MouseEventHandler(this.panel1_MouseDown);
            panel1.MouseUp += new MouseEventHandler(this.panel1_MouseUp);
            panel1.DragDrop += new DragEventHandler(this.DiagramPanel_DragDrop);
            panel1.SizeChanged += new EventHandler(this.panel1_SizeChanged);
            panel1.DragEnter += new DragEventHandler(this.DiagramPanel_DragEnter);
            panel1.Leave += new EventHandler(this.DiagramPanel_Leave);
            panel1.ContextMenuStrip = panelContextMenuStrip;
        }
        
        /// <summary>
        /// Reverse of GetPanelCoordinateFromDiagramCoordinate for content coordinates with scroll
        /// already removed: position is divided by the ratio and then has the offset subtracted,
        /// while size is only divided. At ratio 2, content (160, 60, 800, 600) gives diagram (60,
        /// 10, 400, 300).
        /// </summary>
        private Rectangle GetDiagramCoordinateFromPanelCoordinate(Rectangle panelRectangle)
        {
            float ratio = BraroBexProperties.GetInstance().GetZoomRatio();
            int newX = (int)(panelRectangle.X / ratio - X_OFFSET);
            int newY = (int)(panelRectangle.Y / ratio) - Y_OFFSET;
            int newWidth = (int)(panelRectangle.Width / ratio);
            int newHeight = (int)(panelRectangle.Height / ratio);

            return new Rectangle(newX, newY, newWidth, newHeight);
        }

        /// <summary>
        /// Point form of the rectangle conversion above, with the same arithmetic for X and Y.
        /// </summary>
        private Point GetDiagramCoordinateFromPanelCoordinate(Point point)
        {
            float ratio = BraroBexProperties.GetInstance().GetZoomRatio();
            int newX = (int)(point.X / ratio - X_OFFSET);
            int newY = (int)(point.Y / ratio) - Y_OFFSET;

            return new Point(newX, newY);
        }

        /// <summary>
        /// Maps diagram units to content pixels: add the offset, then scale, truncating each part.
        /// At ratio 2, diagram (60, 10, 400, 300) gives (160, 60, 800, 600); the caller adds
        /// AutoScrollPosition for client pixels.
        /// </summary>
        private Rectangle GetPanelCoordinateFromDiagramCoordinate(Rectangle diagramRectangle)
        {
            float ratio = BraroBexProperties.GetInstance().GetZoomRatio();
            int newX = (int)((diagramRectangle.X + X_OFFSET) * ratio);
            int newY = (int)((diagramRectangle.Y + Y_OFFSET) * ratio);
            int newWidth = (int)(diagramRectangle.Width * ratio);
            int newHeight = (int)(diagramRectangle.Height * ratio);

            return new Rectangle(newX, newY, newWidth, newHeight);
        }

        /// <summary>
        /// Point form of the rectangle conversion above; diagram (-20, -20) maps to (0, 0) at any
        /// ratio.
        /// </summary>
        private Point GetPanelCoordinateFromDiagramCoordinate(Point point)
        {
            float ratio = BraroBexProperties.GetInstance().GetZoomRatio();
            int newX = (int)((point.X + X_OFFSET) * ratio);
            int newY = (int)((point.Y + Y_OFFSET) * ratio);
            return new Point(newX, newY);
        }

        /// <summary>
        /// Takes a position in getter form, such as (-100, -40) from GetAutoScrollPosition, and
        /// negates it for the setter, so a value reported by AutoScrollPositionChange can be passed
        /// straight back.
        /// </summary>
        public void SetAutoScrollPosition(Point position)
        {
            int locationX = position.X * -1;
            int locationY = position.Y * -1;
            panel1.AutoScrollPosition = new Point(locationX, locationY);
        }

        /// <summary>
        /// Pans by the drag distance: dragging from (50, 50) to (80, 50) lowers the horizontal
        /// offset by 30, moving the view toward the left edge.
        /// </summary>
        public void ScrollPanel(Point beginPoint, Point dragPoint)
        {
            int locationX = panel1.AutoScrollPosition.X;
            int locationY = panel1.AutoScrollPosition.Y;

            locationX = locationX * -1 + beginPoint.X - dragPoint.X;
            locationY = locationY * -1 + beginPoint.Y - dragPoint.Y;

            panel1.AutoScrollPosition = new Point(locationX, locationY);
            this.Refresh();
        }

        #endregion "Events"

        /// <summary>
        /// A rectangle larger than 10 by 10 is fitted to the panel; anything smaller is treated as
        /// a click and steps one zoom level in, centred on its top-left point.
        /// </summary>
        public void ChangeZoomArea(Rectangle rectangle)
        {
            if (rectangle.Width > 10 && rectangle.Height > 10)
            {
                float currentRatio = BraroBexProperties.GetInstance().GetZoomRatio();
                // Visible diagram width over the rectangle width; times the current ratio this is
                // simply client width over rectangle width. An 800 by 600 client and a 200 by 100
                // rectangle give 4 and 6, so the new ratio is 4 unless MAX_ZOOM_RATIO is lower.
                float widthRatio = panel1.ClientRectangle.Width / currentRatio * 1f / rectangle.Width;
                float heightRatio = (panel1.ClientRectangle.Height / currentRatio * 1f) / rectangle.Height;
                float ratio = Math.Min(widthRatio, heightRatio);
                float newRatio = ratio * currentRatio;
                newRatio = Math.Min(BraroBexProperties.MAX_ZOOM_RATIO, newRatio);
                ChangeZoomRatio(newRatio, new Point(rectangle.X, rectangle.Y));
            }
            else
            {
                // Click case: nothing happens when already at the last zoom level.
                float newRatio = GetNextZoomRatio();
                float currentRatio = BraroBexProperties.GetInstance().GetZoomRatio();

                if (currentRatio == newRatio)
                    return;

                // The ratio is stored before measuring, so the visible size below is in units of
                // the new zoom; ChangeZoomRatio then stores it again.
                BraroBexProperties.GetInstance().SetZoomRatio(newRatio);

                Rectangle currentRectangle = GetDiagramCoordinateFromPanelCoordinate(panel1.ClientRectangle);
                int width = currentRectangle.Width;
                int height = currentRectangle.Height;

                int x = rectangle.X - width / 2;
                int y = rectangle.Y - height / 2;

                ChangeZoomRatio(newRatio, new Point(x, y));
            }
        }

        /// <summary>
        /// Returns the first array entry greater than the current ratio, walking in array order, or
        /// the last entry when none is greater; an empty array gives 1. For entries 0.5, 1 and 2, a
        /// current ratio of 1 gives 2, and 2 also gives 2.
        /// </summary>
        private float GetNextZoomRatio()
        {
            float[] zoomRatio = BraroBexProperties.ZOOM_RATIO_ARRAY;
            float currentRatio = BraroBexProperties.GetInstance().GetZoomRatio();
            float newRatio = 1;

            for (int i = 0; i < zoomRatio.Length; i++)
            {
                newRatio = zoomRatio[i];
                if (currentRatio < zoomRatio[i])
                {
                    break;
                }
            }
            return newRatio;
        }

        /// <summary>
        /// Mirror of GetNextZoomRatio: walks from the end and returns the first entry below the
        /// current ratio, or the first entry when none is lower. For 0.5, 1 and 2, a current ratio
        /// of 1 gives 0.5.
        /// </summary>
        private float GetPreviousZoomRatio()
        {
            float[] zoomRatio = BraroBexProperties.ZOOM_RATIO_ARRAY;
            float currentRatio = BraroBexProperties.GetInstance().GetZoomRatio();
            float newRatio = 1;

            for (int i = zoomRatio.Length - 1; i >= 0; i--)
            {
                newRatio = zoomRatio[i];
                if (currentRatio > zoomRatio[i])
                {
                    break;
                }
            }
            return newRatio;
        }

        /// <summary>
        /// Steps one zoom level out and centres the view on the rectangle's top-left point; already
        /// at the lowest level, nothing changes.
        /// </summary>
        public void ZoomOut(Rectangle rectangle)
        {
            float newRatio = GetPreviousZoomRatio();

            float currentRatio = BraroBexProperties.GetInstance().GetZoomRatio();

            if (currentRatio == newRatio)
                return;

            BraroBexProperties.GetInstance().SetZoomRatio(newRatio);

            Rectangle currentRectangle = GetDiagramCoordinateFromPanelCoordinate(panel1.ClientRectangle);
            int width = currentRectangle.Width;
            int height = currentRectangle.Height;

            int x = rectangle.X - width / 2;
            int y = rectangle.Y - height / 2;

            ChangeZoomRatio(newRatio, new Point(x, y));
        }

        /// <summary>
        /// Stores the ratio, resizes the scroll area for it, and scrolls so the given diagram point
        /// sits at the panel's top-left; then repaints and notifies. Passing (-20, -20) maps to
        /// panel (0, 0) and shows the content's origin.
        /// </summary>
        public void ChangeZoomRatio(float newRatio, Point newTopLeftDiagramLocation)
        {
            BraroBexProperties.GetInstance().SetZoomRatio(newRatio);
            ResizeAutoScrollMinSize(editor.GetDiagram());

            Point panelPoint = GetPanelCoordinateFromDiagramCoordinate(newTopLeftDiagramLocation);
            panel1.AutoScrollPosition = panelPoint;
            this.Refresh();
            NotifyZoomRatioChange(newRatio);
            NotifyAutoScrollPositionChange();
        }

        /// <summary>
        /// Changes zoom while keeping the diagram point at the view's centre. At ratio 1 with an
        /// 800-pixel client and no scroll, the view spans diagram -20 to 780 with centre 380. At
        /// ratio 2 the half width is 800 / 2 / 2 = 200, so the new left edge is 180 and the centre
        /// stays at 380.
        /// </summary>
        public void ChangeZoomRatio(float newRatio)
        {
            int panelPositionX = panel1.AutoScrollPosition.X * -1;
            int panelPositionY = panel1.AutoScrollPosition.Y * -1;
            Point newDiagramPosition = GetDiagramCoordinateFromPanelCoordinate(new Point(panelPositionX, panelPositionY));
            Rectangle newDiagramRectangle = GetDiagramCoordinateFromPanelCoordinate(panel1.ClientRectangle);
            int middleX = newDiagramPosition.X + newDiagramRectangle.Width / 2;
            int middleY = newDiagramPosition.Y + newDiagramRectangle.Height / 2;
            float currentRatio = BraroBexProperties.GetInstance().GetZoomRatio();
            int x = middleX - (int)((newDiagramRectangle.Width * currentRatio) / 2f / newRatio);
            int y = middleY - (int)((newDiagramRectangle.Height * currentRatio) / 2f / newRatio);

            ChangeZoomRatio(newRatio, new Point(x, y));
        }

        /// <summary>
        /// Picks the ratio that fits the diagram's extent plus offset into the client area and
        /// scrolls to the origin. An 800 by 600 client and a 780 by 280 diagram give min(800 / 800,
        /// 600 / 300) = 1.
        /// </summary>
        private void toolStripMenuItemFitOnScreen_Click(object sender, EventArgs e)
        {
            Size diagramSizeFromOrigin = editor.GetDiagram().GetSizeFromOrigin();
            Rectangle clientRectangle = panel1.ClientRectangle;
            float widthRatio = clientRectangle.Width * 1.0f / (diagramSizeFromOrigin.Width + X_OFFSET);
            float heightRatio = clientRectangle.Height * 1.0f / (diagramSizeFromOrigin.Height + Y_OFFSET);
            float ratio = Math.Min(widthRatio, heightRatio);
            panelManager.ChangeZoomRatio(ratio, new Point(-X_OFFSET, -Y_OFFSET));
        }

        /// <summary>
        /// Steps one level in, keeping the view centre; the change goes through panelManager rather
        /// than this panel's own ChangeZoomRatio.
        /// </summary>
        private void toolStripMenuItemZoomIn_Click(object sender, EventArgs e)
        {
            float newRatio = GetNextZoomRatio();
            panelManager.ChangeZoomRatio(newRatio);
        }

        /// <summary>
        /// Steps one level out through panelManager, keeping the view centre.
        /// </summary>
        private void toolStripMenuItemZoomOut_Click(object sender, EventArgs e)
        {
            float newRatio = GetPreviousZoomRatio();
            panelManager.ChangeZoomRatio(newRatio);
        }

        /// <summary>
        /// Which right-click menu SetContextMenu attaches to panel1.
        /// </summary>
        public enum ContextMenu
        {
            Normal, Zoom, None
        };

        /// <summary>
        /// None and any unlisted value both remove the right-click menu.
        /// </summary>
        public void SetContextMenu(ContextMenu contextMenu)
        {
            switch (contextMenu)
            {
                case ContextMenu.Normal:
                    panel1.ContextMenuStrip = panelContextMenuStrip;
                    break;
                case ContextMenu.Zoom:
                    panel1.ContextMenuStrip = zoomContextMenuStrip;
                    break;
                case ContextMenu.None:
                    panel1.ContextMenuStrip = null;
                    break;
                default:
                    panel1.ContextMenuStrip = null;
                    break;
            }
        }

        /// <summary>
        /// Returns to 100% zoom and scrolls to the content's origin through panelManager.
        /// </summary>
        private void toolStripMenuItemActualSize_Click(object sender, EventArgs e)
        {
            panelManager.ChangeZoomRatio(1f, new Point(-X_OFFSET, -Y_OFFSET));
        }

        /// <summary>
        /// Sets the flag before hiding the box, so the next OnFinishText call is dropped instead of
        /// storing text; Undo listeners then carry out the undo.
        /// </summary>
        private void OnUndoText()
        {
            isUndoFinishText = true;
            UnfocusEditableTextBox();
            if (Undo != null)
            {
                Undo();
            }
        }

        /// <summary>
        /// Shows the given control in the drop-down at diagram point (point.X, point.Y), replacing
        /// whatever the drop-down held before.
        /// </summary>
        public void ShowPopup(UserControl popupClass, Point point)
        {
            popup.Items.Clear();
            popup.Margin = Padding.Empty;
            popup.Padding = Padding.Empty;

            // Zero margin and padding on both the drop-down and the host let the hosted control
            // fill the drop-down.
            var host = new ToolStripControlHost(popupClass);

            host.Margin = Padding.Empty;
            host.Padding = Padding.Empty;

            popup.Items.Add(host);
            // Same diagram-to-client conversion as SetEditableTextBoxPosition, so the popup opens
            // where the text box would.
            Rectangle translatedPoint = GetPanelCoordinateFromDiagramCoordinate(new Rectangle(point.X, point.Y, 0, 0));
            Point panelPoint;

            panelPoint = new Point(panel1.AutoScrollPosition.X + translatedPoint.X, panel1.AutoScrollPosition.Y + translatedPoint.Y);

            popup.Show(this, panelPoint);
            popupClass.Bounds = host.Bounds; // Mono sized it before it took the drop-down's font
            host.Leave += new EventHandler(this.OnPopupLeave);
        }

        public void SetEnabled(bool enabled)
        {
            isEnabled = enabled;
        }

        /// <summary>
        /// Adds a model element dragged from a tree view at the drop point, converted to diagram
        /// units; any failure becomes a warning box.
        /// </summary>
        private void DiagramPanel_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                // e.X and e.Y are screen coordinates, so they are moved into panel1's client area
                // before the diagram conversion.
                Point point = ((Panel)sender).PointToClient(new Point(e.X, e.Y));

                point = GetTranslatedPoint(point);

                // A drop without a TreeNode leaves treeNode null; the Tag access then throws and
                // the catch shows the message.
                TreeNode treeNode = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");
                if (treeNode.Tag is ModelElement)
                {
                    editor.AddModelElement((ModelElement)treeNode.Tag, point);
                }
            }
            catch (Exception exception)
            {
                ShowWarningMessage(exception.Message);
            }
        }

        /// <summary>
        /// Single-button warning box titled with the application name; callers check for OK to
        /// reset the tool.
        /// </summary>
        private DialogResult ShowWarningMessage(String message)
        {
            return MessageBox.Show(message, "BraroBex", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Accepts a drag only when it carries a TreeNode whose Tag is a ModelElement; every other
        /// drag shows the no-drop effect.
        /// </summary>
        private void DiagramPanel_DragEnter(object sender, DragEventArgs e)
        {
            Focus();
            TreeNode treeNode = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");
            if (treeNode != null && treeNode.Tag is ModelElement)
            {
                ModelElement modelElement = (ModelElement)treeNode.Tag;
                // Only Actor and Class elements can be dropped onto the diagram; other element
                // types are refused.
                if (modelElement.GetModelElementType() == global::BraroBex.BraroBex.ModelElements.Type.Actor || modelElement.GetModelElementType() == global::BraroBex.BraroBex.ModelElements.Type.Class)
                {
                    e.Effect = DragDropEffects.Move;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void DiagramPanel_Leave_1(object sender, EventArgs e)
        {
           
        }
    }
}
