/*
 * Keeps the on-screen state of one text attached to a relationship link: its offset, its selection
 * or drag state, and an optional edit buffer. Reads and writes go either to that buffer or to the
 * stored relationship text, chosen by the flag that SetIsEditText sets. The relationship is looked
 * up by ID in RelationshipDatabase on every access. Dragging needs BeginDrag before Drag, so the
 * first move is measured from the pressed point.
 */
using System;
using BraroBex.BraroBex.Relationships;

namespace BraroBex.BraroBex.Diagrams {
    [Serializable()]
    public class LinkText {
        public enum State {
            None, Editing, Selected, Dragging
        }

        // Index of a link's texts, as Link.GetEditingText takes it (0 from, 1 middle, 2 to).
        public static class POSITION {
            public const int FROM = 0;
        }

        /// <summary>
        /// Measured once, when the class is first used.
        /// </summary>
        private static System.Drawing.Size minimumSize = Util.GetTextSize(" ");

        private System.Drawing.Point dragPoint;

        private State state;
        private int xOffset;
        private int yOffset;

        private uint relationshipID;
        private int textIndex;

        private string editingText;
        private bool isEditingText;

        /// <summary>
        /// Only the ID and index are held, so every call fetches the current relationship from the
        /// database.
        /// </summary>
        private string GetRelationshipText() {
            Relationship relationship = RelationshipDatabase.GetInstance().GetRelationshipByID(this.relationshipID);
            return relationship.GetTextByIndex(this.textIndex);
        }

        private void SetRelationshipText(string text) {
            Relationship relationship = RelationshipDatabase.GetInstance().GetRelationshipByID(this.relationshipID);
            relationship.SetTextByIndex(this.textIndex, text);
        }

        public LinkText(uint relationshipID, int textIndex) {
            this.relationshipID = relationshipID;
            this.textIndex = textIndex;

            this.state = State.None;
            this.xOffset = 0;
            this.yOffset = 0;
            this.isEditingText = false;
        }

        public void SetText(string text) {
            this.SetTextbyCurrentMode(text);
        }
        
        public string GetText() {
            return this.GetTextByCurrentMode();
        }

        /// <summary>
        /// Stores the press point that the first Drag measures from.
        /// </summary>
        public void BeginDrag(System.Drawing.Point point) {
            this.state = State.Dragging;
            this.dragPoint.X = point.X;
            this.dragPoint.Y = point.Y;
        }

        /// <summary>
        /// Adds only the change since the last point, e.g. a drag point of (10,10) and a call with
        /// (15,8) add 5 to xOffset and -2 to yOffset, and the next call measures from (15,8).
        /// </summary>
        public void Drag(System.Drawing.Point point) {
            this.xOffset += point.X - this.dragPoint.X;
            this.yOffset += point.Y - this.dragPoint.Y;
            this.dragPoint = point;
        }

        public void EndDrag() {
            this.state = State.None;
        }

        public void Select() {
            this.state = State.Selected;
        }

        public void UnSelect() {
            this.state = State.None;
        }

        public State GetState() {
            return this.state;
        }

        public int GetXOffset() {
            return this.xOffset;
        }

        public int GetYOffset() {
            return this.yOffset;
        }

        public void SetXOffset(int xOffset) {
            this.xOffset = xOffset;
        }

        public void SetYOffset(int yOffset) {
            this.yOffset = yOffset;
        }

        /// <summary>
        /// While editing, the buffer is shown instead of the stored text, so edits do not reach the
        /// relationship.
        /// </summary>
        private string GetTextByCurrentMode() {
            string text;
            if (this.isEditingText) {
                text = this.editingText;
            } else {
                text = this.GetRelationshipText();
            }
            return text;
        }

        private void SetTextbyCurrentMode(string text) {
            if (this.isEditingText) {
                this.editingText = text;
                return;
            } 
            this.SetRelationshipText(text);
        }

        public System.Drawing.Size GetSize() {
            // Measures whichever text is current, so the size follows the edit buffer while
            // editing.
            System.Drawing.Size size = Util.GetTextSize(this.GetTextByCurrentMode());
            size.Width = Math.Max(size.Width, LinkText.minimumSize.Height);
            // The height never falls below that of a single space, so empty text still has a size
            // that can be seen.
            size.Height = Math.Max(size.Height, LinkText.minimumSize.Height);           
            return size;
        }

        public LinkText Clone() {
            // The copy keeps the same relationship ID and index, so outside editing both objects
            // read and write the same stored text.
            LinkText linkText = new LinkText(this.relationshipID, this.textIndex);
            linkText.dragPoint = this.dragPoint;
            linkText.state = this.state;
            linkText.xOffset = this.xOffset;
            linkText.yOffset = this.yOffset;
            linkText.editingText = editingText;
            linkText.isEditingText = this.isEditingText;
            return linkText;
        }

        /// <summary>
        /// Setting the flag neither loads nor saves text; GetText then returns whatever the buffer
        /// last held.
        /// </summary>
        internal void SetIsEditText(bool isEditingText) {
            this.isEditingText = isEditingText;
        }
    }
}
