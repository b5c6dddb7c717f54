/*
 * Creates an object diagram: the base constructor adds the frame, then the name is set without any
 * package check and the type name "ObjectDiagram" is recorded.
 */
using System;
using BraroBex.BraroBex.ModelElements;

namespace BraroBex.BraroBex.Diagrams
{
	[Serializable]
	class ObjectDiagram : Diagram
	{
		public ObjectDiagram(uint id, String name, Package package) : base (id, package)
		{			
			SetNameNoCheck(name);
			SetDiagramTypeName("ObjectDiagram");
		}		
		public override String GetTypeName()
		{			
			return "Object Diagram";
		}		
	}
}
