/*
 * Free-standing text with no shape of its own: DrawLocationImage draws nothing. While editing, it
 * places the diagram panel's text box over the editing rectangle and fills it with the current
 * text and its underline flags.
 */
using System.Collections.Generic;
using System.Drawing;
using BraroBex.BraroBex.ModelElements;
using BraroBex.BraroBex.Diagrams;
using System.Windows.Forms;

namespace BraroBex.UI.Visibles
{
    class FreeStyleText : TwoDimensions
    {
        public FreeStyleText( Rectangle rectangle, Visible.Mode mode )
            : base( rectangle )
        {
            this.mode = mode;
        }

        private void DrawRectangle( Graphics g )
        {
            g.FillRectangle( Visible.backgroundBrush, new Rectangle( x, y, width, height ) );
            g.DrawRectangle( pen, new Rectangle( x, y, width, height ) );
        }

        public override void DrawLocationImage( Graphics g )
        {
        }

        public override void DrawEditingName( Graphics g, UserControl userControl )
        {
            DrawNameInEditingMode( g, userControl );
            
            Rectangle e = GetEditingRectangle();
            int ex = e.X;
            int ey = e.Y;
            int ew = e.Width;
            int eh = e.Height;
            // The control has to be a DiagramPanel; any other UserControl makes this cast throw.
            DiagramPanel dp = (DiagramPanel)userControl;

            dp.SetEditableTextBoxPosition(ex, ey);
            dp.SetEditableTextBoxSize(ew, eh);
            dp.FocusEditableTextBox();
            dp.SetEditableTextBoxAllowEnterKey(allowEntryKey);
            // GetUnderlines turns the text and its styles into a list of flags, which is handed to
            // the text box together with the text.
            List<bool> bl = GetUnderlines(editingText.GetText(), editingText.GetTextStyles());
            dp.SetEditableTextBoxText(editingText.GetText(), bl);
            
        }
    }
}
