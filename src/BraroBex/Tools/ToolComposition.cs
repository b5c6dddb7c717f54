/*
 * Defines the composition tool. The constructor sets the tool's type to Composition, and the
 * override reports Composition as the relationship type it builds.
 */
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Relationships;

namespace BraroBex.BraroBex.Tools
{
    class ToolComposition : ToolModelElementRelationship
    {
        public ToolComposition(Editor editor) : base(editor)
        {
            type = Type.Composition;
        }

        protected override Relationship.Type GetRelationshipType()
        {
            return Relationship.Type.Composition;
        }
    }
}
