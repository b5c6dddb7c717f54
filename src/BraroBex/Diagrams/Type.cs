/*
 * The thirteen UML diagram kinds a diagram can be; it shares its name with the model-element Type
 * in a sibling namespace.
 */
namespace BraroBex.BraroBex.Diagrams
{
    public enum Type
    {
        UseCaseDiagram,
        SequenceDiagram,
        StateMachineDiagram,
        ClassDiagram,
        ActivityDiagram,
        ObjectDiagram,
        DeploymentDiagram,
        PackageDiagram,
        ComponentDiagram,
        CommunicationDiagram,
        CompositeStructureDiagram,
        InteractionOverviewDiagram,
        TimingDiagram
    }
}
