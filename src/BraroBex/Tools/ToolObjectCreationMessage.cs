/*
 * Drags an object-creation message from one lifeline to another in a sequence diagram. The link in
 * progress is shared state. AddStartLocation creates it on the first lifeline. The rollover and
 * end checks accept only lifelines that have no creation link yet and are not ancestors of the
 * start. AddEndLocation then fixes the link's height, attaches it to both lifelines, and hands it
 * to the text editor.
 */
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Diagrams.Links;
using BraroBex.BraroBex.Editors;

namespace BraroBex.BraroBex.Tools
{
    class ToolObjectCreationMessage : ToolRelationship
    {
        public ToolObjectCreationMessage(Editor editor) : 
            base(editor)
        {
            type = Type.ObjectCreationMessage;
        }

        protected override bool IsValidStartLocation(Location location)
        {
            if (location is LocationLifeline)
            {
                return true;
            }
            return false;
        }

        protected override bool IsValidRollOverLocation(Location location)
        {
            if (!(location is LocationLifeline))
            {
                return false;
            }
            // Before a drag has begun, only the lifeline type is checked here; the target rules
            // apply once a start exists.
            if (link != null && link.GetStartLocation() != null)
            {
                LocationLifeline lifeline = (LocationLifeline)location;
                if (lifeline.GetCreationLink() != null) {  // has creation link already
                    return false;
                }
                Location ancestorOfStart = link.GetStartLocation();
                LocationLifeline start = (LocationLifeline)ancestorOfStart;
                // Rejects a target the start already descends from; for example, if A created B, a
                // drag from B back to A is refused.
                if (start.HasAncestor(lifeline))  // detect loop
                {
                    return false;
                }
            }
            
            return base.IsValidRollOverLocation(location);
        }
        protected override bool IsValidEndLocation(Location location)
        {
            // No drag in progress means there is nothing to finish.
            if (link == null)
            {
                return false;
            }
            if (!(location is LocationLifeline))
            {
                return false;
            }
            LocationLifeline lifeline = (LocationLifeline)location;
            if (lifeline.GetCreationLink() != null)  // has creation link already
            {
                return false;
            }
            Location ancestorOfStart = link.GetStartLocation();
            // This cast holds because IsValidStartLocation admits only lifelines.
            LocationLifeline start = (LocationLifeline)ancestorOfStart;
            if (start.HasAncestor(lifeline))  // detect loop
            {
                return false;
            }
            return base.IsValidEndLocation(location);
        }

        protected override void AddStartLocation(Location location)
        {
            SequenceDiagram diagram = (SequenceDiagram)base.diagram;
            link = diagram.AddObjectCreationLink(location);
            // The link gets its initial text as soon as it exists, before any end is chosen.
            AddLinkTexts(link);
        }

        protected override void AddEndLocation(Location location)
        {
            LinkYOnlyObjectCreation linkU = (LinkYOnlyObjectCreation)link;
            // The Y is set from the mouse-up point first, so guideline alignment adjusts the
            // dropped position rather than an earlier one.
            linkU.SetPointY(mouseUpPoint);
            AlignEndPointToGuidelineIfNeed();
            link.SetEndLocation(location);

            LocationLifeline LLtarget = (LocationLifeline)location;
            // Recording the link on the target makes later rollover and end checks refuse a second
            // creation message to it.
            LLtarget.SetCreationLink(linkU);

            LocationLifeline LLstart = (LocationLifeline)link.GetStartLocation();
            // The start lifeline also keeps the link among its own links.
            LLstart.AddLink(linkU);

        }

        protected override void RemoveAddLink()
        {
            base.RemoveAddLink();
        }

        protected override void SetNextTool()
        {
            // Switches to text editing so the user can name the message at once.
            editor.SetTool(Tool.Type.EditText);
            editor.SetEditingLink(link);
            // Cleared so the next drag starts without a link in progress.
            link = null;
        }

        protected override void AddLinkTexts(Link link)
        {
            if (link.IsEditable())
            {
                // Editable links start with empty text; non-editable ones are left as they are.
                link.SetLinkText("");
            }
        }
    }
}
