/*
 * Represents a timing state whose location image draws nothing and whose name is edited in the
 * diagram panel's text box.
 */
using BraroBex.BraroBex;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BraroBex.UI.Visibles {
    class TimingState : TwoDimensions {
	   public TimingState(Rectangle rectangle, Mode mode) : base(rectangle) {
		  this.mode = mode;
	   }

	   private void DrawRectangle(Graphics g) {
		  g.FillRectangle(backgroundBrush, new Rectangle(x, y, width, height));
		  g.DrawRectangle(pen, new Rectangle(x, y, width, height));
	   }

	   public override void DrawLocationImage(Graphics g) {
	   }

	   public override void DrawEditingName(Graphics g, UserControl userControl) {
		  DrawNameInEditingMode(g, userControl);
		  Rectangle rectangle = GetEditingRectangle();
		  int xx = rectangle.X;
		  int yy = rectangle.Y;
		  int w = rectangle.Width;
		  int h = rectangle.Height;

		  // The cast requires userControl to be a DiagramPanel. The text box is placed over the
		  // editing rectangle and focused before its text is set. The underline flags derived from
		  // the text and its styles are passed along with the text.
		  DiagramPanel diagramPanel = (DiagramPanel)userControl;

		  diagramPanel.SetEditableTextBoxPosition(xx, yy);
		  diagramPanel.SetEditableTextBoxSize(w, h);
		  diagramPanel.FocusEditableTextBox();
		  diagramPanel.SetEditableTextBoxAllowEnterKey(allowEntryKey);

		  List<bool> li = GetUnderlines(editingText.GetText(), editingText.GetTextStyles());
		  diagramPanel.SetEditableTextBoxText(editingText.GetText(), li);
	   }
    }
}
