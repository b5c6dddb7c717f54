/*
 * Base for box-shaped visibles held as x, y, width and height. It moves and scales the box
 * together with its text labels, and it supports dragging by remembering where inside the box the
 * drag began. Drawing paints the subclass's shape first, then mode-dependent decorations and
 * names. BeginDrag must come before Drag, and EndDrag clears the flag that IsDragging reports.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex;

namespace BraroBex.UI.Visibles
{
    internal abstract class TwoDimensions : Visible
    {
        /// <summary>
        /// Top-left corner and size of the box in pixels; Inflate, Offset, Drag and the setters
        /// change them directly.
        /// </summary>
        protected int x;

        protected int y;

        protected int width;

        protected int height;

        static int count = 0;

        /// <summary>
        /// Calls the parameterless base constructor, which leaves mode at Normal; the subclasses
        /// assign mode themselves afterwards.
        /// </summary>
        public TwoDimensions(Rectangle rectangle): base()
        {
            this.x = rectangle.X;
            this.y = rectangle.Y;
            this.width= rectangle.Width;
            this.height = rectangle.Height;
        }

        /// <summary>
        /// Inflate the TwoDimension and its Name by a ratio
        /// </summary>
        /// <param name="ratio">Multiplier</param>
        public override void Inflate(float ratio)
        {
            // Each bound is truncated separately, so (10,10,33,33) scaled by 1.5 becomes
            // (15,15,49,49).
            this.x = (int)(this.x * ratio);
            this.y = (int)(this.y * ratio);
            this.width= (int)(this.width* ratio);
            this.height = (int)(this.height * ratio);

            base.Inflate(ratio);
        }

        /// <summary>
        /// Move the TwoDimensions and its Name by an offset
        /// </summary>
        /// <param name="x">Relative X to move</param>
        /// <param name="y">Relative Y to move</param>
        public override void Offset(int x, int y)
        {
            // Only the position moves; width and height stay, and the base call moves the text
            // labels by the same amount.
            this.x += x;

            this.y += y;

            base.Offset(x, y);
        }

        /// <summary>
        /// Keeps the grab offset stored by BeginDrag, so BeginDrag must have set dragPoint first.
        /// If the box is at (50,40) and was grabbed at (60,45), dragPoint is (10,5), and dragging
        /// to (100,100) puts the box at (90,95). Text labels are not moved here.
        /// </summary>
        public void Drag(Point point)
        {
            x = point.X - dragPoint.X;

            y = point.Y - dragPoint.Y;
        }

        public virtual void BeginDrag(Point point)
        {
            dragPoint.X = point.X- x;

            dragPoint.Y = point.Y - y;
           
            isDragging = true;
        }

        public virtual void EndDrag()
        {
            isDragging = false;
        }

        /// <summary>
        /// Rectangle.Contains includes the left and top edges but not the right and bottom, so a
        /// box at x 10 with width 20 hits for X from 10 to 29.
        /// </summary>
        public virtual bool HitTest(Point point)
        {
            Rectangle rectange = new Rectangle(x, y, width, height);

            return rectange.Contains(point);
        }

        /// <summary>
        /// Get X position
        /// </summary>
        /// <returns>Get X</returns>
        public int GetX()
        {
            return x;
        }

        /// <summary>
        /// Get Y position
        /// </summary>
        /// <returns>Get Y</returns>
        public int GetY()
        {
            return y;
        }

        /// <summary>
        /// Get width
        /// </summary>
        /// <returns>Get Width</returns>
        public int GetWidth()
        {
            return width;
        }

        /// <summary>
        /// Get height
        /// </summary>
        /// <returns>Get Height</returns>
        public int GetHeight()
        {
            return height;
        }

        /// <summary>
        /// Set X position
        /// </summary>
        /// <param name="x">X</param>
        public void SetX(int x)
        {
            if (x != this.x)
            {
                this.x = x;
            }
        }

        /// <summary>
        /// Set Y position
        /// </summary>
        /// <param name="y">Y</param>
        public void SetY(int y)
        {
            if (y != this.y)
            {
                this.y = y;
            }
        }

        /// <summary>
        /// Set width
        /// </summary>
        /// <param name="width">Width</param>
        public void SetWidth(int width)
        {
            if (width != this.width)
            {
                this.width= width;
            }
        }

        /// <summary>
        /// Set height
        /// </summary>
        /// <param name="height">Height</param>
        public void SetHeight(int height)
        {
            if (height != this.height)
            {
                this.height= height;
            }
        }

        public virtual bool IsDragging()
        {
            return isDragging;
        }

        /// <summary>
        /// Update the TwoDimensions with the parameters
        /// </summary>
        /// <param name="groupID">Group ID</param>
        /// <param name="objectNum">Object number</param>
        /// <param name="x">X</param>
        /// <param name="y">Y</param>
        /// <param name="width">Width</param>
        /// <param name="height">Height</param>
        public void Update(string groupID, int objectNum, int x, int y, int width, int height)
        {
            // Ends with x, y, width and height equal to the arguments, each written only where it
            // differs.
            if ((x != this.x)|| (y !=this.y) || (width != this.width) || (height !=this.height))
            {
                if (x != this.x)
                {
                    this.x = x;
                }

                if (y != this.y)
                {
                    this.y = y;
                }
                
                if (width != this.width)
                {
                    this.width = width;
                }
                if (height != this.height)
                {
                    this.height = height;
                }
            }
        }

        protected void DrawInvalidSignal(Graphics g)
        {
            // A new Bitmap is made from the resource image on each call and drawn into the
            // rectangle Util.GetAlignedPosition gives for its size at the middle and centre of the
            // box.
            Image image = Resource1.invalidTarget; 
            Bitmap invalidTargetBitmap = new Bitmap(image);

            Rectangle rectangle = new Rectangle(x, y, width, height);

            Rectangle alignedPosition = Util.GetAlignedPosition(rectangle, invalidTargetBitmap.Size, Util.VerticalAlignment.Middle, Util.HorizontalAlignment.Centre);

            g.DrawImage(invalidTargetBitmap, alignedPosition);
        }

        public virtual void DrawLocationImage(Graphics g)
        {

        }

        /// <summary>
        /// Draw the TwoDimensions
        /// </summary>
        /// <param name="g"></param>
        public override void Draw(Graphics g, UserControl userControl)
        {
            // The shape is painted first so corners, highlight, name and edit tool all lie on top
            // of it.
            DrawLocationImage(g);

            switch (mode)
            {
                case Mode.EditingName:
                    {
                        // Editing shows the handles, the name editor with its text box, the names
                        // and the edit tool icon.
                        DrawFourCorners(g, new Rectangle(x, y, width, height));

                        DrawEditingName(g, userControl);
                        DrawName(g, userControl);
                        DrawEditTool(g);
                        break;
                    }
                case Mode.Normal:
                    {
                        DrawName(g, userControl);
                        break;
                    }
                case Mode.Selected:
                    {
                        DrawFourCorners(g, new Rectangle(x, y, width, height));
                        DrawName(g, userControl);
                        DrawEditTool(g);
                        break;
                    }
                case Mode.Dragging:
                    {
                        DrawFourCorners(g, new Rectangle(x, y, width, height));
                        DrawName(g, userControl);
                        DrawEditTool(g);
                        break;
                    }
                case Mode.RollOver:
                    {
                        // Roll-over outlines a rounded rectangle 5 pixels outside each side, so a
                        // 40 by 30 box at (100,100) gets one at (95,95) sized 50 by 40.
                        DrawHighlightRectangle(g, new Rectangle(x - 5, y - 5, width + 10, height + 10));

                        DrawName(g, userControl);
                        break;
                    }
                case Mode.RollOverInvalid:
                    {
                        // RollOverInvalid draws the invalid-target image over the shape instead of
                        // a highlight.
                        DrawInvalidSignal(g);

                        DrawName(g, userControl);
                        break;
                    }

                case Mode.EditingPopUp:
                    {
                        // EditingPopUp draws the same decorations as Selected and Dragging.
                        DrawFourCorners(g, new Rectangle(x, y, width, height));
                        DrawName(g, userControl);
                        DrawEditTool(g);
                        break;
                    }

                default :
                    {
                        DrawName(g, userControl);
                        break;
                    }
            }
        }
    }
}
