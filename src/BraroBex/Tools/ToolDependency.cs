/*
 * Draws dependency links between model elements. It reports Dependency as the relationship type
 * and gives each new link one empty text, so a label slot exists for later editing.
 */
using System;


using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Diagrams.TextSetters;
using BraroBex.BraroBex.Relationships;
using BraroBex.BraroBex.Editors;
using Type = BraroBex.BraroBex.ModelElements.Type;

namespace BraroBex.BraroBex.Tools
{
    class ToolDependency : ToolModelElementRelationship
    {
        public ToolDependency(Editor editor) : base(editor)
        {
            this.type = Tool.Type.Dependency;
        }

		//Dependency needs text.
		protected override void AddLinkTexts(Link link)
		{
			// An empty string still creates the text, so it can be edited afterwards.
			link.SetLinkText("");
		}

		protected override Relationship.Type GetRelationshipType()
		{
			return Relationship.Type.Dependency;
		}        
    }
}
