using System;
using System.Drawing;
using System.Windows.Forms;

using BraroBex.BraroBex.Diagrams.TextSetters;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Commands;
using BraroBex.BraroBex.ModelElements;



namespace BraroBex.BraroBex.Tools.ToolSelectStates
{
    /// <summary>
    /// User is resizing a location
    /// </summary>
    class StateResize : State
    {
        // The location being resized. Not a clone
        Location resizeLocation;

        // Handle being hit, figures out how to resize
        int resizeHandle;

        // Size of location before the resize started
        Size originalSize;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="toolSelect"></param>
        /// <param name="location"></param>
        /// <param name="handle"></param>
        public StateResize(ToolSelect toolSelect, Location location, int handle)
            : base(toolSelect)
        {
            // The location is told a resize is starting before its size is recorded and the editor
            // snapshot is taken.
            resizeLocation = location;
            resizeHandle = handle;
            resizeLocation.Resize();
            originalSize = new Size(resizeLocation.GetRectangle().Width, resizeLocation.GetRectangle().Height);
            // OnMouseUp turns this snapshot into a single undo command, so the whole drag undoes
            // as one step.
            toolSelect.GetEditor().TakeSnapShot();
        }

        /// <summary>
        /// Resizes all of the textsetters held by the location for when the location is resizing
        /// </summary>
        /// <param name="resizeLocation"></param>
        private void Resize(Location resizeLocation)
        {
            // A location with several texts needs one text setter per text index; any other
            // location uses a single setter.
            if (resizeLocation is MultipleTextsLocation)
            {
                MultipleTextsLocation multipleTextLocation = (MultipleTextsLocation)resizeLocation;
                for (int i = 0; i < multipleTextLocation.GetNoOfTexts(); i++)
                {
                    TextSetter textSetter = TextSetterFactory.GetFactory().Factory(resizeLocation, i);
                    textSetter.AdjustTextPosition();
                    textSetter.AdjustAllDependentTextSetterTextPosition();
                }
            }
            else
            {
                TextSetter textSetter = TextSetterFactory.GetFactory().Factory(resizeLocation);
                textSetter.AdjustTextPosition();
                textSetter.AdjustAllDependentTextSetterTextPosition();
            }
        }

        /// <summary>
        /// Performs a resize using the new points
        /// </summary>
        public override void OnMouseMove(Editor editor, MouseEventArgs e)
        {
            // The drag is tried on a clone first, so text adjustment can change its size without
            // disturbing the real location.
            Location cloneResizeLocation = resizeLocation.Clone();
            Point point = new Point(e.X, e.Y);

            if (BraroBexProperties.GetInstance().GetIsSnappedToGuideline())
            {
                // The pointer is snapped to the guideline unit before either copy uses it.
                point = Util.GetSnappedPoint(point, BraroBexProperties.GetInstance().GetGuidelineUnit());
            }
            cloneResizeLocation.MoveHandleTo(point, resizeHandle, cloneResizeLocation.GetMinRectangle().Size);
            
            if (cloneResizeLocation.IsEditable())
            {
                TextSetter t = TextSetterFactory.GetFactory().Factory(cloneResizeLocation);
                Resize(cloneResizeLocation);
            }

            // The real location takes the clone's final size as its size argument, so it matches
            // what the clone settled on after its texts were adjusted.
            resizeLocation.MoveHandleTo(point, resizeHandle, cloneResizeLocation.GetRectangle().Size);

            if (resizeLocation.IsEditable())
            {
                Resize(resizeLocation);
            }

            editor.ChangeDiagramPosition();
        }

        public override void OnMouseUp(Editor editor, MouseEventArgs e)
        {
            editor.AddSnapShotCommand();
            // Releasing the mouse ends the resize and returns to the idle state.
            SetState(new StateNone(toolSelect, editor.GetDiagram()));
        }

        /// <summary>
        /// Convert a Handle to a cursor
        /// </summary>
        /// <returns></returns>
        private Cursor GetCursorByHandle()
        {
            Cursor cursor;
            // Handles n and n+4 share a cursor (1 and 5 diagonal, 2 and 6 vertical, and so on);
            // any value outside 1 to 8 gets the arrow.
            if (resizeHandle == 1)
            {
                cursor = Cursors.SizeNWSE;
            }
            else if (resizeHandle == 2)
            {
                cursor = Cursors.SizeNS;
            }
            else if (resizeHandle == 3)
            {
                cursor = Cursors.SizeNESW;
            }
            else if (resizeHandle == 4)
            {
                cursor = Cursors.SizeWE;
            }
            else if (resizeHandle == 5)
            {
                cursor = Cursors.SizeNWSE;
            }
            else if (resizeHandle == 6)
            {
                cursor = Cursors.SizeNS;
            }
            else if (resizeHandle == 7)
            {
                cursor = Cursors.SizeNESW;
            }
            else if (resizeHandle == 8)
            {
                cursor = Cursors.SizeWE;
            }
            else
            {
                cursor = Cursors.Arrow;
            }
            return cursor;
        }

        /// <summary>
        /// Get Cursor Method
        /// </summary>
        /// <returns></returns>
        public override Cursor GetCursor()
        {
            return GetCursorByHandle();
        }

        /// <summary>
        /// Returns to StateNone if the location which we are resizing is invalid.  Happens
        /// when an undo is called while resizing a location.
        /// </summary>
        /// <param name="editor"></param>
        public override void Validate(Editor editor)
        {
            // An invalid location drops the tool back to StateNone instead of letting later mouse
            // moves resize it.
            if (resizeLocation != null && !resizeLocation.IsValid())
            {
                SetState(new StateNone(toolSelect, editor.GetDiagram()));
            }
        }
    }
}
