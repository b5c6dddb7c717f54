/*
 * Creates diagrams of a given Type with a default name that is unused in the target package.
 * Factory builds candidate names from a per-type base name plus a counter and takes the first one
 * that the package's FindDiagram does not find. CreateDiagram then draws a new ID from
 * DiagramDatabase, builds the matching Diagram subclass and registers it in the database. The
 * factory itself is one shared instance, created lazily by GetFactory.
 */
using System;
using BraroBex.BraroBex.ModelElements;

namespace BraroBex.BraroBex.Diagrams
{
    public class DiagramFactory
    {
        private static DiagramFactory factory;

        public static DiagramFactory GetFactory()
        {
            // The instance is created on the first call and the same one is returned afterwards.
            if (factory == null) factory = new DiagramFactory();
            return factory;
        }

        /// <summary>
        /// Gives the base name for each diagram type; any value not listed gives "Unknown".
        /// </summary>
        private string GetInitialName(Type type)
        {
            switch (type)
            {
                case Type.UseCaseDiagram: return "UseCaseDiagram";
                case Type.SequenceDiagram: return "SequenceDiagram";
                case Type.StateMachineDiagram: return "StateMachineDiagram";
                case Type.ClassDiagram: return "ClassDiagram";
                case Type.ActivityDiagram: return "ActivityDiagram";
                case Type.ObjectDiagram: return "ObjectDiagram";
                case Type.DeploymentDiagram: return "DeploymentDiagram";
                case Type.PackageDiagram: return "PackageDiagram";
                case Type.CompositeStructureDiagram: return "CompositeStructureDiagram";
                case Type.ComponentDiagram: return "ComponentDiagram";
                case Type.CommunicationDiagram: return "CommunicationDiagram";
                case Type.InteractionOverviewDiagram: return "InteractionOverviewDiagram";
                case Type.TimingDiagram: return "TimingDiagram";
                default: return "Unknown";
            }
        }

        private Diagram CreateDiagram(Type type, Package package, string name)
        {
            // The ID is taken before the switch, so a type with no case still uses up an ID even
            // though no diagram is built.
            uint id = DiagramDatabase.GetInstance().PopDiagramID();
            Diagram diagram = null;

            switch (type)
            {
                case Type.UseCaseDiagram: diagram = new UseCaseDiagram(id, name, package); break;
                case Type.SequenceDiagram: diagram = new SequenceDiagram(id, name, package); break;
                case Type.StateMachineDiagram: diagram = new StateMachineDiagram(id, name, package); break;
                case Type.ClassDiagram: diagram = new ClassDiagram(id, name, package); break;
                case Type.ActivityDiagram: diagram = new ActivityDiagram(id, name, package); break;
                case Type.ObjectDiagram: diagram = new ObjectDiagram(id, name, package); break;
                case Type.DeploymentDiagram: diagram = new DeploymentDiagram(id, name, package); break;
                case Type.PackageDiagram: diagram = new PackageDiagram(id, name, package); break;
                case Type.CompositeStructureDiagram: diagram = new CompositeStructureDiagram(id, name, package); break;
                case Type.ComponentDiagram: diagram = new ComponentDiagram(id, name, package); break;
                case Type.CommunicationDiagram: diagram = new CommunicationDiagram(id, name, package); break;
                case Type.InteractionOverviewDiagram: diagram = new InteractionOverviewDiagram(id, name, package); break;
                case Type.TimingDiagram: diagram = new TimingDiagram(id, name, package); break;
                default:
                    break;
            }

            // Only a diagram that was actually built is registered; for a type with no case, null
            // is returned and nothing is added to the database.
            if(diagram != null)
                DiagramDatabase.GetInstance().AddDiagram(diagram);

            return diagram;
        }

        /// <summary>
        /// Example: for Type.ClassDiagram in a package that already holds ClassDiagram0 and
        /// ClassDiagram1, the loop finds both names taken and creates ClassDiagram2.
        /// </summary>
        public Diagram Factory(Package package, Type type)
        {
            string name;
            string initialName = GetInitialName(type);
            int i = 0;

            for (i = 0; i < int.MaxValue; i++)
            {
                name = initialName + i;
                if (package.FindDiagram(name) == null)
                    return CreateDiagram(type, package, name);
            }

            // Reached only if every counter from 0 to int.MaxValue - 1 gives a name that already
            // exists.
            return null;
        }

    }
}
