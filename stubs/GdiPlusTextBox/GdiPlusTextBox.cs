// Stand-in for the outside control GdiPlusTextBox.GdiPlusTextBox (the in-place text editor), which is not in the tree:
// a small working replacement written from its callers (DiagramPanel). Typing raises ChangeHandler; Enter (unless
// Enter is allowed) or leaving/hiding the box raises FinishHandler once per edit; Ctrl+Z raises UndoHandler.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GdiPlusTextBox
{
    public class GdiPlusTextBox : TextBox
    {
        public delegate void FinishHandler(string text, List<bool> hasUnderlines);
        public delegate void ChangeHandler(string text);
        public delegate void UndoHandler();

        private event FinishHandler Finish;
        private event ChangeHandler Change;
        private event UndoHandler Undo;

        private List<bool> underlines = new List<bool>();
        private bool allowEnterKey;
        private bool isEditing;
        private bool isSettingText;
        private bool isFinishing;

        public GdiPlusTextBox()
        {
            Multiline = true;
            WordWrap = false; // the box is sized to the text; Mono loops forever wrapping in a box narrower than a letter
            BorderStyle = BorderStyle.None;
        }

        public void AddFinishHandler(FinishHandler handler) { Finish += handler; }
        public void RemoveFinishHandler(FinishHandler handler) { Finish -= handler; }
        public void AddChangeHandler(ChangeHandler handler) { Change += handler; }
        public void RemoveChangeHandler(ChangeHandler handler) { Change -= handler; }
        public void AddUndoHandler(UndoHandler handler) { Undo += handler; }

        public void SetAllowEnterKey(bool allowEnterKey)
        {
            this.allowEnterKey = allowEnterKey;
            AcceptsReturn = allowEnterKey;
        }

        public void SetText(string text, List<bool> underlines)
        {
            this.underlines = underlines ?? new List<bool>();
            // the panel repaints the edit while its finish handler runs (its warning is up): that starts no new edit
            isEditing = !isFinishing;
            if (Text != text)
            {
                isSettingText = true;
                Text = text;
                SelectAll(); // a new edit starts with its text selected, so typing replaces it
                isSettingText = false;
            }
        }

        protected override bool IsInputKey(Keys keyData)
        {
            return keyData == Keys.Enter || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && !allowEnterKey)
            {
                e.SuppressKeyPress = true;
                FinishEditing();
                return;
            }
            if (e.KeyCode == Keys.Z && e.Control && isEditing)
            {
                e.SuppressKeyPress = true;
                if (Undo != null)
                    Undo();
                return;
            }
            base.OnKeyDown(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r' && !allowEnterKey)
            {
                e.Handled = true;
                return;
            }
            base.OnKeyPress(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (!isSettingText && isEditing && Change != null)
                Change(Text);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
                isEditing = true;
            else
            {
                FinishEditing();
                // as Windows does, a hidden box gives the focus on (Mono keeps it, so the box would never be shown again)
                if (Focused && Parent != null)
                    Parent.SelectNextControl(this, true, true, true, true);
            }
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            FinishEditing();
        }

        // Mono raises no Leave when a tool strip (a UserControl) takes the focus by Focus(), only LostFocus
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            FinishEditing();
        }

        private void FinishEditing()
        {
            if (!isEditing)
                return;
            isEditing = false;
            List<bool> hasUnderlines = new List<bool>();
            int lines = Text.Split('\n').Length - 1;
            for (int i = 0; i < lines; i++)
                hasUnderlines.Add(i < underlines.Count && underlines[i]);
            isFinishing = true;
            try
            {
                if (Finish != null)
                    Finish(Text, hasUnderlines);
            }
            finally
            {
                isFinishing = false;
            }
        }
    }
}
