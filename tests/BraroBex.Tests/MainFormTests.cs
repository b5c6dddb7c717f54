/*
 * Drives MainForm through its private fields and handlers by reflection. Start calls the load
 * handler directly so most tests never show the window; the tests that need real focus and text
 * boxes call Show instead. Every test ends with Stop in a finally block, which unhooks the form's
 * event manager from the command and file singletons and then disposes the form. Modal dialogs the
 * program raises are answered by a Windows Forms timer from AnswerDialogs, which records each
 * dialog so a test can assert which ones appeared and in what order. Tests that change settings in
 * the BraroBexProperties singleton, such as the guideline unit or zoom, set them back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BraroBex.BraroBex;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Tools;
using BraroBex.UI;
using BraroBex.UI.Forms;
using BraroBex.UI.Popups;
using Xunit;

namespace BraroBex.Tests
{
    // The main window as the program starts it: its managers, the tree, the diagram kinds, the zoom box, the key check.
    public class MainFormTests
    {
        private static object Get(MainForm form, string field)
        {
            // GetField returns null for an unknown name, so a misspelled field fails here with a
            // NullReferenceException.
            return typeof(MainForm).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static void Call(MainForm form, string method, params object[] args)
        {
            // Invoke wraps any exception the handler throws in a TargetInvocationException.
            typeof(MainForm).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        private static MainForm Start()
        {
            MainForm form = new MainForm();
            // The load handler runs without the window being shown, which is enough for handlers
            // that only change the model, tree and panels.
            Call(form, "MainForm_Load", form, EventArgs.Empty);
            return form;
        }

        // Only one main window lives in the program: a test's window unhooks its event manager from the
        // command and file singletons so that later tests' undo or open do not reach a disposed window.
        private static void Stop(MainForm form)
        {
            // The event manager is the target the singletons' event handlers point to.
            object eventManager = Get(form, "eventManager");
            foreach (object singleton in new object[] { global::BraroBex.BraroBex.Commands.CommandManager.GetIntance(), FileManager.GetIntance() })
            {
                // Each private field holding a delegate is treated as an event's handler list.
                foreach (FieldInfo field in singleton.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance))
                {
                    Delegate handlers = field.GetValue(singleton) as Delegate;
                    if (handlers == null) continue;
                    foreach (Delegate handler in handlers.GetInvocationList())
                    {
                        // Delegate.Remove returns a new delegate, or null when nothing is left, so
                        // the result is kept and written back.
                        if (handler.Target == eventManager) handlers = Delegate.Remove(handlers, handler);
                    }
                    // The field is written even when nothing was removed; a null result leaves the
                    // event with no handlers.
                    field.SetValue(singleton, handlers);
                }
            }
            // Disposal comes last, after no singleton can call into the form any more.
            form.Dispose();
        }

        private static Control DiagramPanelOf(MainForm form)
        {
            object panelManager = Get(form, "panelManager");
            // The diagram panel is a private field of the panel manager, read in two steps.
            return (Control)panelManager.GetType().GetField("diagramPanel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panelManager);
        }

        // Picks the tool and clicks with it at each point, as the diagram panel hands the clicks to the editor.
        private static void Click(Editor editor, Tool.Type tool, params System.Drawing.Point[] points)
        {
            // The tool stays picked after the clicks, unlike the drag helpers that go back to
            // Select.
            editor.SetTool(tool);
            foreach (System.Drawing.Point point in points)
            {
                // Down and up at the same point with no move between them make a click.
                editor.OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0));
                editor.OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0));
            }
        }

        private static Control.ControlCollection DiagramArea(MainForm form)
        {
            // The diagram area is the right-hand panel of the vertical split; index 1 holds the
            // diagram's tool strip.
            return ((SplitContainer)Get(form, "verticalSplitContainer")).Panel2.Controls;
        }

        [Fact]
        public void StartShowsRootPackageEditionTitleAndStatus()
        {
            MainForm form = Start();
            try
            {
                TreeView tree = (TreeView)Get(form, "mainTreeView");
                Assert.Single(tree.Nodes);
                // Tree texts are a name followed by the element's kind in parentheses.
                Assert.Equal("topLevel(Package)", tree.Nodes[0].Text);
                // the Register key check is in force: without a valid key the edition is Community
                Assert.Equal("BraroBex Community (Non Commercial Use)", form.Text);

                // The timer handler is called directly to fill in the status label once.
                Call(form, "timer1_Tick", form, EventArgs.Empty);
                Assert.StartsWith("Memory used", ((ToolStripStatusLabel)Get(form, "toolStripStatusLabel1")).Text);
            }
            finally
            {
                Stop(form);
            }
        }

        [Fact]
        public void AddPackageActorAndClassFromTheTreeMenu()
        {
            MainForm form = Start();
            try
            {
                TreeView tree = (TreeView)Get(form, "mainTreeView");
                // F2 before any node is picked starts no edit
                Call(form, "mainTreeView_KeyDown", tree, new KeyEventArgs(Keys.F2));
                // The private selectedNode is set to the root, so the menu items add under it.
                typeof(MainForm).GetField("selectedNode", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, tree.Nodes[0]);

                Call(form, "packageToolStripMenuItem_Click", form, EventArgs.Empty);
                Call(form, "actorToolStripMenuItem_Click", form, EventArgs.Empty);
                Call(form, "classToolStripMenuItem_Click", form, EventArgs.Empty);

                TreeNode root = tree.Nodes[0];
                // The three children appear in the order the menu items added them.
                Assert.Equal(3, root.Nodes.Count);
                Assert.EndsWith("(Package)", root.Nodes[0].Text);
                Assert.EndsWith("(Actor)", root.Nodes[1].Text);
                Assert.EndsWith("(Class)", root.Nodes[2].Text);
                // The new class is selected and its property form is shown.
                Control.ControlCollection propertyArea = ((SplitContainer)Get(form, "horizontalSplitContainer")).Panel2.Controls;
                // The property area shows one form at a time, at index 0.
                Assert.IsType<FormPropertyClass>(propertyArea[0]);
            }
            finally
            {
                Stop(form);
            }
        }

        [Theory]
        [InlineData("classDiagramToolStripMenuItem_Click", "Class")]
        [InlineData("componentDiagramToolStripMenuItem1_Click", "Component")]
        [InlineData("compositeStructureDiagramToolStripMenuItem_Click", "CompositeStructure")]
        [InlineData("deploymentDiagramToolStripMenuItem1_Click", "Deployment")]
        [InlineData("objectDiagramToolStripMenuItem1_Click", "Object")]
        [InlineData("packageDiagramToolStripMenuItem1_Click", "Package")]
        [InlineData("activityDiagramToolStripMenuItem1_Click", "Activity")]
        [InlineData("useCaseDiagramToolStripMenuItem1_Click", "UseCase")]
        [InlineData("stateMachineDiagramToolStripMenuItem1_Click", "StateMachine")]
        [InlineData("sequenceDiagramToolStripMenuItem1_Click", "Sequence")]
        [InlineData("communicationDiagramToolStripMenuItem1_Click", "Communication")]
        [InlineData("interactionOverviewDiagramToolStripMenuItem1_Click", "InteractionOverview")]
        [InlineData("timingDiagramToolStripMenuItem1_Click", "Timing")]
        public void AddDiagramOpensItsEditorAndAWorkingToolStrip(string menuHandler, string kind)
        {
            MainForm form = Start();
            try
            {
                // The menu handler adds a diagram of its kind and opens it.
                Call(form, menuHandler, form, EventArgs.Empty);

                EventManager eventManager = (EventManager)Get(form, "eventManager");
                // Editor and tool strip class names are the kind followed by a fixed suffix, so
                // "Class" gives ClassDiagramEditor and ClassDiagramToolStrip.
                Assert.Equal(kind + "DiagramEditor", eventManager.GetEditor().GetType().Name);
                Assert.Equal(kind + "DiagramToolStrip", DiagramArea(form)[1].GetType().Name);
                Assert.IsType<FormPropertyDiagram>(((SplitContainer)Get(form, "horizontalSplitContainer")).Panel2.Controls[0]);

                // Each button of the tool strip picks a tool the editor accepts (another throws) and is then the checked one;
                // the action buttons (auto resize, align) keep the tool or go back to Select.
                FieldInfo toolField = typeof(Editor).GetField("tool", BindingFlags.NonPublic | BindingFlags.Instance);
                ToolStripButton[] buttons = ((ToolStrip)DiagramArea(form)[1].Controls[0]).Items.OfType<ToolStripButton>().ToArray();
                foreach (ToolStripButton button in buttons)
                {
                    Tool.Type before = ((Tool)toolField.GetValue(eventManager.GetEditor())).GetToolType();
                    button.PerformClick();
                    Tool.Type after = ((Tool)toolField.GetValue(eventManager.GetEditor())).GetToolType();
                    // The button text names the failing button in the assertion message.
                    Assert.True(button.Checked || after == before || after == Tool.Type.Select, button.Text);
                    // After every click exactly one button is checked, including after the action
                    // buttons.
                    Assert.Single(buttons, b => b.Checked);
                }
            }
            finally
            {
                Stop(form);
            }
        }

        [Fact]
        public void SelectingANoteOrALinkShowsItsPropertyFormWhoseChangesReachTheDiagram()
        {
            MainForm form = Start();
            try
            {
                Call(form, "classDiagramToolStripMenuItem_Click", form, EventArgs.Empty);
                Editor editor = ((EventManager)Get(form, "eventManager")).GetEditor();
                // A drag that keeps its tool afterwards, since each call names the tool it needs.
                Action<Tool.Type, int, int, int, int> drag = (tool, x1, y1, x2, y2) =>
                {
                    editor.SetTool(tool);
                    editor.OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x1, y1, 0));
                    editor.OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, x2, y2, 0));
                    editor.OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x2, y2, 0));
                };
                drag(Tool.Type.Class, 40, 40, 40, 40);
                drag(Tool.Type.Class, 340, 40, 340, 40);
                // From inside the first class to inside the second, 20 pixels in from their
                // corners.
                drag(Tool.Type.Association, 60, 60, 360, 60);
                drag(Tool.Type.Note, 340, 260, 340, 260);
                LocationNote note = editor.GetDiagram().GetLocations().OfType<LocationNote>().Single();
                int height = note.GetRectangle().Height;
                Control.ControlCollection propertyArea = ((SplitContainer)Get(form, "horizontalSplitContainer")).Panel2.Controls;

                // each form's grid edits the selected object and tells the editor, which refits the note to its text
                drag(Tool.Type.Select, 360, 280, 360, 280);
                // Five lines, so the refitted note must be taller than before.
                ChangeInPropertyForm(Assert.IsType<FormPropertyLocation>(propertyArea[0]), "Text", "one\r\ntwo\r\nthree\r\nfour\r\nfive");
                Assert.True(note.GetRectangle().Height > height);

                Link link = editor.GetDiagram().GetLinks().Single();
                double degree;
                // The middle of the link is where a click selects it; the angle is not needed.
                System.Drawing.Point middle = link.GetMiddlePointPosition(out degree);
                drag(Tool.Type.Select, middle.X, middle.Y, middle.X, middle.Y);
                ChangeInPropertyForm(Assert.IsType<FormPropertyLink>(propertyArea[0]), "Name", "owns");
                Assert.Equal("owns", link.GetLinkText().GetText());
            }
            finally
            {
                Stop(form);
            }
        }

        // Sets a property of the grid's object and raises the grid's change event as an edit in the grid does.
        private static void ChangeInPropertyForm(UserControl propertyForm, string property, string value)
        {
            BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
            // Each property form keeps its grid in a private field named propertyGrid1.
            PropertyGrid grid = (PropertyGrid)propertyForm.GetType().GetField("propertyGrid1", flags).GetValue(propertyForm);
            // TypeDescriptor writes through the same property descriptor the grid uses.
            System.ComponentModel.TypeDescriptor.GetProperties(grid.SelectedObject)[property].SetValue(grid.SelectedObject, value);
            // The change handler is called with null event arguments; the tests need only the
            // notification it sends.
            propertyForm.GetType().GetMethod("propertyGrid1_PropertyValueChanged", flags).Invoke(propertyForm, new object[] { grid, null });
        }

        [Fact]
        public void ChooseSequenceDiagramListsOnlySequenceDiagramsAndSetsTheInlineInteraction()
        {
            MainForm form = Start();
            try
            {
                Call(form, "sequenceDiagramToolStripMenuItem1_Click", form, EventArgs.Empty);
                Call(form, "classDiagramToolStripMenuItem_Click", form, EventArgs.Empty);
                // One sequence diagram, one class diagram and the overview that is open last; the
                // chooser must offer only the first.
                Call(form, "interactionOverviewDiagramToolStripMenuItem1_Click", form, EventArgs.Empty);
                Editor editor = ((EventManager)Get(form, "eventManager")).GetEditor();
                Click(editor, Tool.Type.InlineInteraction, new System.Drawing.Point(60, 80));
                LocationInlineInteraction inline = editor.GetDiagram().GetLocations().OfType<LocationInlineInteraction>().Single();

                using (ChooseSequenceDiagram choose = new ChooseSequenceDiagram())
                {
                    choose.SetLocationInlineInteraction(inline);
                    choose.Show();
                    TreeView tree = (TreeView)typeof(ChooseSequenceDiagram).GetField("treeView1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(choose);
                    // The first node is "None"; the second holds the diagrams to choose from.
                    Assert.Equal("None", tree.Nodes[0].Text);
                    // Single fails if the class diagram is listed too.
                    TreeNode sequence = tree.Nodes[1].Nodes.Cast<TreeNode>().Single();
                    Assert.IsType<SequenceDiagram>(sequence.Tag);

                    tree.SelectedNode = sequence;
                    // OK sets the inline interaction to the diagram held in the selected node's
                    // Tag.
                    typeof(ChooseSequenceDiagram).GetMethod("buttonOK_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(choose, new object[] { choose, EventArgs.Empty });
                    Assert.Same(sequence.Tag, inline.GetSequenceDiagram());
                }
            }
            finally
            {
                Stop(form);
            }
        }

        [Fact]
        public void SystemPropertiesSavesTheGuidelineUnitAndAboutShowsTheEditionWithoutAKey()
        {
            BraroBexProperties properties = BraroBexProperties.GetInstance();
            // The saved unit is restored in finally, since the properties singleton outlives this
            // test.
            int unit = properties.GetGuidelineUnit();
            BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
            try
            {
                using (BraroBexSystemProperties systemProperties = new BraroBexSystemProperties())
                {
                    NumericUpDown unitBox = (NumericUpDown)typeof(BraroBexSystemProperties).GetField("numericUpDownGuidelineUnit", flags).GetValue(systemProperties);
                    Assert.Equal(unit, (int)unitBox.Value);
                    // Any value other than the current one shows that OK stored the box's value.
                    unitBox.Value = unit + 7;
                    typeof(BraroBexSystemProperties).GetMethod("buttonOK_Click", flags).Invoke(systemProperties, new object[] { null, EventArgs.Empty });
                    Assert.Equal(unit + 7, properties.GetGuidelineUnit());
                    Assert.Equal(DialogResult.OK, systemProperties.DialogResult);
                }
            }
            finally
            {
                properties.SetGuidelineUnit(unit);
            }

            using (AboutBraroBex about = new AboutBraroBex())
            {
                // The dialog has a single label, which holds the product name and edition.
                Label product = about.Controls.OfType<Label>().Single();
                Assert.EndsWith("BraroBex Community (Non Commercial Use)", product.Text);
            }
        }

        [Fact]
        public void ZoomBoxZoomsOnATypedOrChosenRatioAndRestoresTheLastOneOnBadText()
        {
            MainForm form = Start();
            try
            {
                Call(form, "classDiagramToolStripMenuItem_Click", form, EventArgs.Empty);
                ToolStripComboBox zoomBox = (ToolStripComboBox)Get(form, "toolStripComboBoxZoomRatio");
                KeyEventArgs enter = new KeyEventArgs(Keys.Return);

                // A typed number without a percent sign takes effect on Enter.
                zoomBox.Text = "150";
                Call(form, "toolStripComboBoxZoomRatio_KeyUp", zoomBox, enter);
                // The box shows the ratio as a percentage and the properties keep it as a factor:
                // "150" gives "150%" and 1.5.
                Assert.Equal("150%", zoomBox.Text);
                Assert.Equal(1.5f, BraroBexProperties.GetInstance().GetZoomRatio(), 3);

                // Choosing an item applies its ratio without a key press.
                zoomBox.SelectedItem = "200%";
                Assert.Equal(2f, BraroBexProperties.GetInstance().GetZoomRatio(), 3);

                zoomBox.Text = "big";
                Call(form, "toolStripComboBoxZoomRatio_KeyUp", zoomBox, enter);
                // Text that is no number brings back the last ratio that was applied, here 200%.
                Assert.Equal("200%", zoomBox.Text);

                zoomBox.Text = "5000%";
                Call(form, "toolStripComboBoxZoomRatio_KeyUp", zoomBox, enter);
                // A ratio above the largest allowed is cut to MAX_ZOOM_RATIO and shown as its
                // percentage.
                Assert.Equal((int)(BraroBexProperties.MAX_ZOOM_RATIO * 100) + "%", zoomBox.Text);
                // The zoom ratio lives in a singleton, so it is put back to 1.0 for later tests.
                BraroBexProperties.GetInstance().SetZoomRatio(1.0f);
            }
            finally
            {
                Stop(form);
            }
        }

        // Answers each modal dialog the program shows as a user would: clicks the named buttons, then the default one.
        private static Timer AnswerDialogs(List<Form> dialogs, params string[] buttons)
        {
            // A Windows Forms timer ticks on the UI thread whenever messages are pumped, including
            // inside a modal dialog's own loop, so it can answer a dialog while the code that
            // opened it waits.
            Timer user = new Timer { Interval = 100 };
            user.Tick += delegate
            {
                // The last modal form open is the one on top.
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                // Each dialog is answered once, however many ticks fire while it is closing.
                if (dialog == null || dialogs.Contains(dialog)) return;
                dialogs.Add(dialog);
                // The matching buttons are collected first, because a click can close the dialog
                // and change its controls.
                foreach (Button button in dialog.Controls.OfType<Button>().Where(b => buttons.Contains(b.Text)).ToList())
                {
                    button.PerformClick();
                }
                // If no named button closed the dialog, its default button answers it.
                if (dialog.DialogResult == DialogResult.None) dialog.AcceptButton.PerformClick();
            };
            user.Start();
            return user;
        }

        // File > Open of a file that is not a project shows the program's warning and keeps the project it had.
        [Fact]
        public void OpenOfAFileThatIsNotAProjectWarnsAndKeepsTheProject()
        {
            MainForm form = Start();
            string folder = Path.Combine(Path.GetTempPath(), "BraroBexOpen_" + Guid.NewGuid());
            List<Form> dialogs = new List<Form>();
            Timer user = AnswerDialogs(dialogs);
            try
            {
                Directory.CreateDirectory(folder);
                // The file has the project suffix but holds plain text.
                File.WriteAllText(Path.Combine(folder, "bad.rkd"), "not a project");
                Call(form, "classDiagramToolStripMenuItem_Click", form, EventArgs.Empty);
                OpenFileDialog openFileDialog = (OpenFileDialog)Get(form, "openFileDialog");
                openFileDialog.InitialDirectory = folder;
                // With the folder and name preset, the default button of the Open dialog opens
                // this file.
                openFileDialog.FileName = "bad.rkd";

                // The Open dialog and the warning are both modal, and the timer answers each in
                // turn.
                Call(form, "openToolStripMenuItem_Click", form, EventArgs.Empty);

                // The titles in order: the file dialog, then the program's warning.
                Assert.Equal(new[] { "Open", "BraroBex" }, dialogs.Select(d => d.Text));
                TreeView tree = (TreeView)Get(form, "mainTreeView");
                // The project was not replaced: the class diagram made before is still its only
                // diagram.
                Assert.Equal("ClassDiagram0(ClassDiagram)", Assert.Single(tree.Nodes[0].Nodes.Cast<TreeNode>()).Text);
            }
            finally
            {
                user.Dispose();
                Directory.Delete(folder, true);
                Stop(form);
            }
        }

        // An empty name typed in place is refused with one warning, and the old name comes back.
        [Fact]
        public void AnEmptyNameTypedInPlaceShowsOneWarning()
        {
            MainForm form = new MainForm();
            List<Form> dialogs = new List<Form>();
            Timer user = AnswerDialogs(dialogs);
            try
            {
                form.Show(); // loads the window as Start does
                Call(form, "useCaseDiagramToolStripMenuItem1_Click", form, EventArgs.Empty);
                Editor editor = ((EventManager)Get(form, "eventManager")).GetEditor();
                // A click with the actor tool places an actor named Actor0 and starts editing its
                // name.
                Click(editor, Tool.Type.Actor, new System.Drawing.Point(100, 100));
                Application.DoEvents(); // the new actor's name is drawn in editing and its text box shown with the focus
                // The panel holds exactly one text box, the one used for in-place name editing.
                TextBox box = DiagramPanelOf(form).Controls.OfType<TextBox>().Single();
                Assert.True(box.Visible);

                box.Text = "";
                // OnKeyDown is protected, so Enter is sent to the box by reflection.
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyEventArgs(Keys.Enter) });
                Application.DoEvents();

                // Exactly one warning, titled "BraroBex".
                Assert.Equal(new[] { "BraroBex" }, dialogs.Select(d => d.Text));
                Assert.Equal("Actor0", editor.GetDiagram().GetLocations().OfType<LocationActor>().Single().GetModelElement().GetName());
            }
            finally
            {
                user.Dispose();
                Stop(form);
            }
        }

        // The popup square of a state opens its popup, whose buttons edit the state's actions in their collection editors.
        [Fact]
        public void TheStatePopupAddsAnEntryActionToTheState()
        {
            MainForm form = new MainForm();
            List<Form> dialogs = new List<Form>();
            // The only dialog expected is a collection editor, answered with "Add" and then its
            // default button.
            Timer user = AnswerDialogs(dialogs, "Add");
            ToolStripDropDown popup = null;
            try
            {
                form.Show(); // loads the window as Start does
                Call(form, "stateMachineDiagramToolStripMenuItem1_Click", form, EventArgs.Empty);
                Editor editor = ((EventManager)Get(form, "eventManager")).GetEditor();
                Click(editor, Tool.Type.State, new System.Drawing.Point(100, 100));
                LocationBehavioralState state = editor.GetDiagram().GetLocations().OfType<LocationBehavioralState>().Single();
                // select the state, then click its popup square
                Click(editor, Tool.Type.Select, state.GetCentre(), state.GetEditToolRectangle().Location + new System.Drawing.Size(5, 5));

                Control diagramPanel = DiagramPanelOf(form);
                // The drop-down is a private field of the panel and not one of its controls.
                popup = (ToolStripDropDown)diagramPanel.GetType().GetField("popup", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(diagramPanel);
                // The state's popup is the control hosted in the drop-down's first item.
                Control statePopup = Assert.IsType<PopupBehavioralState>(((ToolStripControlHost)popup.Items[0]).Control);
                // shown whole: its buttons inside it, it inside the drop-down
                Assert.True(statePopup.Visible && statePopup.ClientRectangle.Contains(statePopup.Controls[0].Bounds) && popup.ClientRectangle.Contains(statePopup.Bounds));
                statePopup.Controls[0].Controls.OfType<Button>().Single(b => b.Text == "Entry...").PerformClick();

                // Entry opens one collection editor, and Add plus OK give the state one empty
                // entry action.
                Assert.Equal("ReadOnlyEntryEventAction Collection Editor", Assert.Single(dialogs).Text);
                // The empty action still shows as its prefix line, "entry / ".
                Assert.Equal("entry / ", state.GetContent());
                // The popup no longer holds the state in EditingPopUp once the editor has closed.
                Assert.NotEqual(Location.State.EditingPopUp, state.GetState());
            }
            finally
            {
                user.Dispose();
                popup?.Dispose(); // the panel keeps its drop-down outside its controls: left to the finalizer, Mono's X11 driver fails on it at unload
                Stop(form);
            }
        }

        [Fact]
        public void NewAfterADiagramLeavesTheRemovedDiagramPanelNothingOfTheOldProjectToPaint()
        {
            MainForm form = Start();
            List<Form> dialogs = new List<Form>();
            // Every save question the project raises is answered with Cancel.
            Timer user = AnswerDialogs(dialogs, "Cancel");
            try
            {
                Call(form, "classDiagramToolStripMenuItem_Click", form, EventArgs.Empty);
                // Cancel in the save question keeps the unsaved project, for New and for closing the window
                Call(form, "newToolStripMenuItem_Click", form, EventArgs.Empty);
                FormClosingEventArgs closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
                Call(form, "MainForm_FormClosing", form, closing);
                // One question came from New and one from closing the window.
                Assert.Equal(2, dialogs.Count);
                // Cancel in the closing question keeps the window open.
                Assert.True(closing.Cancel);
                TreeView tree = (TreeView)Get(form, "mainTreeView");
                Assert.Equal("ClassDiagram0(ClassDiagram)", Assert.Single(tree.Nodes[0].Nodes.Cast<TreeNode>()).Text);

                ((BraroBexApplication)Get(form, "braroBex")).CommitDirtyData();
                Call(form, "newToolStripMenuItem_Click", form, EventArgs.Empty);

                // Mono still paints the diagram panel that New took off the window (the program died on it).
                Control diagramPanel = DiagramPanelOf(form);
                // The panel the diagram is drawn on is a private field named panel1.
                Control panel = (Control)diagramPanel.GetType().GetField("panel1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(diagramPanel);
                panel.Size = new System.Drawing.Size(300, 200);
                using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(300, 200))
                {
                    // Drawing it into a bitmap runs its paint code, which must not throw with the
                    // old project gone.
                    panel.DrawToBitmap(bitmap, new System.Drawing.Rectangle(0, 0, 300, 200));
                }
                // nor the pointer move and key release already on their way to it (the program closed on them)
                Control dummyControl = (Control)diagramPanel.GetType().GetField("dummyControl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(diagramPanel);
                typeof(Control).GetMethod("OnMouseMove", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(panel, new object[] { new MouseEventArgs(MouseButtons.None, 0, 10, 10, 0) });
                // Pointer and key events reach the panel and its dummy control through their
                // protected handlers; the test passes if neither throws.
                typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dummyControl, new object[] { new KeyEventArgs(Keys.ControlKey) });
            }
            finally
            {
                user.Dispose();
                Stop(form);
            }
        }
    }
}
