/*
 * A relationship that tags itself as Type.FreeStyleLine when built, always reports the fixed name
 * "Free Style Line", and returns false from IsEditable.
 */
using System;
using BraroBex.BraroBex.Diagrams;
using BraroBex.UI;
using BraroBex.BraroBex.Component;
using BraroBex.Extenral.DrawingLibrary;

namespace BraroBex.BraroBex.Relationships
{
    [Serializable( )]
    class FreeStyleLine : Relationship
    {
        public FreeStyleLine( uint id ) 
            : base( id )
        {   
            SetRelationshipType( Type.FreeStyleLine );
        }

        public override bool IsEditable( )
        {
            return false;
        }

        public override string GetName( )
        {
            return "Free Style Line";
        }
    }
}
