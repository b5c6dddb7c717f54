using System;


using BraroBex.BraroBex.Relationships;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Diagrams;

namespace BraroBex.BraroBex.Tools
{
    class ToolAssociation : ToolRelationship
    {
        public ToolAssociation(Editor editor) : base(editor)
        {
            this.type = Tool.Type.Association;
        }

		//Check if a location is valid for a start location or an end location of an association.
		protected override bool IsValidStartLocation(Location location)
		{
			if (!(location is LocationUseCase) &&
				!(location is LocationActor) && 
				!(location is LocationClass))
			{
				return false;
			}

			return base.IsValidStartLocation(location);
		}

		protected override bool IsValidEndLocation(Location location)
		{
			if (!(location is LocationUseCase) && 
				!(location is LocationActor) && 
				!(location is LocationClass))
			{
				return false;
			}

			return base.IsValidEndLocation(location);
		}

		//Performe association specific actions for AddStartLocation method.
        protected override void AddStartLocation(Location location)
        {
            relationship = RelationshipFactory.GetFactory().Factory(Relationship.Type.Association);
			this.link = new Link(diagram, location, relationship);
			AddLinkTexts(link);
			diagram.AddNewLink(link);
		}

		//Set an association as an association link.
        protected override void AddEndLocation(Location location)
        {
            this.link.SetEndLocation(location);
        }

        
    }
}
