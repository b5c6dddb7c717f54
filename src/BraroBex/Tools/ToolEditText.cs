/*
 * Edits the text of one link label or one location in place, then returns the editor to the Select
 * tool. SetEditingLink or SetEditingLocation picks the target, and each clears the other, so only
 * one is active at a time. Each uses a TextSetter from the factory to seed the editing text with
 * the current value and marks the element as being edited. SetEditingText updates the in-progress
 * text; for locations it also resizes the shape. SetText commits a changed value between a
 * snapshot and a snapshot command, and both SetText and a mouse down end the edit through
 * QuitToolEditText.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Diagrams.TextSetters;
using BraroBex.BraroBex.Relationships;
using Type = BraroBex.BraroBex.ModelElements.Type;

namespace BraroBex.BraroBex.Tools
{
    class ToolEditText : Tool
    {
        /// <summary>
        /// The link being edited, or null when a location or nothing is being edited.
        /// </summary>
        private Link editingLink;
        /// <summary>
        /// The location being edited, or null when a link or nothing is being edited.
        /// </summary>
        private Location editingLocation;
        private int editingLocationIndex;
        private int editingLinkTextIndex;
        /// <summary>
        /// Set to false only in the constructor, so StoreCommandIfNeed runs its actions at most
        /// once for each instance of this tool.
        /// </summary>
        private bool editingTextChangedCommandStored;

        public ToolEditText(Editor editor) :
            base(editor)
        {
            this.type = Tool.Type.EditText;
            editingTextChangedCommandStored = false;
        }	

        public void SetEditingLocationIndex(int index)
        {
            this.editingLocationIndex = index;
        }

        //Change the text of a link.
        public void SetEditingLink(Link link)
        {
            // Uses the relationship's default label index, for callers that don't name a specific
            // label.
            int linkTextIndex = link.GetRelationship().GetDefaultEditTextIndex();
            SetEditingLink(link, linkTextIndex);
        }

        //Change the text of a link at the specified textIndex.
        public void SetEditingLink(Link link, int linkTextIndex)
        {
            this.editingLinkTextIndex = linkTextIndex;
            this.editingLink = link;
            // The factory picks the setter for this label of the link. Its current text is copied
            // in as the editing text, so the edit opens with the existing value.
            TextSetter textSetter = TextSetterFactory.GetFactory().Factory(this.editingLink, linkTextIndex);

            string text = textSetter.GetText();
            textSetter.SetEditingText(text);

            this.editingLink.Edit();
            this.editingLink.SetEditTextIndex(linkTextIndex);		
            this.editor.ChangeDiagramSelection();

            // Clearing the location keeps link and location editing exclusive; SetText and
            // SetEditingText check the link first.
            this.editingLocation = null;
        }

        //Change the location text.
        public void SetEditingLocation(Location location)
        {
            this.editingLocation = location;
            TextSetter textSetter = TextSetterFactory.GetFactory().Factory(this.editingLocation);

            String text = textSetter.GetText();
            textSetter.SetEditingText(text);

            // Resets the state of every element in the diagram before this location is marked as
            // being edited.
            editor.GetDiagram().ResetAllStates();
            this.editingLocation.Edit();

            editor.ChangeDiagramSelection();
            this.editingLink = null;
        }

        //Remove the state from the editing link and the editing location.
        private void QuitToolEditText()
        {
            // Both fields are checked because at most one of them is set.
            if (this.editingLink != null)
            {
                this.editingLink.UnSelect();
            }

            if (this.editingLocation != null)
            {
                this.editingLocation.Unselect();
            }

            this.editingLink = null;
            this.editingLocation = null;

            // Every exit path ends here, both a mouse down and a committed SetText.
            this.editor.SetTool(Tool.Type.Select);
        }

        //Quit edit text tools if a left button is down.	
        public override void OnMouseDown(Editor editor, MouseEventArgs e)
        {
            QuitToolEditText();
        }

        /// <summary>
        /// Counts the true flags, and a null list counts as zero. For example, {false, true, true}
        /// gives 2. A zero count sends SetText down the plain-text path.
        /// </summary>
        private int GetNoOfUnderlines(List<bool> hasUndernlines)
        {
            int answer =0;
            if (hasUndernlines == null)
            {
                return answer;
            }

            foreach(bool underline in hasUndernlines)
            {
                if (underline)
                {
                    answer++;
                }
            }

            return answer;
        }

        //Set a text change if the text is not identical with the original text.
        //Quit EditText tool after that.
        public override void SetText(Editor editor, String text, List<bool> hasUnderlines)
        {
            if (this.editingLink != null)
            {
                String newText = text;
                TextSetter textSetter = TextSetterFactory.GetFactory().Factory(this.editingLink, this.editingLinkTextIndex);
                String oldText = textSetter.GetText();

                // Unchanged text records no snapshot and no command, but the tool still quits
                // below.
                if (newText != oldText)
                {
                    // The snapshot is taken before the setter changes the text, and
                    // AddSnapShotCommand runs afterwards, so the pair brackets the change.
                    this.editor.TakeSnapShot();

                    // With no underlined characters the plain overload is used; otherwise the
                    // underline flags are passed along with the text.
                    if (GetNoOfUnderlines(hasUnderlines) ==0)
                    {
                        textSetter.SetText(text);
                    }
                    else
                    {
                        textSetter.SetText(text, hasUnderlines);
                    }

                    this.editor.AddSnapShotCommand();
                }
            }
            else if (this.editingLocation != null)
            {
                String newText = text;
                TextSetter textSetter = TextSetterFactory.GetFactory().Factory(this.editingLocation);
                String oldText = textSetter.GetText();

                if (newText != oldText)
                {
                    this.editor.TakeSnapShot();

                    if (GetNoOfUnderlines(hasUnderlines) == 0)
                    {
                        textSetter.SetText(text);
                    }
                    else
                    {
                        textSetter.SetText(text, hasUnderlines);
                    }
                    this.editor.AddSnapShotCommand();
                    // Only location edits tell the editor about the new text, and they do so after
                    // the command has been added.
                    this.editor.ChangeLocationText(this.editingLocation);
                }
            }

            QuitToolEditText();
        }

        public override void SetText(Editor editor, String text)
        {
            // Passes null underlines, which count as zero, so the plain SetText path is taken.
            SetText(editor, text, null);
        }

        //Store a command for editing text change.
        private void StoreCommandIfNeed()
        {
            if (!this.editingTextChangedCommandStored )
            {
                this.PerformActionBeforeChangeEditingText();
                this.PerformActionAfterChangeEditingText();
                this.editingTextChangedCommandStored = true;
            }
        }

        //Change editing text.
        public override void SetEditingText(string text)
        {
            //For links
            if (this.editingLink != null)
            {
                // The comparison uses a setter built from the link alone. Only a differing value
                // updates the editing text at editingLinkTextIndex.
                TextSetter oldTextSetter = TextSetterFactory.GetFactory().Factory(this.editingLink);
                String oldText = oldTextSetter.GetText();
                String newText = text;

                if (newText != oldText)					
                {
                    TextSetter textSetter = TextSetterFactory.GetFactory().Factory(this.editingLink, this.editingLinkTextIndex);
                    textSetter.SetEditingText(text);
                    this.StoreCommandIfNeed();
                }
            }
            //For locations
            else if (this.editingLocation != null)
            {
                String oldText = this.editingLocation.GetEditingText();
                String newText = text;
                if (newText != oldText)
                {
                    TextSetter textSetter = TextSetterFactory.GetFactory().Factory(this.editingLocation);
                    // The shape is resized from the old text to the new one, and dependent texts
                    // are repositioned, before the new editing text is stored.
                    textSetter.AdjustLocationSize(oldText, newText);
                    textSetter.AdjustAllDependentTextSetterTextPosition();
                    textSetter.SetEditingText(newText);
                    StoreCommandIfNeed();
                }
            }			
        }

        //Do nothing
        public override void OnMouseUp(Editor editor, MouseEventArgs e)
        {
        }

        //Check if the editing location/ link is valid.
        //Set the Tool to select if the editing location/link is invalid.
        public override void ValidateState(Editor editor)
        {
            // Each invalid target switches to Select on its own; the fields are not cleared here.
            if (this.editingLink != null )
            {
                if(!this.editingLink.IsValid())
                {
                    this.editor.SetTool(Tool.Type.Select);
                }
            }

            if (this.editingLocation != null)
            {
                if (!this.editingLocation.IsValid())
                {
                    this.editor.SetTool(Tool.Type.Select);
                }
            }
        }		
    }
}
