/*
 * Connects the application's managers. The constructor subscribes to events from the form, model,
 * panel, popup, tree view, command and file managers, and each handler passes the change on to the
 * other views. At most one editor exists at a time; it is kept in the editor field and rebuilt by
 * ValidateEditor whenever the current diagram differs from the one it edits. Most handlers then
 * refresh the panel, the property form and the tree, and call MakeDirtyData to mark the data as
 * changed. Editor events are attached in ConstructEditor and detached in RemoveEditor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BraroBex.UI;
using BraroBex.BraroBex.ModelElements;
using BraroBex.BraroBex.Diagrams;
using BraroBex.UI.Popups;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.Component;
using BraroBex.Properties;
using BraroBex.BraroBex.Commands;
using BraroBex.UI.TreeView;
using BraroBex.UI.Forms;
using BraroBex.BraroBex.Tools;
using System.Drawing;
using BraroBex.BraroBex.Diagrams.TextSetters;

namespace BraroBex.BraroBex
{
    class EventManager
    {
        /// <summary>
        /// The application holds the shared state read and set here: the current object, diagram
        /// and package, and the root package.
        /// </summary>
        private BraroBexApplication braroBex;
        /// <summary>
        /// The editor for the current diagram, or null when no diagram is current; panel and form
        /// updates branch on this.
        /// </summary>
        private Editor editor;
        private FormManager formManager;
        private ModelManager modelManager;
        private PanelManager panelManager;
        private TreeViewManager treeViewManager;
        private PopupManager popupManager;

        /// <summary>
        /// Subscribes to manager and singleton events here. Editor events are wired separately
        /// because the editor changes with the current diagram.
        /// </summary>
        public EventManager(BraroBexApplication braroBex, ModelManager modelManager, FormManager formManager, PanelManager panelManager, 
            TreeViewManager treeViewManager, PopupManager popupManager)
        {
            this.braroBex = braroBex;

            this.formManager = formManager;
            this.formManager.AddFormContentChangeHandler(OnFormContentChange);

            this.modelManager = modelManager;
            this.modelManager.AddPackageChangeHandler(OnPackageChange);
            this.modelManager.AddDiagramRenameHandler(OnDiagramRename);
            this.modelManager.AddModelElementRemoveHandler(OnModelElementRemove);
            this.modelManager.AddModelElementRenameHandler(OnModelElementRename);
            
            this.panelManager = panelManager;
            this.panelManager.AddAutoScrollPositionHandler(OnAutoScrollPositionChange);
            this.panelManager.AddZoomRatioChangeHandler(OnZoomRatioChange);
           
            this.popupManager = popupManager;
            this.popupManager.AddPopupHideHandler(OnPopupHide);
            
            this.treeViewManager = treeViewManager;
            this.treeViewManager.AddSelectedTreeNodeChangeHandler(OnSelectedTreeNodeChange);
            this.treeViewManager.AddSelectedTreeNodeRenameHandler(OnSelectedTreeNodeRename);

            CommandManager.GetIntance().AddUndoCommandHandler(OnCommandUndo);
            CommandManager.GetIntance().AddRedoCommandHandler(OnCommandRedo);

            FileManager.GetIntance().AddFileChangeHandler(OnFileChange);
        }

        private void RemoveEditor(Editor editor)
        {
            // Only the instance currently held is detached, and the handler list mirrors
            // ConstructEditor. A handler left attached would let an old editor keep calling into
            // this class.
            if (this.editor == editor)
            {
                editor.RemoveDiagramPositionChangeHandler(OnDiagramPositionChange);
                editor.RemoveDiagramSelectionChangeHandler(OnDiagramSelectionChange);
                editor.RemoveLocationTextChangeHandler(OnLocationTextChange);
                editor.RemoveModelElementAddHandler(OnModelElementAdd);
                editor.RemoveWindowMoveHandler(OnWindowMove);
                editor.RemoveZoomAreaChangeHandler(OnZoomAreaChange);
                editor.RemoveZoomOutTriggerHandler(OnZoomOutTrigger);
                editor.RemoveToolChangeHandler(OnToolChange);
                editor.RemoveLocationPopupShowHandler(OnLocationPopupShow);
                this.editor = null;
            }
            else
            {
                // For any other editor nothing is detached and the held editor stays in place; the
                // mismatch goes to Exceptions as EditorTypeMismatch.
                Exceptions.GetInstance().GetException(Exceptions.Type.EditorTypeMismatch);
            }
        }

        private void OnAutoScrollPositionChange(Point point)
        {
            // Dereferences editor directly, so this handler needs an editor to exist whenever the
            // panel scrolls; a null diagram is skipped.
            if (editor.GetDiagram() != null)
            {
                editor.GetDiagram().SetAutoScrollPosition(point);
            }
        }

        private void OnZoomRatioChange(float ratio)
        {
            if (editor.GetDiagram() != null)
            {
                editor.GetDiagram().SetZoomRatio(ratio);
            }
        }
        
        private void SelectCurrentObjectInTreeView()
        {
            Diagram currentDiagram;
            ModelElement currentModelElement;
            ObjectType currentObjectType;
            braroBex.GetCurrentObject(out currentObjectType, out currentDiagram, out currentModelElement);
            // Anything other than a diagram is treated as a model element for tree selection.
            if (currentObjectType == ObjectType.Diagram)
            {
                treeViewManager.SelectDiagram(currentDiagram);
            }
            else
            {
                treeViewManager.SelectModelElement(currentModelElement);
            }
        }

        private void OnFormContentChange()
        {
            if (editor != null)
            {
                // Form edits can change text and therefore the size of locations, so locations are
                // recalculated before the repaint.
                editor.RecalculateAllLocations();
            }
            panelManager.UpdatePaint();
            treeViewManager.Refresh(braroBex.GetRootPackage());
            // After the tree is rebuilt, the current object is selected again so the highlighted
            // node matches it.
            SelectCurrentObjectInTreeView();
            braroBex.MakeDirtyData();
        }

        private void OnPackageChange(Package package)
        {
            UpdateTree();
            Refresh();
            // Focus returns to the tree after a package change.
            treeViewManager.Focus();
            braroBex.MakeDirtyData();
        }

        private void OnLocationTextChange(Location location)
        {
            formManager.UpdateFormFields(location);
            treeViewManager.Refresh(braroBex.GetRootPackage());
            SelectCurrentObjectInTreeView();
            braroBex.MakeDirtyData();
        }

        private void OnDiagramPositionChange(Diagram diagram)
        {
            panelManager.UpdatePaint();
            braroBex.MakeDirtyData();
        }

        private void OnDiagramSelectionChange(Diagram diagram)
        {
            UpdateFormForEditor();
            panelManager.UpdatePaint();
        }

        private void OnWindowMove(Point beginPoint, Point dragPoint)
        {
            panelManager.ScrollPanel(beginPoint, dragPoint);
        }

        private void OnLocationPopupShow(Location location)
        {
            popupManager.ShowPopup(location);
            // The panel stays disabled while the popup is open; OnPopupHide hands control back to
            // the editor through FinishPopup.
            panelManager.SetEnabled(false);
        }

        /// <summary>
        /// Replaces the editor field without detaching the old editor, so RemoveEditor must run
        /// first when one exists, as ValidateEditor does.
        /// </summary>
        private void ConstructEditor(Diagram diagram)
        {
            editor = EditorFactory.GetFactory().Create(diagram,braroBex);
            editor.AddDiagramPositionChangeHandler(OnDiagramPositionChange);
            editor.AddDiagramSelectionChangeHandler(OnDiagramSelectionChange);
            editor.AddLocationTextChangeHandler(OnLocationTextChange);
            editor.AddModelElementAddHandler(OnModelElementAdd);
            editor.AddWindowMoveHandler(OnWindowMove);
            editor.AddZoomAreaChangeHandler(OnZoomAreaChange);
            editor.AddZoomOutTriggerHandler(OnZoomOutTrigger);
            editor.AddToolChangeHandler(OnToolChange);
            editor.AddLocationPopupShowHandler(OnLocationPopupShow);
        }

        /// <summary>
        /// Handles three cases. With no editor and a current diagram, it builds one. If the
        /// editor's diagram differs by reference from the current one, the editor is detached and
        /// replaced when a diagram is current. An editor already on the current diagram is kept.
        /// With no current diagram the field ends up null.
        /// </summary>
        private void ValidateEditor()
        {
            if (editor == null)
            {
                Diagram currentDiagram = braroBex.GetCurrentDiagram();
                if (currentDiagram != null)
                {
                    ConstructEditor(currentDiagram);
                }
            }
            else if (editor.GetDiagram() != braroBex.GetCurrentDiagram())
            {
                RemoveEditor(editor);
                Diagram currentDiagram = braroBex.GetCurrentDiagram();
                if (currentDiagram != null)
                {
                    ConstructEditor(currentDiagram);
                }
            }
        }

        private void OnCommandUndo()
        {
            // The editor is first brought in line with the restored current diagram, so the panel
            // and form updates below use the right editor.
            ValidateEditor();
            if (editor != null)
            {
                editor.ValidateDiagram();
                // Undo can change the diagram's contents, so both the diagram and the tool state
                // are checked again.
                editor.ValidateToolState();
            }
            UpdatePanel();
            UpdateFormForEditor();
            UpdateTree();
            braroBex.MakeDirtyData();
        }

        private void OnCommandRedo()
        {
            // Follows the same steps as undo.
            ValidateEditor();
            if (editor != null)
            {
                editor.ValidateDiagram();
                editor.ValidateToolState();
            }
            UpdatePanel();
            UpdateFormForEditor();
            UpdateTree();
            braroBex.MakeDirtyData();
        }

        private void OnFileChange()
        {
            // A new file brings a new root package, so the tree is rebound to it before the
            // general refresh.
            treeViewManager.SetRootPackage(braroBex.GetRootPackage());
            Refresh();
            braroBex.MakeDirtyData();
        }

        /// <summary>
        /// Runs the same steps as the undo path, except that it skips the tool-state check and does
        /// not mark the data dirty.
        /// </summary>
        public void Refresh()
        {
            ValidateEditor();
            if (editor != null)
            {
                editor.ValidateDiagram();
            }
            UpdatePanel();
            UpdateFormForEditor();
            UpdateTree();
        }

        private void UpdateTree()
        {
            treeViewManager.Refresh(braroBex.GetRootPackage());
            SelectCurrentObjectInTreeView();
        }

        /// <summary>
        /// With no editor, the panel is cleared rather than left showing the old diagram.
        /// </summary>
        private void UpdatePanel()
        {
            if (editor != null)
            {
                panelManager.Update(editor);
            }
            else
            {
                panelManager.Clear();
            }
        }

        private void UpdateFormForTreeView(ModelElement modelElement)
        {
            formManager.ShowForm(modelElement);
        }

        private void UpdateFormForTreeView(Diagram diagram)
        {
            formManager.ShowForm(diagram);
        }

        /// <summary>
        /// Chooses the form by priority: the location being edited, then the link being edited,
        /// then a lone selected location or a lone selected link, else the diagram. For example,
        /// one location and one link selected together fall through to the diagram form.
        /// </summary>
        private void UpdateFormForEditor()
        {
            if (editor != null)
            {
                Diagram diagram = editor.GetDiagram();
                Location editingLocation = diagram.GetEditingLocation();
                if (editingLocation != null)
                {
                    formManager.ShowForm(editingLocation);
                }
                else
                {
                    Link editingLink = diagram.GetEditingLink();
                    if(editingLink != null)
                    {
                        formManager.ShowForm(editingLink);
                    }
                    else
                    {
                        List<Location> selectedLocations = diagram.GetSelectedLocations();
                        List<Link> selectedLinks = diagram.GetSelectedLinks();
                        if (selectedLocations.Count == 1 && selectedLinks.Count == 0)
                        {
                            formManager.ShowForm(selectedLocations[0]);
                        }
                        else if (selectedLinks.Count == 1 && selectedLocations.Count == 0)
                        {
                            formManager.ShowForm(selectedLinks[0]);
                        }
                        else
                        {
                            formManager.ShowForm(diagram);
                        }
                    }
                }
            }
            else
            {
                formManager.Clear();
            }
        }

        private void OnSelectedTreeNodeChange(TreeNode treeNode)
        {
            // Tags that are neither a diagram nor a model element are ignored.
            if (treeNode.Tag is Diagram)
            {
                Diagram diagram = (Diagram)treeNode.Tag;
                braroBex.SetCurrentObject(diagram);
                braroBex.SetCurrentDiagram(diagram);
                // The current diagram is set first so that ValidateEditor can swap in an editor
                // for it before the panel updates.
                ValidateEditor();
                UpdatePanel();
                UpdateFormForTreeView((Diagram)(treeNode.Tag));
                braroBex.MakeDirtyData();
            }
            else if (treeNode.Tag is ModelElement)
            {
                if (treeNode.Tag is Package)
                {
                    Package package = (Package)treeNode.Tag;
                    // Selecting a package also makes it the current package; it then becomes the
                    // current object like any other element.
                    braroBex.SetCurrentPackage(package);
                }
                braroBex.SetCurrentObject((ModelElement)treeNode.Tag);
                UpdateFormForTreeView((ModelElement)treeNode.Tag);
                braroBex.MakeDirtyData();
            }
        }

        private void OnSelectedTreeNodeRename(TreeNode treeNode)
        {
            UpdatePanel();

            // Diagram and location nodes only refresh their form fields; any other node rebuilds
            // the form from the editor's selection.
            if (treeNode.Tag is Diagram)
            {
                formManager.UpdateFormFields((Diagram)treeNode.Tag);
            }
            else if (treeNode.Tag is Location)
            {
                formManager.UpdateFormFields((Location)treeNode.Tag);
            }
            else
            {
                UpdateFormForEditor();
            }
            braroBex.MakeDirtyData();
        }

        private void OnModelElementAdd(ModelElement modelElement)
        {
            UpdateTree();
            braroBex.MakeDirtyData();
        }

        private void OnZoomAreaChange(Rectangle rectangle)
        {
            panelManager.ChangeZoomArea(rectangle);
        }

        private void OnZoomOutTrigger(Rectangle rectangle)
        {
            panelManager.TriggerZoomOut(rectangle);
        }

        private void OnToolChange(Tool.Type toolType)
        {
            panelManager.ChangeTool(toolType);
        }

        public Editor GetEditor()
        {
            return editor;
        }

        private void RecalculateDiagramFrame(Diagram diagram)
        {
            // The frame's setter recomputes where the renamed diagram's text sits, then the
            // positions of the texts that depend on it.
            TextSetter diagramToFrameEnvelopingSetter = TextSetterFactory.GetFactory().Factory(diagram.GetFrame());
            diagramToFrameEnvelopingSetter.AdjustTextPosition();
            diagramToFrameEnvelopingSetter.AdjustAllDependentTextSetterTextPosition();
        }

        private void OnDiagramRename(Diagram diagram)
        {
            RecalculateDiagramFrame(diagram);
            formManager.UpdateFormFields(diagram);
            UpdateTree();
            UpdatePanel();
            braroBex.MakeDirtyData();
        }

        private void RecalculateModelElementInAllDiagrams(ModelElement targetModelElement)
        {
            // Every location in every diagram whose model element matches by reference has its
            // text and dependent texts repositioned, since names and attributes change text
            // extents.
            List<Diagram> diagrams = DiagramDatabase.GetInstance().GetAllDiagrams();
            List<Location> locations;
            ModelElement modelElement;
            TextSetter modelElementTextSetter;
            foreach (Diagram diagram in diagrams)
            {
                locations = diagram.GetLocations();
                foreach (Location location in locations)
                {
                    modelElement = location.GetModelElement();
                    if (modelElement == targetModelElement)
                    {
                        modelElementTextSetter = TextSetterFactory.GetFactory().Factory(location);
                        modelElementTextSetter.AdjustTextPosition();
                        modelElementTextSetter.AdjustAllDependentTextSetterTextPosition();
                    }
                }
            }
        }

        private bool IsInvalidLocation(Location location)
        {
            if (location == null) { return true; }
            if (location.GetModelElement() == null)
            {
                // Only actor and class locations require a model element; other kinds, such as
                // notes, stay valid without one.
                if (location is LocationActor || location is LocationClass)
                {
                    return true;
                }
            }
            return false;
        }

        private void RemoveAttributeInModelElementDatabase(ModelElement modelElement)
        {
            // Removes, from every model element, each attribute of custom type whose referenced
            // element is null, then repositions that element's text in all diagrams.
            List<ModelElement> modelElements = ModelElementDatabase.GetInstance().GetModelElements();
            List<ClassAttribute> classAttributes;
            foreach (ModelElement oneModelElement in modelElements)
            {
                classAttributes = oneModelElement.GetClassAttributes();
                // Walking backwards keeps RemoveAt from shifting items not yet visited; the
                // removal acts on the list that GetClassAttributes returns.
                for (int i = classAttributes.Count - 1; i >= 0; i--)
                {
                    if (classAttributes[i].GetAttributeType().GetAttributeType() == AttributeType.Type.CUSTOM && classAttributes[i].GetAttributeType().GetModelElement() == null)
                    {
                        classAttributes.RemoveAt(i);
                        RecalculateModelElementInAllDiagrams(oneModelElement);
                    }
                }
            }
        }

        /// <summary>
        /// Sweeps every diagram for dangling entries instead of matching targetModelElement: first
        /// stale custom attributes, then locations rejected by IsInvalidLocation, then links whose
        /// start or end location is rejected.
        /// </summary>
        private void RemoveModelElementInAllDiagrams(ModelElement targetModelElement)
        {
            RemoveAttributeInModelElementDatabase(targetModelElement);
            List<Diagram> diagrams = DiagramDatabase.GetInstance().GetAllDiagrams();
            List<Location> locations;
            List<Link> links;
            Location startLocation, endLocation;
            foreach (Diagram diagram in diagrams)
            {
                locations = diagram.GetLocations();
                for (int i = locations.Count - 1; i >= 0; i--)
                {
                    if (IsInvalidLocation(locations[i]))
                    {
                        locations.RemoveAt(i);
                    }
                }
                links = diagram.GetLinks();
                for (int i = links.Count - 1; i >= 0; i--)
                {
                    startLocation = links[i].GetStartLocation();
                    // Links are checked separately from locations, so a link whose endpoint lacks
                    // a model element is removed even though the location object itself still
                    // exists.
                    if (IsInvalidLocation(startLocation))
                    {
                        links.RemoveAt(i);
                        // continue prevents the end check from removing at the same index a second
                        // time.
                        continue;
                    }
                    endLocation = links[i].GetEndLocation();
                    if (IsInvalidLocation(endLocation))
                    {
                        links.RemoveAt(i);
                    }
                }
            }
        }

        private void OnModelElementRename(ModelElement modelElement)
        {
            formManager.UpdateFormFields(modelElement);
            UpdateTree();
            UpdatePanel();
            // A new name changes text size, so every location showing the element is repositioned.
            RecalculateModelElementInAllDiagrams(modelElement);
            braroBex.MakeDirtyData();
        }

        private void OnModelElementRemove(ModelElement modelElement)
        {
            // Only the diagrams are swept here; no tree, panel or form refresh follows, and the
            // data is not marked dirty.
            RemoveModelElementInAllDiagrams(modelElement);
        }

        private void OnPopupHide()
        {
            // Hands the end of the popup back to the editor, which must be non-null here.
            editor.FinishPopup();
        }
    }
}
