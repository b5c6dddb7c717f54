using System;

using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.ModelElements;
using BraroBex.BraroBex.Relationships;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Commands;

namespace BraroBex.BraroBex.Tools
{
    /// <summary>
    /// Tool for adding an Aggregation Relationship
    /// </summary>
    class ToolAggregation : ToolModelElementRelationship
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ToolAggregation(Editor editor)
            : base(editor)
        {
            // The tool's own type and GetRelationshipType both name Aggregation; they have to
            // agree, or the tool reports one kind and builds another.
            type = Type.Aggregation;  
        }

        /// <summary>
        /// Get the type of relationship currently used in tool
        /// </summary>
        /// <returns></returns>
        protected override Relationship.Type GetRelationshipType()
        {
            return Relationship.Type.Aggregation;
        }
    }
}
