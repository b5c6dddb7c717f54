/*
 * Keeps a host control collection laid out as a diagram panel at index 0 with a tool strip docked
 * above it at index 1, and swaps the tool strip to match the active diagram editor. The
 * constructor builds one tool strip per editor kind plus a single reused DiagramPanel, and shows
 * the activity strip first. Update picks the strip for an editor, hands both strip and panel that
 * editor, and restores the diagram's zoom and scroll. Scroll and zoom events from the panel are
 * relayed to this class's subscribers, and shortcut keys go to the shown strip. Zoom changes go to
 * the panel, and the combo box text is then rebuilt from the global zoom ratio, so
 * SetZoomRatioComboBox has to run before any zoom update.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using BraroBex.BraroBex;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Tools;
using BraroBex.UI.ToolStrips;

namespace BraroBex.UI
{
    public class PanelManager
    {
        public delegate void AutoScrollPositionChangeHandler(Point point);

        public delegate void ZoomRatioChangeHandler(float ratio);

        /// <summary>
        /// Both the event accessors and the Add/Remove methods write this one delegate, so a
        /// handler added either way gets every notification.
        /// </summary>
        private AutoScrollPositionChangeHandler autoScrollPositionChangeHandler;

        private ZoomRatioChangeHandler zoomRatioChangeHandler;

        /// <summary>
        /// Most methods find the panel and strip by position and cast them, so index 0 must hold
        /// the DiagramPanel and index 1 the IToolStrip.
        /// </summary>
        private Control.ControlCollection controlCollection = null;

        private ToolStripComboBox zoomRatioComboBox = null;

        /// <summary>
        /// Set only by the constructor; after Update swaps strips, the shown strip is
        /// controlCollection[1], not this field.
        /// </summary>
        private UserControl toolStrip = null;

        private UserControl activityDiagramToolStrip = null;

        private UserControl classDiagramToolStrip = null;

        private UserControl communicationDiagramToolStrip = null;

        private UserControl componentDiagramToolStrip = null;

        private UserControl compositeStructureDiagramToolStrip = null;

        private UserControl deploymentDiagramToolStrip = null;

        private UserControl interactionOverviewDiagramToolStrip = null;

        private UserControl objectDiagramToolStrip = null;

        private UserControl packageDiagramToolStrip = null;

        private UserControl sequenceDiagramToolStrip = null;

        private UserControl stateMachineDiagramToolStrip = null;

        private UserControl timingDiagramToolStrip = null;

        private UserControl useCaseDiagramToolStrip = null;

        /// <summary>
        /// One panel serves every editor; Update gives it the new editor instead of creating
        /// another panel.
        /// </summary>
        private DiagramPanel diagramPanel = null;

        public event AutoScrollPositionChangeHandler AutoScrollPositionChange
        {
            // Synchronized locks on this instance during add and remove;
            // AddAutoScrollPositionHandler and its relatives change the same delegate without that
            // lock.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                autoScrollPositionChangeHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                autoScrollPositionChangeHandler -= value;
            }
        }

        public event ZoomRatioChangeHandler ZoomRatioChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                zoomRatioChangeHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                zoomRatioChangeHandler -= value;
            }
        }

        /// <summary>
        /// Each strip starts with a null editor and receives its editor later through SetEditor in
        /// GetToolStripFromEditor.
        /// </summary>
        public PanelManager(Control.ControlCollection controlCollection)
        {
            this.controlCollection = controlCollection;
            activityDiagramToolStrip = new ActivityDiagramToolStrip(null);
            classDiagramToolStrip = new ClassDiagramToolStrip(null);
            communicationDiagramToolStrip = new CommunicationDiagramToolStrip(null);
            componentDiagramToolStrip = new ComponentDiagramToolStrip(null);
            compositeStructureDiagramToolStrip = new CompositeStructureDiagramToolStrip(null);
            deploymentDiagramToolStrip = new DeploymentDiagramToolStrip(null);
            interactionOverviewDiagramToolStrip = new InteractionOverviewDiagramToolStrip(null);
            objectDiagramToolStrip = new ObjectDiagramToolStrip(null);
            packageDiagramToolStrip = new PackageDiagramToolStrip(null);
            sequenceDiagramToolStrip = new SequenceDiagramToolStrip(null);
            stateMachineDiagramToolStrip = new StateMachineDiagramToolStrip(null);
            timingDiagramToolStrip = new TimingDiagramToolStrip(null);
            useCaseDiagramToolStrip = new UseCaseDiagramToolStrip(null);
            diagramPanel = new DiagramPanel((Editor)null, this);
            toolStrip = activityDiagramToolStrip;
            toolStrip.Dock = DockStyle.Top;
            diagramPanel.Dock = DockStyle.Fill;
            // Adding the panel before the strip puts them at indices 0 and 1, the layout every
            // other method relies on.
            controlCollection.Add(diagramPanel);
            controlCollection.Add(toolStrip);
            // These subscriptions are undone by Clear and made again by Update's rebuild branch,
            // so each handler stays registered once.
            diagramPanel.AddShortcutKeyPressedHandler(OnShortcutKeyPressed);
            diagramPanel.AddAutoScrollPositionHandler(OnAutoScrollPositionChange);
            diagramPanel.AddZoomRatioChangeHandler(OnZoomRatioChange);
        }

        public void AddAutoScrollPositionHandler(AutoScrollPositionChangeHandler autoScrollPositionChange)
        {
            autoScrollPositionChangeHandler += autoScrollPositionChange;
        }

        public void RemoveAutoScrollPositionHandler(AutoScrollPositionChangeHandler autoScrollPositionChange)
        {
            autoScrollPositionChangeHandler -= autoScrollPositionChange;
        }

        public void AddZoomRatioChangeHandler(ZoomRatioChangeHandler zoomRatioChange)
        {
            zoomRatioChangeHandler += zoomRatioChange;
        }

        public void RemoveZoomRatioChangeHandler(ZoomRatioChangeHandler zoomRatioChange)
        {
            zoomRatioChangeHandler -= zoomRatioChange;
        }

        public void SetZoomRatioComboBox(ToolStripComboBox zoomRatioComboBox)
        {
            this.zoomRatioComboBox = zoomRatioComboBox;
        }

        /// <summary>
        /// The checks run in order and the first matching editor type wins. A null or unlisted
        /// editor fails every test, reaches the last branch and throws the Unknown exception, so a
        /// strip is never returned without a match.
        /// </summary>
        private UserControl GetToolStripFromEditor(Editor editor)
        {
            UserControl userControl = null;
            if (editor is UseCaseDiagramEditor)
            {
                userControl = useCaseDiagramToolStrip;
            }
            else if (editor is SequenceDiagramEditor)
            {
                userControl = sequenceDiagramToolStrip;
            }
            else if (editor is StateMachineDiagramEditor)
            {
                userControl = stateMachineDiagramToolStrip;
            }
            else if (editor is ClassDiagramEditor)
            {
                userControl = classDiagramToolStrip;
            }
            else if (editor is ActivityDiagramEditor)
            {
                userControl = activityDiagramToolStrip;
            }
            else if (editor is ObjectDiagramEditor)
            {
                userControl = objectDiagramToolStrip;
            }
            else if (editor is DeploymentDiagramEditor)
            {
                userControl = deploymentDiagramToolStrip;
            }
            else if (editor is PackageDiagramEditor)
            {
                userControl = packageDiagramToolStrip;
            }
            else if (editor is CompositeStructureDiagramEditor)
            {
                userControl = compositeStructureDiagramToolStrip;
            }
            else if (editor is ComponentDiagramEditor)
            {
                userControl = componentDiagramToolStrip;
            }
            else if (editor is CommunicationDiagramEditor)
            {
                userControl = communicationDiagramToolStrip;
            }
            else if (editor is InteractionOverviewDiagramEditor)
            {
                userControl = interactionOverviewDiagramToolStrip;
            }
            else
            {
                if (!(editor is TimingDiagramEditor))
                {
                    throw global::BraroBex.BraroBex.Exceptions.GetInstance().GetException(global::BraroBex.BraroBex.Exceptions.Type.Unknown);
                }
                userControl = timingDiagramToolStrip;
            }
            // Every strip class is assumed to implement IToolStrip, and the strip is given the
            // editor before the caller shows it.
            IToolStrip toolStrip = (IToolStrip)userControl;
            toolStrip.SetEditor(editor);
            return userControl;
        }

        /// <summary>
        /// With exactly two controls the layout is intact, so only the strip at index 1 is
        /// replaced, and only if it differs. The panel and its subscriptions stay in place. Any
        /// other count, such as 0 after Clear, rebuilds the layout and subscribes again.
        /// </summary>
        public void Update(Editor editor)
        {
            UserControl fromEditor = GetToolStripFromEditor(editor);
            if (controlCollection.Count == 2)
            {
                if (controlCollection[1] != fromEditor)
                {
                    fromEditor.Dock = DockStyle.Top;
                    // Removing index 1 and then appending puts the new strip back at index 1,
                    // behind the panel.
                    controlCollection.RemoveAt(1);
                    controlCollection.Add(fromEditor);
                }
                diagramPanel.SetEditor(editor);
            }
            else
            {
                controlCollection.Clear();
                diagramPanel.SetEditor(editor);
                diagramPanel.Dock = DockStyle.Fill;
                fromEditor.Dock = DockStyle.Top;
                controlCollection.Add(diagramPanel);
                controlCollection.Add(fromEditor);
                diagramPanel.AddShortcutKeyPressedHandler(OnShortcutKeyPressed);
                diagramPanel.AddAutoScrollPositionHandler(OnAutoScrollPositionChange);
                diagramPanel.AddZoomRatioChangeHandler(OnZoomRatioChange);
            }
            // The global zoom ratio is set from the diagram first, because UpdateZoomRatioComboBox
            // at the end reads it from there. The scroll position is restored after the panel
            // repaints.
            BraroBexProperties.GetInstance().SetZoomRatio(editor.GetDiagram().GetZoomRatio());
            diagramPanel.Refresh();
            diagramPanel.SetAutoScrollPosition(editor.GetDiagram().GetAutoScrollPosition());
            UpdateZoomRatioComboBox();
        }

        /// <summary>
        /// With no subscribers the delegate is null and nothing is called.
        /// </summary>
        private void NotifyZoomRatioChange(float ratio)
        {
            if (zoomRatioChangeHandler != null)
            {
                zoomRatioChangeHandler(ratio);
            }
        }

        private void OnZoomRatioChange(float ratio)
        {
            NotifyZoomRatioChange(ratio);
        }

        /// <summary>
        /// Relays the panel's scroll position to this class's subscribers, with the same null check
        /// as the zoom relay.
        /// </summary>
        private void OnAutoScrollPositionChange(Point point)
        {
            if (autoScrollPositionChangeHandler != null)
            {
                autoScrollPositionChangeHandler(point);
            }
        }

        /// <summary>
        /// Leaves the collection empty. ScrollPanel, ChangeZoomArea, TriggerZoomOut and SetEnabled
        /// read index 0 without checking the count, so they expect Update to have rebuilt the
        /// layout first.
        /// </summary>
        public void Clear()
        {
            controlCollection.Clear();
            diagramPanel.SetEditor(null);
            diagramPanel.RemoveShortcutKeyPressedHandler(OnShortcutKeyPressed);
            diagramPanel.RemoveAutoScrollPositionHandler(OnAutoScrollPositionChange);
            diagramPanel.RemoveZoomRatioChangeHandler(OnZoomRatioChange);
        }

        private void DestroyPanel(DiagramPanel diagramPanel)
        {
            diagramPanel.Destroy();
        }

        /// <summary>
        /// Keys are dropped unless a strip is present at index 1.
        /// </summary>
        private void SendKeyToolStrip(KeyEventArgs e)
        {
            if (controlCollection.Count > 1)
            {
                IToolStrip toolStrip = (IToolStrip)controlCollection[1];
                toolStrip.OnReceiveShortkey(e);
            }
        }

        /// <summary>
        /// Select gives the Normal menu, ZoomIn and ZoomOut give the Zoom menu, and every other
        /// tool gives None. With an empty collection it throws rather than returning quietly.
        /// </summary>
        private void ChangeContextMenu(Tool.Type toolType)
        {
            if (controlCollection.Count > 0 && controlCollection[0] != null)
            {
                DiagramPanel diagramPanel = (DiagramPanel)controlCollection[0];
                switch (toolType)
                {
                    case Tool.Type.Select:
                        diagramPanel.SetContextMenu(DiagramPanel.ContextMenu.Normal);
                        break;
                    case Tool.Type.ZoomIn:
                    case Tool.Type.ZoomOut:
                        diagramPanel.SetContextMenu(DiagramPanel.ContextMenu.Zoom);
                        break;
                    default:
                        diagramPanel.SetContextMenu(DiagramPanel.ContextMenu.None);
                        break;
                }
                return;
            }
            throw new Exception("ChangeContextMenu has null object");
        }

        /// <summary>
        /// The strip is skipped when absent, but ChangeContextMenu still runs and throws after
        /// Clear has emptied the collection.
        /// </summary>
        public void ChangeTool(Tool.Type toolType)
        {
            if (controlCollection.Count > 1)
            {
                IToolStrip toolStrip = (IToolStrip)controlCollection[1];
                toolStrip.ChangeTool(toolType);
            }
            ChangeContextMenu(toolType);
        }

        /// <summary>
        /// Invalidate only queues a repaint of the panel at index 0; nothing is drawn here.
        /// </summary>
        public void UpdatePaint()
        {
            if (controlCollection != null && controlCollection.Count > 0)
            {
                controlCollection[0].Invalidate();
            }
        }

        private void OnShortcutKeyPressed(KeyEventArgs e)
        {
            SendKeyToolStrip(e);
        }

        /// <summary>
        /// Hands the drag start and current points to the panel, which does the scrolling.
        /// </summary>
        public void ScrollPanel(Point beginPoint, Point dragPoint)
        {
            DiagramPanel obj = (DiagramPanel)controlCollection[0];
            obj.ScrollPanel(beginPoint, dragPoint);
        }

        /// <summary>
        /// The panel applies the zoom area, and the combo box then shows the resulting global
        /// ratio.
        /// </summary>
        public void ChangeZoomArea(Rectangle rectangle)
        {
            DiagramPanel obj = (DiagramPanel)controlCollection[0];
            obj.ChangeZoomArea(rectangle);
            UpdateZoomRatioComboBox();
        }

        /// <summary>
        /// The ratio is scaled to a percentage and truncated by the int cast, so a ratio of 0.5
        /// shows as "50%".
        /// </summary>
        public void UpdateZoomRatioComboBox()
        {
            float zoomRatio = BraroBexProperties.GetInstance().GetZoomRatio();
            zoomRatioComboBox.Text = (int)(zoomRatio * 100f) + "%";
        }

        /// <summary>
        /// Zooms out in the panel using the given rectangle, then refreshes the combo box text.
        /// </summary>
        public void TriggerZoomOut(Rectangle rectangle)
        {
            DiagramPanel obj = (DiagramPanel)controlCollection[0];
            obj.ZoomOut(rectangle);
            UpdateZoomRatioComboBox();
        }

        /// <summary>
        /// Unlike ChangeZoomRatio, this leaves the combo box text untouched.
        /// </summary>
        public void ChangeZoomRatioInPanel(float ratio)
        {
            if (controlCollection != null && controlCollection.Count > 0)
            {
                DiagramPanel diagramPanel = (DiagramPanel)controlCollection[0];
                diagramPanel.ChangeZoomRatio(ratio);
            }
        }

        /// <summary>
        /// Passes the point to the panel along with the ratio, then refreshes the combo text; with
        /// no panel nothing happens.
        /// </summary>
        public void ChangeZoomRatio(float ratio, Point point)
        {
            if (controlCollection != null && controlCollection.Count > 0)
            {
                DiagramPanel diagramPanel = (DiagramPanel)controlCollection[0];
                diagramPanel.ChangeZoomRatio(ratio, point);
                UpdateZoomRatioComboBox();
            }
        }

        public void ChangeZoomRatio(float ratio)
        {
            if (controlCollection != null && controlCollection.Count > 0)
            {
                DiagramPanel diagramPanel = (DiagramPanel)controlCollection[0];
                diagramPanel.ChangeZoomRatio(ratio);
                UpdateZoomRatioComboBox();
            }
        }

        /// <summary>
        /// Forwards straight to the panel at index 0 with no count check.
        /// </summary>
        public void SetEnabled(bool isEnabled)
        {
            DiagramPanel obj = (DiagramPanel)controlCollection[0];
            obj.SetEnabled(isEnabled);
        }
    }
}
