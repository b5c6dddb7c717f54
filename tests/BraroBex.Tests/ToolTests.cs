/*
 * Drives the diagram editors the way the mouse does. OpenEditor adds a diagram of the given kind
 * to the current package, makes it current and gets its editor from EditorFactory. Place and Join
 * pick a tool, drag with it and take the single new location or link by comparing the diagram's
 * lists before and after. The theory repeats place, place and join over every row of Kinds, and
 * the other tests cover moving with the select tool and undoing it, dragging a link's points and
 * text, refused links, the Edit-menu commands, sequence diagram layout and the in-place text box
 * inside a real DiagramPanel.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BraroBex.BraroBex;
using BraroBex.BraroBex.Commands;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.ModelElements;
using BraroBex.BraroBex.Tools;
using Xunit;
using DiagramType = BraroBex.BraroBex.Diagrams.Type;

namespace BraroBex.Tests
{
    // On each diagram kind its editor's tools place elements and links; select, move, undo and redo.
    public class ToolTests
    {
        private readonly BraroBexApplication application;

        public ToolTests()
        {
            application = new BraroBexApplication();
            // The application and the command history are shared singletons, so each test starts
            // from an empty model and no undo history.
            application.Clear();
            CommandManager.GetIntance().ClearHistory();
        }

        private Editor OpenEditor(DiagramType type)
        {
            Package package = application.GetCurrentPackage();
            // Each editor gets its own ModelManager with a no-op package-change handler, and the
            // diagram is made current before EditorFactory creates the editor for it.
            ModelManager modelManager = new ModelManager(application);
            modelManager.AddPackageChangeHandler(delegate { });
            string name = modelManager.AddDiagram(package, type);
            Diagram diagram = package.FindDiagram(name);
            application.SetCurrentDiagram(diagram);
            return EditorFactory.GetFactory().Create(diagram, application);
        }

        private static MouseEventArgs At(Point point)
        {
            // A single left-button click with no wheel movement at the given point.
            return new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0);
        }

        // Press, move and release as DiagramPanel hands them to the editor (a drag begins at the first move).
        private static void Drag(Editor editor, Point from, Point to)
        {
            editor.OnMouseDown(At(from));
            editor.OnMouseMove(At(from));
            // For a drag from (60,80) to (400,80) the in-between move is at (230,80); when from
            // equals to, all the events land on one point, which is how Place clicks to drop an
            // element.
            editor.OnMouseMove(At(new Point((from.X + to.X) / 2, (from.Y + to.Y) / 2)));
            editor.OnMouseMove(At(to));
            editor.OnMouseUp(At(to));
        }

        private static Location Place(Editor editor, Tool.Type tool, Point point)
        {
            // The list is copied so that Except afterwards compares against the diagram as it was
            // before the drop.
            List<Location> before = new List<Location>(editor.GetDiagram().GetLocations());
            editor.SetTool(tool);
            Drag(editor, point, point);
            List<Location> added = editor.GetDiagram().GetLocations().Except(before).ToList();
            // Fails the test if the tool placed nothing or more than one location.
            Assert.Single(added);
            return added[0];
        }

        // A container (structured class) is hit on its heading only, the others in their middle.
        private static Point Inside(Location location)
        {
            Rectangle rectangle = location.GetRectangle();
            // When the centre does not hit, the point 10 px inside the top-left corner is used, so
            // a rectangle at (60,80) is grabbed at (70,90).
            return location.HitTest(location.GetCentre()) ? location.GetCentre() : new Point(rectangle.X + 10, rectangle.Y + 10);
        }

        private static Link Join(Editor editor, Tool.Type tool, Location from, Location to)
        {
            List<Link> before = new List<Link>(editor.GetDiagram().GetLinks());
            editor.SetTool(tool);
            Drag(editor, Inside(from), Inside(to));
            List<Link> added = editor.GetDiagram().GetLinks().Except(before).ToList();
            Assert.Single(added);
            return added[0];
        }

        /// <summary>
        /// Each row gives a diagram kind, the tools for the start and end elements and the link
        /// tool; a kind whose link joins two elements of the same sort names that tool twice.
        /// </summary>
        public static IEnumerable<object[]> Kinds()
        {
            yield return new object[] { DiagramType.UseCaseDiagram, Tool.Type.Actor, Tool.Type.UseCase, Tool.Type.Association };
            yield return new object[] { DiagramType.SequenceDiagram, Tool.Type.Lifeline, Tool.Type.Lifeline, Tool.Type.SynchronousMessage };
            yield return new object[] { DiagramType.StateMachineDiagram, Tool.Type.State, Tool.Type.EntryPseudoState, Tool.Type.BehavioralTransition };
            yield return new object[] { DiagramType.ClassDiagram, Tool.Type.Class, Tool.Type.Class, Tool.Type.Generalization };
            yield return new object[] { DiagramType.ActivityDiagram, Tool.Type.SendSignalNode, Tool.Type.FinalNode, Tool.Type.ControlFlow };
            yield return new object[] { DiagramType.ObjectDiagram, Tool.Type.Object, Tool.Type.Object, Tool.Type.NavigableToNavigableLink };
            yield return new object[] { DiagramType.DeploymentDiagram, Tool.Type.DeviceNode, Tool.Type.Artifact, Tool.Type.LocationAssociation };
            yield return new object[] { DiagramType.PackageDiagram, Tool.Type.Package, Tool.Type.Package, Tool.Type.LocationDependency };
            yield return new object[] { DiagramType.CompositeStructureDiagram, Tool.Type.StructuredClass, Tool.Type.Part, Tool.Type.Connector };
            yield return new object[] { DiagramType.ComponentDiagram, Tool.Type.Component, Tool.Type.Subsystem, Tool.Type.LocationDependency };
            yield return new object[] { DiagramType.CommunicationDiagram, Tool.Type.CommunicationLifeline, Tool.Type.CommunicationLifeline, Tool.Type.LocationLink };
            yield return new object[] { DiagramType.InteractionOverviewDiagram, Tool.Type.InitialNode, Tool.Type.FinalNode, Tool.Type.ControlFlow };
            yield return new object[] { DiagramType.TimingDiagram, Tool.Type.TimingLifeline, Tool.Type.Note, Tool.Type.NoteAnchor };
        }

        [Theory]
        [MemberData(nameof(Kinds))]
        public void EachDiagramKindPlacesElementsAndALinkWithItsTools(DiagramType kind, Tool.Type first, Tool.Type second, Tool.Type link)
        {
            Editor editor = OpenEditor(kind);
            Location start = Place(editor, first, new Point(60, 80));
            Location end = Place(editor, second, new Point(400, 80));

            Link added = Join(editor, link, start, end);

            // The link must join exactly the two placed locations, in the direction of the drag.
            Assert.Same(start, added.GetStartLocation());
            Assert.Same(end, added.GetEndLocation());
        }

        [Fact]
        public void SelectMoveUndoAndRedoThroughTheEditor()
        {
            Editor editor = OpenEditor(DiagramType.UseCaseDiagram);
            Location useCase = Place(editor, Tool.Type.UseCase, new Point(100, 100));
            // The rectangle is taken before the move, so it is the position that Undo has to bring
            // back.
            Rectangle placed = useCase.GetRectangle();
            // The undo and redo checks look the diagram and the use case up again by ID instead of
            // using the held objects, so they still hold if undo puts new objects in their place.
            uint diagramID = editor.GetDiagram().GetID();

            // moved by whole guideline units, so that snapping to the guideline keeps the move as it is
            int unit = BraroBexProperties.GetInstance().GetGuidelineUnit();
            // With a unit of 10, a use case whose corner is at (x,y) is expected at (x+20,y+30)
            // after the drag.
            Point moved = new Point(placed.X + 2 * unit, placed.Y + 3 * unit);
            editor.SetTool(Tool.Type.Select);
            Drag(editor, useCase.GetCentre(), new Point(useCase.GetCentre().X + 2 * unit, useCase.GetCentre().Y + 3 * unit));
            Assert.Equal(moved, useCase.GetRectangle().Location);
            Assert.Equal(Location.State.Selected, useCase.GetState());
            // sent to back while the frame is hidden, it is still picked up where it lies
            editor.GetDiagram().SetFrameIsShowed(false);
            // A no-op position-change handler is registered before SendSelectionToBack is called.
            editor.AddDiagramPositionChangeHandler(delegate { });
            editor.SendSelectionToBack();
            Assert.Same(useCase, editor.GetDiagram().GetClickLocation(useCase.GetCentre()));
            // The frame is shown again, so the undo and redo checks run with the diagram's usual
            // setting.
            editor.GetDiagram().SetFrameIsShowed(true);

            editor.Undo();
            Diagram undone = DiagramDatabase.GetInstance().GetDiagramByID(diagramID);
            Assert.Equal(placed.Location, undone.GetLocationByID(useCase.GetID()).GetRectangle().Location);

            // Redo goes through CommandManager directly, while Undo went through the editor; both
            // have to act on the same history.
            CommandManager.GetIntance().Redo(application);
            Diagram redone = DiagramDatabase.GetInstance().GetDiagramByID(diagramID);
            Assert.Equal(moved, redone.GetLocationByID(useCase.GetID()).GetRectangle().Location);
        }

        [Fact]
        public void APointAddedOnALinkIsDraggedAgainByTheSelectTool()
        {
            Editor editor = OpenEditor(DiagramType.UseCaseDiagram);
            Location note = Place(editor, Tool.Type.Note, new Point(60, 80));
            Location useCase = Place(editor, Tool.Type.UseCase, new Point(400, 80));
            Link anchor = Join(editor, Tool.Type.NoteAnchor, note, useCase);
            // The midpoint between the two centres lies on the straight anchor line, so a
            // select-tool drag starting there grabs the link rather than an element.
            Point middle = new Point((note.GetCentre().X + useCase.GetCentre().X) / 2, (note.GetCentre().Y + useCase.GetCentre().Y) / 2);

            editor.SetTool(Tool.Type.Select);
            Drag(editor, middle, new Point(middle.X, middle.Y + 60));
            Point added = anchor.GetMiddlePoints().Single().GetPoint();
            // Only the direction is checked: the new bend point must lie more than 10 px below
            // where the drag started.
            Assert.True(added.Y > middle.Y + 10);

            // Dragging the existing bend point moves it by exactly the drag offset of (20,40)
            // without adding a second point, and the link stays selected.
            Drag(editor, added, new Point(added.X + 20, added.Y + 40));
            Assert.Equal(new Point(added.X + 20, added.Y + 40), anchor.GetMiddlePoints().Single().GetPoint());
            Assert.Equal(Link.State.Selected, anchor.GetState());
        }

        [Fact]
        public void ALinkTextIsDraggedByTheSelectToolAndTheDragIsUndone()
        {
            Editor editor = OpenEditor(DiagramType.UseCaseDiagram);
            Location actor = Place(editor, Tool.Type.Actor, new Point(60, 80));
            Link association = Join(editor, Tool.Type.Association, actor, Place(editor, Tool.Type.UseCase, new Point(400, 80)));
            association.SetLinkText("uses");
            Rectangle text = association.GetTextRectangle();

            editor.SetTool(Tool.Type.Select);
            // The drag starts at the centre of the link text's rectangle, and the rectangle must
            // move by the same (30,20).
            Drag(editor, new Point(text.X + text.Width / 2, text.Y + text.Height / 2), new Point(text.X + text.Width / 2 + 30, text.Y + text.Height / 2 + 20));
            Assert.Equal(new Point(text.X + 30, text.Y + 20), association.GetTextRectangle().Location);
            Assert.Equal(Link.State.Selected, association.GetState());

            editor.Undo();
            Diagram undone = DiagramDatabase.GetInstance().GetDiagramByID(editor.GetDiagram().GetID());
            // Undo brings the text rectangle back to where it was before the drag.
            Assert.Equal(text.Location, undone.GetLinkByID(association.GetID()).GetTextRectangle().Location);
        }

        [Fact]
        public void LinkToolsRefuseAReleaseOverNothingAndAnAnchorWithoutANote()
        {
            Editor editor = OpenEditor(DiagramType.UseCaseDiagram);
            Location actor = Place(editor, Tool.Type.Actor, new Point(60, 80));
            Location useCase = Place(editor, Tool.Type.UseCase, new Point(400, 80));

            editor.SetTool(Tool.Type.Association);
            // Released at (300,400) over empty space, the association tool adds no link.
            Drag(editor, actor.GetCentre(), new Point(300, 400));
            Assert.Empty(editor.GetDiagram().GetLinks());

            editor.SetTool(Tool.Type.NoteAnchor);
            // A note anchor needs a note at one end, and neither the actor nor the use case is
            // one, so no link is added.
            Drag(editor, actor.GetCentre(), useCase.GetCentre());
            Assert.Empty(editor.GetDiagram().GetLinks());

            // an interface drawn from nothing onto the other kind's lollipop
            editor = OpenEditor(DiagramType.ComponentDiagram);
            Location component = Place(editor, Tool.Type.Component, new Point(60, 80));
            editor.SetTool(Tool.Type.RequiredInterface);
            Drag(editor, component.GetCentre(), new Point(300, 80));
            editor.SetTool(Tool.Type.ProvidedInterface);
            Drag(editor, component.GetCentre(), new Point(80, 300));
            // Snapshot of the locations after the two interface drags from the component; the
            // drags below are checked against it.
            List<Location> locations = new List<Location>(editor.GetDiagram().GetLocations());
            editor.SetTool(Tool.Type.ProvidedInterface);
            // The last two drags start over nothing at (500,500); they must leave the diagram with
            // two links and with the same locations in the same order as the snapshot.
            Drag(editor, new Point(500, 500), locations.OfType<LocationRequiredLollipop>().Single().GetCentre());
            editor.SetTool(Tool.Type.RequiredInterface);
            Drag(editor, new Point(500, 500), locations.OfType<LocationProvidedLollipop>().Single().GetCentre());
            Assert.Equal(2, editor.GetDiagram().GetLinks().Count);
            Assert.Equal(locations, editor.GetDiagram().GetLocations());
        }

        // The Edit menu's commands as MainForm hands them to the editor.
        [Fact]
        public void SelectAllCopyPasteCutUnselectAndDeleteThroughTheEditor()
        {
            Editor editor = OpenEditor(DiagramType.UseCaseDiagram);
            editor.AddDiagramSelectionChangeHandler(delegate { });
            Diagram diagram = editor.GetDiagram();
            Location actor = Place(editor, Tool.Type.Actor, new Point(60, 80));
            Join(editor, Tool.Type.Association, actor, Place(editor, Tool.Type.UseCase, new Point(400, 80)));
            // The frame is left out of the count, so an empty diagram counts 0.
            int Elements() => diagram.GetLocations().Count(l => !(l is LocationFrame));

            // Selects the actor, the use case and their association; the paste then doubles them
            // to 4 elements and 2 links.
            editor.SelectAll();
            editor.CopyDiagramSelection();
            editor.PasteDiagramSelection();
            Assert.Equal(4, Elements());
            Assert.Equal(2, diagram.GetLinks().Count);
            editor.CutDiagramSelection();    // the pasted copy is the selection
            Assert.Equal(2, Elements());
            // Pasting again after the cut brings the count back to 4.
            editor.PasteDiagramSelection();
            Assert.Equal(4, Elements());

            editor.ResetAllStates();
            // With every state reset nothing is selected, so deleting removes nothing.
            editor.DeleteSelectionFromDiagram();
            Assert.Equal(4, Elements());
            editor.SelectAll();
            editor.DeleteSelectionFromDiagram();
            Assert.Equal(0, Elements());
            Assert.Empty(diagram.GetLinks());
            // Deleting a full selection removes every element and link but leaves the frame.
            Assert.NotNull(diagram.GetFrame());
        }

        [Fact]
        public void AlignLifelineAndAutoResizeFrameOnASequenceDiagram()
        {
            // The cast is needed because lifeline alignment and frame resizing are on
            // SequenceDiagramEditor.
            SequenceDiagramEditor editor = (SequenceDiagramEditor)OpenEditor(DiagramType.SequenceDiagram);
            Location first = Place(editor, Tool.Type.Lifeline, new Point(60, 80));
            Location second = Place(editor, Tool.Type.Lifeline, new Point(400, 80));
            LinkYOnly message = (LinkYOnly)Join(editor, Tool.Type.SynchronousMessage, first, second);

            editor.AlignmentLifelineToMinHeight();
            // Both lifelines must end TOP_BOTTOM_MARGIN below the message: with the message at y
            // 200, each bottom is 200 plus the margin.
            int bottom = message.GetY() + LocationLifeline.TOP_BOTTOM_MARGIN;
            Assert.Equal(bottom, first.GetRectangle().Bottom);
            Assert.Equal(bottom, second.GetRectangle().Bottom);

            LocationFrame frame = editor.GetDiagram().GetFrame();
            frame.SetRectangle(new Rectangle(0, 0, 3000, 3000));
            editor.AutoResizeFrame();
            // The oversized 3000 by 3000 frame must shrink and still contain the second lifeline;
            // the frame's rectangle is printed if the check fails.
            Assert.True(frame.GetRectangle().Width < 3000 && frame.GetRectangle().Contains(second.GetRectangle()), frame.GetRectangle().ToString());
        }

        [Fact]
        public void TypingIntoTheEmptyAttributeOfAClassKeepsTheNarrowInPlaceEditorOnOneLine()
        {
            Editor editor = OpenEditor(DiagramType.ClassDiagram);
            Location placed = Place(editor, Tool.Type.Class, new Point(60, 80));
            Rectangle r = placed.GetRectangle();
            ((MultipleTextsLocation)placed).SelectTextAtPoint(new Point(r.X + 10, r.Y + r.Height / 2));
            editor.SetTool(Tool.Type.EditText);
            editor.SetEditingLocation(placed);

            using (Form form = new Form())
            {
                // A real panel on a shown form is needed so that the in-place TextBox is created
                // and laid out; the using block disposes the form.
                global::BraroBex.UI.DiagramPanel panel = new global::BraroBex.UI.DiagramPanel(editor, null);
                panel.Dock = DockStyle.Fill;
                form.Controls.Add(panel);
                form.Show();
                Application.DoEvents(); // draws the empty attribute's editor: a box narrower than a letter
                TextBox box = panel.Controls.OfType<TextBox>().Single();
                Assert.True(box.Visible && box.Width < 10);

                // Mono wraps each letter typed into such a box onto a line of its own (and hangs on a space)
                panel.SetEditableTextBoxText("+ id : int", null);
                Application.DoEvents();
                // The first and last characters lie on the same line only if the typed text did
                // not wrap.
                Assert.Equal(box.GetLineFromCharIndex(0), box.GetLineFromCharIndex(box.Text.Length - 1));
            }
        }
    }
}
