/*
 * Zoom tool driven by a mouse drag. The press records the start point, and each move while pressed
 * redraws the diagram's selection rectangle. The release turns the start and end points into a
 * rectangle, zooms the editor to it and removes the selection rectangle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;

namespace BraroBex.BraroBex.Tools
{
    public class ToolZoomIn : Tool
    {
        public ToolZoomIn(Editor editor) : base(editor)
        {
            this.type = Tool.Type.ZoomIn;
            hasDown = false;
        }
        /// <summary>
        /// hasDown is true only between a press and the next release, and it stops moves without a
        /// press from drawing a selection.
        /// </summary>
        private bool hasDown;
        private Point startPoint;
        public override void OnMouseDown(Editor editor, MouseEventArgs e)
        {
            hasDown = true;
            startPoint = new Point(e.X, e.Y);
        }
        public override void OnMouseMove(Editor editor, MouseEventArgs e)
        {
            if (hasDown == true)
            {
                Diagram diagram = editor.GetDiagram();
                // The rectangle is passed as two corner points, and ChangeDiagramPosition follows
                // each update.
                diagram.SetSelectionRectangle(startPoint, new Point(e.X, e.Y));
                editor.ChangeDiagramPosition();
            }
        }
        public override void OnMouseUp(Editor editor, MouseEventArgs e)
        {
            // Util.GetNormalizedRectangle builds the zoom area from the start and release points.
            Rectangle rectangle = Util.GetNormalizedRectangle(startPoint.X, startPoint.Y, e.X, e.Y); 
            Diagram diagram = editor.GetDiagram();
            // The zoom area is applied before the selection rectangle is removed, and the diagram
            // position is refreshed last.
            editor.ChangeZoomArea(rectangle);
            diagram.RemoveSelectionRectangle();
            hasDown = false; 
             editor.ChangeDiagramPosition();
        }
        public override Cursor GetCursor()
        {
            Bitmap cursorImage = new Bitmap(Resource1.zoomIn);
            Graphics newGraphics = Graphics.FromImage(cursorImage);
            IntPtr c = cursorImage.GetHicon();
            Cursor newCursor = new Cursor(c);
            return newCursor;
        }
    }
}
