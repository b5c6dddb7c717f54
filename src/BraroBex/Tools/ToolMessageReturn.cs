using System;
using BraroBex.BraroBex.Diagrams.TextSetters;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Diagrams.Links;
using BraroBex.BraroBex.Relationships;
using BraroBex.BraroBex.Editors;

namespace BraroBex.BraroBex.Tools
{
    using Type = global::BraroBex.BraroBex.ModelElements.Type;

    class ToolMessageReturn : ToolRelationship
    {
        public ToolMessageReturn(Editor editor) : base(editor)
        {
            this.type = Tool.Type.MessageReturn;
        }

        //Check if a location is valid for a start location of a return message.
        protected override bool IsValidStartLocation(Location location)
        {
            if (location is LocationLifeline)
            {
                return true;
            }

            return false;
        }

        //Check if a location is valid for a roll over location for a return message.
        protected override bool IsValidRollOverLocation(Location location)
        {
            if (location is LocationLifeline)
            {
                return true;
            }

            return false;
        }

        //Check if a location is valid for a end location of a return message.
        protected override bool IsValidEndLocation(Location location)
        {
            if (this.link == null)
            {
                return false;
            }

            Location startLocation = this.link.GetStartLocation();
            if (startLocation != null)
            {
                if (location != startLocation)
                {
                    if (location is LocationLifeline)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        //If one is dragging partially, the dragging actions are performed without mouse down action.
        protected override void AddStartLocation(Location location)
        {
            relationship = RelationshipFactory.GetFactory().Factory(Relationship.Type.MessageReturn);
            link = new LinkYOnlyMessage(diagram, startLocation, relationship);
            AddLinkTexts(link);
            diagram.AddNewLink(link);
        }

        //Set a mouseUpPoint and an end location for a return message .
        protected override void AddEndLocation(Location location)
        {
            LinkYOnlyMessage messageLink = (LinkYOnlyMessage)link;
            messageLink.SetPointY(mouseUpPoint);
            AlignEndPointToGuidelineIfNeed();
            link.SetEndLocation(location);

            LocationLifeline startLocation = (LocationLifeline)(link.GetStartLocation());
            startLocation.AddLink(messageLink);
            
            ((LocationLifeline)location).AddLink(messageLink);
        }

        //Remove a link.
        //This method is used when a left button is up without drag after left button is down.
        protected override void RemoveAddLink()
        {
            base.RemoveAddLink();
        }

        //Moves to EditText Tool for text change.
        protected override void SetNextTool()
        {
            editor.SetTool(Tool.Type.EditText);
            editor.SetEditingLink(link);
            link = null;
        }

		//Message needs text.
		protected override void AddLinkTexts(Link link)
		{
			if (link.IsEditable())
			{
				link.SetLinkText("");
			}
		}


    }
}
