/*
 * Picks and builds the editor for a diagram. GetFactory hands out one shared factory that is
 * created on first use, and its Create method tests the diagram's runtime type against a fixed
 * chain of diagram classes. On the first match it builds the matching editor, passing the diagram
 * cast to that class together with the application object. A diagram that matches none of the
 * classes gets the exception that Exceptions supplies for NoAppropiateEditorForDiagram.
 */
using System;

using BraroBex.BraroBex.Diagrams;

namespace BraroBex
{
    namespace BraroBex
    {
        namespace Editors
        {
            class EditorFactory
            {
                /// <summary>
                /// Shared instance; it stays null until the first GetFactory call creates it, and
                /// later calls return the same object.
                /// </summary>
                private static EditorFactory factory;
                public static EditorFactory GetFactory()
                {
                    if (factory == null)
                    {
                        factory = new EditorFactory();
                    }
                    return factory;
                }

                /// <summary>
                /// Nested enum with a single member, UseCaseDiagram, set to 0.
                /// </summary>
                public enum Type
                {           
                    UseCaseDiagram = 0,
                };

                /// <summary>
                /// Tests run top to bottom and the first `is` match wins, so if one diagram class
                /// derived from another listed earlier, the earlier branch's editor would be built.
                /// A null diagram fails every `is` test and ends in the exception at the bottom.
                /// </summary>
                public Editor Create(Diagram diagram, BraroBexApplication braroBex)
                {

                    if (diagram is UseCaseDiagram)
                    {
                        // The cast cannot fail here because the `is` test just above has passed;
                        // every later branch follows the same test-then-cast pattern.
                        return new UseCaseDiagramEditor((UseCaseDiagram)diagram, braroBex);
                    }
                    else if (diagram is SequenceDiagram)
                    {
                        return new SequenceDiagramEditor((SequenceDiagram)diagram, braroBex);
                    }
                    else if (diagram is StateMachineDiagram)
                    {
                        return new StateMachineDiagramEditor((StateMachineDiagram)diagram, braroBex);
                    }
                    else if (diagram is ClassDiagram)
                    {
                        return new ClassDiagramEditor((ClassDiagram)diagram, braroBex);
                    }
                    else if (diagram is ActivityDiagram)
                    {
                        return new ActivityDiagramEditor((ActivityDiagram)diagram, braroBex);
                    }
                    else if (diagram is ObjectDiagram)
                    {
                        return new ObjectDiagramEditor((ObjectDiagram)diagram, braroBex);
                    }
                    else if (diagram is DeploymentDiagram)
                    {
                        return new DeploymentDiagramEditor((DeploymentDiagram)diagram, braroBex);
                    }   
                    else if (diagram is PackageDiagram)
                    {
                        return new PackageDiagramEditor((PackageDiagram)diagram, braroBex);
                    }
                    else if (diagram is CompositeStructureDiagram)
                    {
                        return new CompositeStructureDiagramEditor((CompositeStructureDiagram)diagram, braroBex);
                    }
                    else if (diagram is ComponentDiagram)
                    {
                        return new ComponentDiagramEditor((ComponentDiagram)diagram, braroBex);
                    }
                    else if (diagram is CommunicationDiagram)
                    {
                        return new CommunicationDiagramEditor((CommunicationDiagram)diagram, braroBex);
                    }
                    else if (diagram is InteractionOverviewDiagram)
                    {
                        return new InteractionOverviewDiagramEditor((InteractionOverviewDiagram)diagram, braroBex);
                    }
                    else if (diagram is TimingDiagram)
                    {
                        // Last known type; anything not matched by this point falls through to the
                        // thrown exception.
                        return new TimingDiagramEditor((TimingDiagram)diagram, braroBex);
                    }
                    else
                        throw Exceptions.GetInstance().GetException(Exceptions.Type.NoAppropiateEditorForDiagram);
                }
            }
        }
    }
}
