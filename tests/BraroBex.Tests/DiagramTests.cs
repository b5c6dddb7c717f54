/*
 * Each test gets a fresh instance of this class from xUnit, so the constructor clears the
 * application and the undo history before every test. Diagrams are created through the model
 * manager and found in the root package by the name it returns. Locations are placed with each
 * diagram kind's own Add methods. Links are built with a relationship from RelationshipFactory, or
 * for sequence diagrams through the diagram's own creation-link method. Texts are written and read
 * back through TextSetterFactory, and a few tests drive an Editor with synthetic mouse events to
 * exercise its tools instead of the model API.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex;
using BraroBex.BraroBex.Commands;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Diagrams.TextSetters;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.ModelElements;
using BraroBex.BraroBex.Relationships;
using BraroBex.BraroBex.Tools;
using Xunit;
using DiagramType = BraroBex.BraroBex.Diagrams.Type;

namespace BraroBex.Tests
{
    // The 13 diagram kinds, their locations, links and texts.
    public class DiagramTests
    {
        /// <summary>
        /// Used by every helper and test; rebuilt per test because xUnit constructs the class once
        /// for each test case and each InlineData row.
        /// </summary>
        private readonly BraroBexApplication application;
        private readonly ModelManager modelManager;
        private readonly Package package;

        public DiagramTests()
        {
            application = new BraroBexApplication();
            // The application and the CommandManager singleton keep state across instances, so
            // both are reset or a test would see the diagrams and undo history of the test before
            // it.
            application.Clear();
            CommandManager.GetIntance().ClearHistory();
            modelManager = new ModelManager(application);
            // A handler that does nothing is registered; these tests read results from the model,
            // never from a tree view.
            modelManager.AddPackageChangeHandler(delegate { });
            package = application.GetRootPackage();
        }

        private Diagram NewDiagram(DiagramType type)
        {
            // AddDiagram returns only the new diagram's name, which FindDiagram then resolves to
            // the object inside the same package.
            return package.FindDiagram(modelManager.AddDiagram(package, type));
        }

        private Location AddClass(ClassDiagram diagram, Point point)
        {
            // The model manager returns the new class's name, and model elements are looked up by
            // a tab-separated path, here the root package "topLevel" followed by that name.
            ModelElement element = application.GetModelElement("topLevel\t" + modelManager.AddClass("topLevel"));
            return diagram.AddModelElement(package, element, point);
        }

        // Two locations of the diagram's own kinds, placed with its Add methods, and the kind of link joining them.
        private Location[] AddTwoLocations(Diagram diagram, Point p, Point q, out Relationship.Type linkType)
        {
            // The runtime class name decides the case, so each diagram kind gets the node kinds
            // its own Add methods make; activity, deployment, component and interaction overview
            // diagrams join two different node kinds, the others two of the same kind.
            switch (diagram.GetType().Name)
            {
                case "UseCaseDiagram": linkType = Relationship.Type.Include; return new[] { ((UseCaseDiagram)diagram).AddUseCase(p), ((UseCaseDiagram)diagram).AddUseCase(q) };
                case "SequenceDiagram": linkType = Relationship.Type.ObjectCreationMessage; return new[] { ((SequenceDiagram)diagram).AddLifeline(p), ((SequenceDiagram)diagram).AddLifeline(q) };
                case "StateMachineDiagram": linkType = Relationship.Type.BehavioralTransition; return new[] { ((StateMachineDiagram)diagram).AddState(p), ((StateMachineDiagram)diagram).AddState(q) };
                case "ClassDiagram": linkType = Relationship.Type.Association; return new[] { AddClass((ClassDiagram)diagram, p), AddClass((ClassDiagram)diagram, q) };
                case "ActivityDiagram": linkType = Relationship.Type.ControlFlow; return new[] { ((ActivityDiagram)diagram).AddCallActionNode(p), ((ActivityDiagram)diagram).AddSendSignalNode(q) };
                case "ObjectDiagram": linkType = Relationship.Type.NavigableToNavigableLink; return new[] { diagram.AddObject(p), diagram.AddObject(q) };
                case "DeploymentDiagram": linkType = Relationship.Type.LocationAssociation; return new[] { ((DeploymentDiagram)diagram).AddDeviceNode(p), ((DeploymentDiagram)diagram).AddArtifact(q) };
                case "PackageDiagram": linkType = Relationship.Type.LocationDependency; return new[] { ((PackageDiagram)diagram).AddPackage(p), ((PackageDiagram)diagram).AddPackage(q) };
                case "ComponentDiagram": linkType = Relationship.Type.LocationDependency; return new[] { ((ComponentDiagram)diagram).AddComponent(p), ((ComponentDiagram)diagram).AddSubsystem(q) };
                case "CommunicationDiagram": linkType = Relationship.Type.LocationLink; return new[] { ((CommunicationDiagram)diagram).AddCommunicationLifeline(p), ((CommunicationDiagram)diagram).AddCommunicationLifeline(q) };
                case "CompositeStructureDiagram": linkType = Relationship.Type.Connector; return new[] { ((CompositeStructureDiagram)diagram).AddPart(p), ((CompositeStructureDiagram)diagram).AddPart(q) };
                case "InteractionOverviewDiagram": linkType = Relationship.Type.ControlFlow; return new[] { ((InteractionOverviewDiagram)diagram).AddInteractionOccurence(p), ((InteractionOverviewDiagram)diagram).AddInlineInteraction(q) };
                case "TimingDiagram": linkType = Relationship.Type.TimingMessage; return new[] { ((TimingDiagram)diagram).AddTimingState(p), ((TimingDiagram)diagram).AddTimingState(q) };
                // Any diagram class without a case fails the test with its name as the exception
                // message.
                default: throw new ArgumentException(diagram.GetType().Name);
            }
        }

        /// <summary>
        /// One run per diagram kind, thirteen in all, each on a fresh package.
        /// </summary>
        [Theory]
        [InlineData(DiagramType.UseCaseDiagram)]
        [InlineData(DiagramType.SequenceDiagram)]
        [InlineData(DiagramType.StateMachineDiagram)]
        [InlineData(DiagramType.ClassDiagram)]
        [InlineData(DiagramType.ActivityDiagram)]
        [InlineData(DiagramType.ObjectDiagram)]
        [InlineData(DiagramType.DeploymentDiagram)]
        [InlineData(DiagramType.PackageDiagram)]
        [InlineData(DiagramType.ComponentDiagram)]
        [InlineData(DiagramType.CommunicationDiagram)]
        [InlineData(DiagramType.CompositeStructureDiagram)]
        [InlineData(DiagramType.InteractionOverviewDiagram)]
        [InlineData(DiagramType.TimingDiagram)]
        public void EachDiagramKindHoldsItsLocationsLinksAndTexts(DiagramType type)
        {
            Diagram diagram = NewDiagram(type);
            Assert.Equal(type.ToString(), diagram.GetType().Name);
            // Names are the kind plus a counter starting at 0, so the first ClassDiagram is
            // "ClassDiagram0" and the one made next is "ClassDiagram1".
            Assert.Equal(type + "0", diagram.GetName());
            // The factory also registers the diagram in the DiagramDatabase singleton under its
            // ID.
            Assert.Same(diagram, DiagramDatabase.GetInstance().GetDiagramByID(diagram.GetID()));
            Assert.Equal(type + "1", NewDiagram(type).GetName());    // the factory numbers the kind's names within the package

            Relationship.Type linkType;
            Location[] locations = AddTwoLocations(diagram, new Point(40, 60), new Point(400, 60), out linkType);
            // FindAll keeps the diagram's own order and drops any other location it holds, such as
            // a frame, so this checks both nodes are present and in the order they were added.
            Assert.Equal(locations, diagram.GetLocations().FindAll(l => Array.IndexOf(locations, l) >= 0));
            Assert.Same(diagram, locations[0].GetDiagram());
            Assert.NotEqual(locations[0].GetID(), locations[1].GetID());

            Link link;
            // The sequence diagram makes its ObjectCreationMessage link itself, which is the link
            // type its case in AddTwoLocations returns.
            if (diagram is SequenceDiagram)
            {
                link = ((SequenceDiagram)diagram).AddObjectCreationLink(locations[0]);
            }
            else
            {
                // Every other kind gets a link started at the first location and carrying a
                // relationship of the chosen type, added to the diagram while it has no end yet.
                link = new Link(diagram, locations[0], RelationshipFactory.GetFactory().Factory(linkType));
                diagram.AddNewLink(link);
            }
            // The end is set after the link is in the diagram, the way a drag completes a link on
            // release.
            link.SetEndLocation(locations[1]);
            Assert.Contains(link, diagram.GetLinks());
            Assert.Same(link, diagram.GetLinkByID(link.GetID()));
            // The relationship type must match the one AddTwoLocations reported, for the sequence
            // diagram's link as well.
            Assert.Equal(linkType, link.GetRelationship().GetRelationshipType());
            Assert.Same(locations[0], link.GetStartLocation());
            Assert.Same(locations[1], link.GetEndLocation());

            Location named = locations[0];
            TextSetterFactory.GetFactory().Factory(named).SetText("Renamed");
            // A second setter is made for reading, so the text comes from the location itself and
            // not from the setter that wrote it.
            Assert.Equal("Renamed", TextSetterFactory.GetFactory().Factory(named).GetText());
        }

        [Fact]
        public void StateNameAndActionLinesAreTextsOfTheirOwn()
        {
            StateMachineDiagram diagram = (StateMachineDiagram)NewDiagram(DiagramType.StateMachineDiagram);
            LocationBehavioralState state = (LocationBehavioralState)diagram.AddState(new Point(20, 20));
            Assert.False(state.GetSeparatorIsShowed());
            // A new state has only its name text and no separator line.
            Assert.Equal(1, state.GetNoOfTexts());

            // text 0 is the name; a text one past the last line adds a line, and the lines are kept entry, exit, internal, do
            state.SetTextIndex(0);
            // With the text index at 0, the setter made without an index writes the state's name.
            TextSetterFactory.GetFactory().Factory(state).SetText("Idle");
            Assert.Equal("Idle", state.GetName());
            TextSetterFactory.GetFactory().Factory(state, 1).SetText("do / wait");
            TextSetterFactory.GetFactory().Factory(state, 2).SetText("entry / beep");
            // Trace: "do / wait" goes in at 1, then "entry / beep" at 2, then " coin  /  count "
            // at 3; the last is trimmed, its spaces are cut to one each side of the slash, and the
            // lines are kept sorted as entry, internal, do.
            TextSetterFactory.GetFactory().Factory(state, 3).SetText(" coin  /  count ");
            Assert.True(state.GetSeparatorIsShowed());
            Assert.Equal(4, state.GetNoOfTexts());
            Assert.Equal("entry / beep\ncoin / count\ndo / wait", state.GetContent());
            // The text indexes follow the sorted content, so index 2 is now the internal line
            // "coin / count" and not the entry line written there.
            Assert.Equal("coin / count", TextSetterFactory.GetFactory().Factory(state, 2).GetText());
            // Each line is also parsed into its collection: the entry line gives Action "beep" and
            // the do line gives Activity "wait".
            Assert.Equal("beep", Assert.Single(state.Entry).Action);
            Assert.Equal("wait", Assert.Single(state.Do).Activity);

            // a double click below the separator picks the line under it, above it the name
            Rectangle line = TextSetterFactory.GetFactory().Factory(state, 2).GetTextRectangle();
            state.SelectTextAtPoint(new Point(line.X + 2, line.Y + line.Height / 2));
            Assert.Equal(2, state.GetTextIndex());
            // Five pixels inside the state's top-left corner lies in the name area above the
            // separator.
            state.SelectTextAtPoint(new Point(state.GetRectangle().X + 5, state.GetRectangle().Y + 5));
            Assert.Equal(0, state.GetTextIndex());

            // an empty line removes it; a line that is not "event / action" is refused and changes nothing
            TextSetterFactory.GetFactory().Factory(state, 1).SetText("");
            // Text 1 is the entry line here, so clearing it leaves the internal and do lines.
            Assert.Equal("coin / count\ndo / wait", state.GetContent());
            // "coin" has no slash; the setter throws the shared exception instance kept by the
            // Exceptions singleton, which Assert.Same checks.
            Exception refused = Assert.ThrowsAny<Exception>(() => TextSetterFactory.GetFactory().Factory(state, 1).SetText("coin"));
            Assert.Same(Exceptions.GetInstance().GetException(Exceptions.Type.InputTextIsNotValidActionsOrActivities), refused);
            Assert.Equal("coin / count\ndo / wait", state.GetContent());
        }

        [Fact]
        public void InlineInteractionShowsTheChosenSequenceDiagramWhileItExists()
        {
            InteractionOverviewDiagram overview = (InteractionOverviewDiagram)NewDiagram(DiagramType.InteractionOverviewDiagram);
            Diagram sequence = NewDiagram(DiagramType.SequenceDiagram);
            LocationInlineInteraction inline = (LocationInlineInteraction)overview.AddInlineInteraction(new Point(10, 10));
            inline.SetSequenceDiagram(sequence);

            // the tree's delete removes the chosen diagram: the overview is then drawn without it
            modelManager.RemoveObject("topLevel\t" + sequence.GetName());
            Assert.Null(inline.GetSequenceDiagram());
        }

        private static void Drag(Editor editor, Tool.Type tool, Point down, Point up)
        {
            // Down, a single move to the end point and up make one drag; when both points are
            // equal it is a plain click.
            editor.SetTool(tool);
            editor.OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, down.X, down.Y, 0));
            editor.OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, up.X, up.Y, 0));
            editor.OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, up.X, up.Y, 0));
            // The tool goes back to Select so the next drag starts from selection and not from the
            // last tool.
            editor.SetTool(Tool.Type.Select);
        }

        [Fact]
        public void ActivityDiagramRefusesAControlFlowIntoAPartition()
        {
            ActivityDiagram diagram = (ActivityDiagram)NewDiagram(DiagramType.ActivityDiagram);
            Editor editor = EditorFactory.GetFactory().Create(diagram, application);
            Location node = diagram.AddCallActionNode(new Point(400, 100));
            Location other = diagram.AddFlowFinalNode(new Point(400, 300));
            Location partition = diagram.AddPartition(new Point(40, 0));
            // Locations are held in drawing order, so a lower index is drawn first and sits
            // behind.
            Assert.True(diagram.GetLocations().IndexOf(partition) < diagram.GetLocations().IndexOf(node));    // a partition goes behind the nodes

            Point inNode = new Point(420, 110), inPartition = new Point(60, 50);
            // The drag starts inside the call action node and ends inside the partition, and must
            // make no link.
            Drag(editor, Tool.Type.ControlFlow, inNode, inPartition);
            Assert.Empty(diagram.GetLinks());
            // The end point lies inside the flow final node placed at (400, 300), so this drag
            // makes the one link.
            Drag(editor, Tool.Type.ControlFlow, inNode, new Point(410, 310));
            Assert.Same(other, Assert.Single(diagram.GetLinks()).GetEndLocation());
        }

        [Fact]
        public void PickingAnotherToolOnTheStripEndsTheTextEditingOfANewLocation()
        {
            using (Form form = new Form())
            {
                ActivityDiagram diagram = (ActivityDiagram)NewDiagram(DiagramType.ActivityDiagram);
                Editor editor = EditorFactory.GetFactory().Create(diagram, application);
                // The panel manager lays its panels into the form's controls, which is why the
                // tool strip is later found by control index.
                global::BraroBex.UI.PanelManager panels = new global::BraroBex.UI.PanelManager(form.Controls);
                // No main window is present to supply a zoom box, so the panel manager is handed
                // one of its own.
                panels.SetZoomRatioComboBox(new ToolStripComboBox());
                panels.Update(editor);
                form.Show();
                editor.SetTool(Tool.Type.CallActionNode);
                // A mouse down with a node tool creates the node and leaves it in Editing state
                // for its name.
                editor.OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 100, 100, 0));
                form.Refresh();    // the node is drawn in editing and its text box shown with the focus
                Application.DoEvents();
                Location node = Assert.Single(diagram.GetLocations(), l => l is LocationCallActionNode);
                Assert.Equal(Location.State.Editing, node.GetState());

                ((ToolStrip)form.Controls[1].Controls[0]).Items["toolStripButtonSendSignalNode"].PerformClick();
                Assert.NotEqual(Location.State.Editing, node.GetState());
                // The click now places a send signal node, showing the new tool took effect after
                // the editing ended.
                editor.OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 100, 300, 0));
                Assert.Single(diagram.GetLocations(), l => l is LocationSendSignalNode);
            }
        }
    }
}
