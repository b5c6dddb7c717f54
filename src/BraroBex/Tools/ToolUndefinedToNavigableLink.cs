using System;

using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Relationships;


namespace BraroBex.BraroBex.Tools
{
    class ToolUndefinedToNavigableLink : ToolRelationship
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ToolUndefinedToNavigableLink(Editor editor)
            : base(editor)
        {
            type = Type.UndefinedToNavigableLink;
            
        }

        /// <summary>
        /// Override. 
        /// </summary>
        /// <param name="location"></param>
        /// <returns></returns>
        protected override bool IsValidStartLocation(Location location)
        {
            // Only a LocationObject may start this link; the base class applies its other checks
            // after this one.
            if (!(location is LocationObject))
            {
                return false;
            }
            return base.IsValidStartLocation(location);

        }

        /// <summary>
        /// Override
        /// </summary>
        /// <param name="location"></param>
        /// <returns></returns>
        protected override bool IsValidEndLocation(Location location)
        {
            // The end must also be a LocationObject.
            if (!(location is LocationObject))
            {
                return false;
            }

            return base.IsValidEndLocation(location);
        }

        /// <summary>
        /// Override. This creates a link and adds the first location to this 
        /// link
        /// </summary>
        /// <param name="location"></param>
        protected override void AddStartLocation(Location location)
        {
            // The relationship is created and registered first; the link goes into the diagram
            // right away with only its start location, and AddEndLocation completes it later.
            relationship = RelationshipFactory.GetFactory().Factory(Relationship.Type.UndefinedToNavigableLink);
            link = new Link(diagram, location, relationship);
            AddLinkTexts(link);
            diagram.AddNewLink(link);

        }

        /// <summary>
        /// Override. Adds the end location to the link
        /// </summary>
        /// <param name="location"></param>
        protected override void AddEndLocation(Location location)
        {
            // This completes the link that AddStartLocation already added to the diagram.
            link.SetEndLocation(location);
        }
    }
}
