/*
 * Sits between a diagram view and one Diagram. It keeps the active Tool, hands mouse, text and
 * shift-key input to it, and raises events that UI listeners subscribe to for tool, selection,
 * position, text-edit, popup, element, window-move and zoom changes. Which tools may be set is
 * decided by validToolTypes; the base constructor fills it with the two free-style tools and
 * subclasses extend it. Copy, cut and paste work on locations and links gathered from the current
 * selection and go through the diagram's clipboard. Undoable edits are bracketed by TakeSnapShot
 * and AddSnapShotCommand, which serialize the diagram and three singleton databases before and
 * after the change and push both images to the command manager.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;

using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.ModelElements;
using BraroBex.BraroBex.Tools;
using BraroBex.BraroBex.Commands;
using BraroBex.BraroBex.Stereotypes;
using BraroBex.BraroBex.Relationships;
using BraroBex.BraroBex.Diagrams.TextSetters;
using System.ComponentModel.Design;

namespace BraroBex.BraroBex.Editors {
    public class Editor {
	#region Delegation
        /// <summary>
        /// Each event's add and remove accessors and the matching Add...Handler and
        /// Remove...Handler methods below all change the same private delegate field, so either way
        /// of subscribing reaches the same listeners.
        /// </summary>
        public delegate void ToolChangeHandler(Tool.Type toolType);
        private ToolChangeHandler toolChangeHandler;
        public event ToolChangeHandler ToolChange {
            add { this.toolChangeHandler += value; }
            remove { this.toolChangeHandler -= value; }
        }

        public delegate void DiagramPositionChangeHandler(Diagram diagram);
        private DiagramPositionChangeHandler diagramPositionChangeHandler;
        public event DiagramPositionChangeHandler DiagramPositionChange {
            add { this.diagramPositionChangeHandler += value; }
            remove { this.diagramPositionChangeHandler -= value; }
        }

        public delegate void DiagramSelectionChangeHandler(Diagram diagram);
        private DiagramSelectionChangeHandler diagramSelectionChangeHandler;
        public event DiagramSelectionChangeHandler DiagramSelectionChange {
            add { this.diagramSelectionChangeHandler += value; }
            remove { this.diagramSelectionChangeHandler -= value; }
        }

        public delegate void LocationTextChangeHandler(Location location);
        private LocationTextChangeHandler locationTextChangeHandler;
        public event LocationTextChangeHandler LocationTextChange {
            add { this.locationTextChangeHandler += value; }
            remove { this.locationTextChangeHandler -= value; }
        }

        public delegate void LocationPopupShowHandler(Location location);
        private LocationPopupShowHandler locationPopupShowHandler;
        public event LocationPopupShowHandler LocationPopupShow {
            add { this.locationPopupShowHandler += value; }
            remove { this.locationPopupShowHandler -= value; }
        }

        public delegate void ModelElementAddHandler(ModelElement modelElement);
        private ModelElementAddHandler modelElementAddHandler;
        public event ModelElementAddHandler ModelElementAdd {
            add { this.modelElementAddHandler += value; }
            remove { this.modelElementAddHandler -= value; }
        }

        public delegate void WindowMoveHandler(Point beginPoint, Point dragPoint);
        private WindowMoveHandler windowMoveHandler;
        public event WindowMoveHandler WindowMove {
            add { this.windowMoveHandler += value; }
            remove { this.windowMoveHandler -= value; }
        }
        
        public delegate void ZoomAreaChangeHandler(Rectangle rectangle);
        private ZoomAreaChangeHandler zoomAreaChangeHandler;
        public event ZoomAreaChangeHandler ZoomAreaChange {
            add { this.zoomAreaChangeHandler += value; }
            remove { this.zoomAreaChangeHandler -= value; }
        }
        
        public delegate void ZoomOutTriggerHandler(Rectangle rectangle);
        private ZoomOutTriggerHandler zoomOutTriggerHandler;
        public event ZoomOutTriggerHandler ZoomOutTrigger {
            add { this.zoomOutTriggerHandler += value; }
            remove { this.zoomOutTriggerHandler -= value; }
        }
        #endregion

        #region Constructor & Destructor
        /// <summary>
        /// The package is read from the application once here and kept. AddModelElement creates
        /// elements in this stored package, while GetCurrentPackage asks the application again on
        /// each call.
        /// </summary>
        public Editor(Diagram diagram, BraroBexApplication application) {
	    this.application = application;
	    this.diagramPackage = application.GetCurrentPackage();
	    this.diagram = diagram;

	    // Only the free-style text and line tools are allowed in the base editor; subclass
	    // constructors add their own types after this runs.
	    validToolTypes= new List<Tool.Type>();
	    validToolTypes.Add(Tool.Type.FreeStyleText);
	    validToolTypes.Add(Tool.Type.FreeStyleLine);
        }
        #endregion

        #region Member Variables Declaration
        protected BraroBexApplication application;
        protected Package diagramPackage;
        protected Diagram diagram;
        protected List<Tool.Type> validToolTypes;
        protected Tool tool;

        private List<Rectangle> originalRectangles;
	private List<List<LinkPoint>> originalLinkLinkPoints;
	private List<int> originalLinkYY;

        /// <summary>
        /// Serialized pre-edit image written by TakeSnapShot and handed to the history command by
        /// AddSnapShotCommand; each new snapshot replaces the previous stream.
        /// </summary>
        private Stream originalImage;
        #endregion
        #region Command / Model-Action
        public virtual bool ValidateDiagram() {
	    return diagram.ValidateDiagram();
        }

        /// <summary>
        /// The frame is grown to fit the content, and listeners are told, only when at least one
        /// position listener is attached; with none attached the call does nothing at all.
        /// </summary>
        public virtual void ChangeDiagramPosition() {
	    if(this.diagramPositionChangeHandler != null) {
	        ResizeFrameIfNeed();
	        this.diagramPositionChangeHandler(this.diagram);
	    }
        }

        #endregion
	#region MVC
	/// <summary>
	/// Undo and redo act on the shared command manager's history, which AddSnapShotCommand fills,
	/// passing the application along.
	/// </summary>
	public void Undo() {
	    CommandManager.GetIntance().Undo(this.application);
	}

	public void Redo() {
	    CommandManager.GetIntance().Redo(this.application);
	}
	#region Tool
	public void AddToolChangeHandler(ToolChangeHandler toolChangeHandler) {
	    this.toolChangeHandler += toolChangeHandler;
	}

	public void RemoveToolChangeHandler(ToolChangeHandler toolChangeHandler) {
	    this.toolChangeHandler -= toolChangeHandler;
	}

	/// <summary>
	/// Raised by SetTool after every successful change, including when the same tool type is chosen
	/// again.
	/// </summary>
	private void ChangeTool(Tool.Type toolType) {
	    if(this.toolChangeHandler != null) {
	        this.toolChangeHandler(toolType);
	    }
	}

	private bool IsValidToolType(Tool.Type toolType) {
	    if(this.validToolTypes.Contains(toolType)) {
                return true;
	    } else {
                return false;
	    }
	}

        private void OnToolStateChange(Tools.ToolSelectStates.State state) {

        }

	/// <summary>
	/// An unsupported type throws before anything changes, so the current tool stays. Otherwise a
	/// previous select tool is first detached from OnToolStateChange so the old instance no longer
	/// calls back. A fresh tool is then built by the factory for this editor, a new instance even
	/// for the same type, and a select tool is attached before listeners hear of the change.
	/// </summary>
	public void SetTool(Tool.Type toolType) {
	    if(IsValidToolType(toolType)) {
	        if( this.tool != null && this.tool.GetToolType() == Tool.Type.Select ) {
		    ToolSelect ts = (ToolSelect ) this.tool;
		    ts.RemoveToolStateChangeHandler(OnToolStateChange);
	        }
	        this.tool = ToolFactory.GetFactory().Factory(toolType, this);
	        if( this.tool.GetToolType() == Tool.Type.Select ) {
	            ToolSelect ts = (ToolSelect) this.tool;
	            ts.AddToolStateChangeHandler(OnToolStateChange);
	        }
	    } else {
	        throw Exceptions.GetInstance().GetException(Exceptions.Type.UnsupportToolTypeHasBeenChosen);
	    }
	    ChangeTool(this.tool.GetToolType());
	}
	#endregion

	#region DiagramPositionChange
	public void AddDiagramPositionChangeHandler(DiagramPositionChangeHandler diagramChangeHandler) {
	    this.diagramPositionChangeHandler += diagramChangeHandler;
	}

	public void RemoveDiagramPositionChangeHandler(DiagramPositionChangeHandler diagramChangeHandler) {
	    this.diagramPositionChangeHandler -=diagramChangeHandler;
	}
	#endregion

	#region DiagramSelectionChange
	public void AddDiagramSelectionChangeHandler(DiagramSelectionChangeHandler diagramSelectionChangeHandler) {
	    this.diagramSelectionChangeHandler += diagramSelectionChangeHandler;
	}

	public void RemoveDiagramSelectionChangeHandler(DiagramSelectionChangeHandler diagramSelectionChangeHandler) {
	    this.diagramSelectionChangeHandler -= diagramSelectionChangeHandler;
	}

	public void ChangeDiagramSelection() {
	    if(this.diagramSelectionChangeHandler != null) {
	        this.diagramSelectionChangeHandler(GetDiagram());
	    }
	}
	#endregion

	#region LocationTextChange
	public void AddLocationTextChangeHandler(LocationTextChangeHandler locationTextChangeHandler) {
	    this.locationTextChangeHandler += locationTextChangeHandler;
	}

	public void RemoveLocationTextChangeHandler(LocationTextChangeHandler locationTextChangeHandler) {
	    this.locationTextChangeHandler -= locationTextChangeHandler;
	}

	public void ChangeLocationText( Location location ) {
	    if(this.locationTextChangeHandler != null) {
	       this.locationTextChangeHandler(location);
	    }
	 }
	#endregion

	#region LocationPopupShow
	public void AddLocationPopupShowHandler(LocationPopupShowHandler locationPopupShowHandler) {
	    this.locationPopupShowHandler += locationPopupShowHandler;
	}

	public void RemoveLocationPopupShowHandler(LocationPopupShowHandler locationPopupShowHandler) {
	    this.locationPopupShowHandler -= locationPopupShowHandler;
	}

	public void ShowLocationPopup(Location location) {
	    if(this.locationPopupShowHandler != null) {
	        this.locationPopupShowHandler(location);
	    }
	 }
	#endregion

	#region ModelElementAdd
	public void AddModelElementAddHandler(ModelElementAddHandler modelElementAddHandler) {
	    this.modelElementAddHandler += modelElementAddHandler;
	}

	public void RemoveModelElementAddHandler(ModelElementAddHandler modelElementAddHandler) {
	    this.modelElementAddHandler -= modelElementAddHandler;
	}
	#endregion

	#region WindowMove
	public void AddWindowMoveHandler(WindowMoveHandler windowMoveHandler) {
	    this.windowMoveHandler += windowMoveHandler;
	}

	public void RemoveWindowMoveHandler(WindowMoveHandler windowMoveHandler) {
	    this.windowMoveHandler -= windowMoveHandler;
	}
	#endregion

	#region ZoomAreaChange
	public void AddZoomAreaChangeHandler(ZoomAreaChangeHandler zoomAreaChangeHandler) {
	    this.zoomAreaChangeHandler += zoomAreaChangeHandler;
	}

	public void RemoveZoomAreaChangeHandler(ZoomAreaChangeHandler zoomAreaChangeHandler) {
	    this.zoomAreaChangeHandler -= zoomAreaChangeHandler;
	}
	#endregion

	#region ZoomOutTrigger
	public void AddZoomOutTriggerHandler(ZoomOutTriggerHandler zoomOutTriggerHandler) {
	    this.zoomOutTriggerHandler += zoomOutTriggerHandler;
	}

	public void RemoveZoomOutTriggerHandler(ZoomOutTriggerHandler zoomOutTriggerHandler) {
	    this.zoomOutTriggerHandler -= zoomOutTriggerHandler;
	}
	#endregion
	
	public void MoveWindow(Point beginPoint, Point dragPoint) {
	    if( this.windowMoveHandler != null ) {
	        this.windowMoveHandler(beginPoint, dragPoint);
	    }
	}

	private void AddModelElement(ModelElement modelElement) {
	    if(this.modelElementAddHandler != null) {
	        this.modelElementAddHandler(modelElement);
	    }
	}

	public Diagram GetDiagram() {
	    return this.diagram;
	}

	public Package GetCurrentPackage() {
	    return this.application.GetCurrentPackage();
	}

	/// <summary>
	/// Creates the element in the editor's stored package, registers it there, tells
	/// ModelElementAdd listeners and places it on the diagram at the point. The tool must switch to
	/// EditText before SetEditingLocation, because that method casts the current tool to
	/// ToolEditText. An editor whose validToolTypes lacks EditText throws in SetTool at this step,
	/// after the element has already been added.
	/// </summary>
	public void AddModelElement(global::BraroBex.BraroBex.ModelElements.Type type, Point point) {
	    ModelElement modelElement = ModelElementFactory.GetFactory().Factory(this.diagramPackage, type);
	    this.diagramPackage.AddModelElement(modelElement);
	    AddModelElement(modelElement);
	    Location location = this.diagram.AddModelElement(this.diagramPackage, modelElement, point);
            SetTool(Tool.Type.EditText);
            SetEditingLocation(location);
	}

	/// <summary>
	/// Dropping an existing element is refused in the base editor; subclasses that accept drops
	/// override this.
	/// </summary>
	public virtual void AddModelElement(ModelElement modelElement, Point point) {
	    throw Exceptions.GetInstance().GetException(Exceptions.Type.DragAndDropIsNotSupportedForThisDiagram);
	}
	
	/// <summary>
	/// The current tool must be the EditText tool, otherwise the cast throws InvalidCastException;
	/// the same holds for the two link setters and SetEditingText below.
	/// </summary>
	public void SetEditingLocation(Location location) {
	    ToolEditText editText = (ToolEditText)this.tool;
	    editText.SetEditingLocation(location);
	}

	/// <summary>
	/// Raises the same popup event as ShowLocationPopup.
	/// </summary>
	public void SetEditPopupLocation( Location location ) {
	    if( this.locationPopupShowHandler != null ) {
	        this.locationPopupShowHandler(location);
	    }
	}

	public void SetEditingLink(Link link) {
	    ToolEditText editText = (ToolEditText) this.tool;
	    editText.SetEditingLink(link);
	}
	
	public void SetEditingLink(Link link, int index) {
	    ToolEditText editText = (ToolEditText) this.tool;
	    editText.SetEditingLink(link, index);
	}
	#region EditText
	/// <summary>
	/// After the text changes, ChangeDiagramPosition lets the frame grow to fit the new text and
	/// notifies position listeners.
	/// </summary>
	public void SetEditingText(string text) {
	    ToolEditText editText = (ToolEditText)this.tool;
	    editText.SetEditingText(text);
	    ChangeDiagramPosition();
	}
	#endregion
	
	public void FinishPopup() {
            this.tool.FinishPopup();
	}

	/// <summary>
	/// Gives the tool type name, followed by the select tool's own ToString text when the select
	/// tool is active.
	/// </summary>
	public override string ToString() {
            string str = this.tool.GetToolType().ToString();
            if(this.tool.GetToolType() == Tool.Type.Select) {
                str += this.tool.ToString();
            }
            return str;
	}

	/// <summary>
	/// Falls back to the arrow cursor when no tool has been set yet.
	/// </summary>
	public Cursor GetCursor() {
	    if(this.tool != null) {
	        Cursor cursor = this.tool.GetCursor();
	        return cursor;
	    }
	    return Cursors.Arrow;
	}
        #endregion
	#region Clipboard
        #region GetSelection
	/// <summary>
	/// Marks every location and link selected, switches to the select tool and puts it straight
	/// into the multiple-objects state holding all of them. SetTool throws here when Select is not
	/// a valid tool for this editor.
	/// </summary>
	public void SelectAll() {
	    List<Location> selectedLocations = this.diagram.GetSelectedLocations();
	    List<Link> selectedLinks = this.diagram.GetSelectedLinks();

	    List<Location> locations = this.diagram.GetLocations();
	    List<Link> links = this.diagram.GetLinks();

	    foreach(Location location in locations) {
		location.Select();
	    }
	    foreach(Link link in links) {
		link.Select();
	    }

            SetTool(Tool.Type.Select);
	    ToolSelect toolSelect = (ToolSelect)this.tool;
	    toolSelect.SetState(new Tools.ToolSelectStates.StateMultipleObjects(toolSelect, GetDiagram(), locations, links));
            ChangeDiagramPosition();
	}

	/// <summary>
	/// Returns the IDs of locations that count as selected for clipboard and delete, in three
	/// passes. The first collects selected locations, the second adds the depend locations of
	/// selected links not yet listed, and the third removes every location that an unselected link
	/// depends on. Example: A is selected, selected link L1 depends on B, and unselected link L2
	/// depends on A; pass one gives [A], pass two [A, B], pass three [B].
	/// </summary>
	private List<uint> GetSelectedLocation() {
	    List<uint> selectedLocationIDs = new List<uint>();

	    foreach( Location location in this.diagram.GetLocations() )
	    {
	        if (location.GetState() == Location.State.Selected) {
                    selectedLocationIDs.Add(location.GetID());
		}
	    }

	    foreach( Link link in this.diagram.GetLinks() ) {
		if(link.GetState() == Link.State.Selected) {
		    foreach(Location dependLocation in link.GetDependLocations()) {
		        if(!selectedLocationIDs.Contains(dependLocation.GetID()) ) {
			    selectedLocationIDs.Add(dependLocation.GetID());
			}
		    }
		    
		}
	    }

	    foreach( Link link in this.diagram.GetLinks() ) {
		if(link.GetState() != Link.State.Selected) {
		    foreach( Location dependLocation in link.GetDependLocations() ) {
		        if(selectedLocationIDs.Contains( dependLocation.GetID())) {
			    selectedLocationIDs.Remove(dependLocation.GetID());
			}
		    }
		}
	    }
	    return selectedLocationIDs;
	}

	/// <summary>
	/// Keys are the locations' indices in the diagram, and the SortedDictionary makes callers visit
	/// them in ascending index order rather than in selection order.
	/// </summary>
	private IDictionary<int, Location> GetIndexLocationPairsFromSelection() {
            List<uint> selectedLocationIDs = GetSelectedLocation();
	    IDictionary<int, Location> indexLocationPairs = new SortedDictionary<int, Location>();
	    int index;
	    Location location;
	    foreach( uint locationID in selectedLocationIDs ) {
	        index = this.diagram.GetLocationIndexByID(locationID);
	        location = this.diagram.GetLocationByID(locationID);
	        indexLocationPairs.Add( index, location );

	    }
	    return indexLocationPairs;
	}

	/// <summary>
	/// Gathers the links that go with the selection: any link that has a selected location, any
	/// link that a selected location lists as dependent, and any link that is itself selected. A
	/// link is then dropped again when an unselected location lists it as dependent. The result is
	/// keyed by each link's diagram index in ascending order, like the location pairs.
	/// </summary>
	private IDictionary<int, Link> GetIndexLinkPairsFromSelection() {
	    List<uint> selectedLinkIDs = new List<uint>();

	    List<uint> selectedLocationIDs = GetSelectedLocation();

	    foreach(uint locationID in selectedLocationIDs) {
		Location location = this.diagram.GetLocationByID(locationID);
		foreach(Link link in this.diagram.GetLinks()) {
		    if(!selectedLinkIDs.Contains(link.GetID()) && link.HasLocation(location)) {
		        selectedLinkIDs.Add(link.GetID());
		    }
		}
		List<uint> dependLinkIDs = location.GetDependentLink();
		foreach(uint linkID in dependLinkIDs) {
		    if(!selectedLinkIDs.Contains(linkID)) {
		        selectedLinkIDs.Add(linkID);
		    }
		}
	    }
	    foreach(Link link in this.diagram.GetLinks()) {
		if(link.GetState() == Link.State.Selected && !selectedLinkIDs.Contains(link.GetID())) {
		    selectedLinkIDs.Add(link.GetID());
		}
	    }
	    foreach(Location location in this.diagram.GetLocations()) {
	        if(location.GetState() != Location.State.Selected) {
		    foreach (uint linkID in location.GetDependentLink()) {
		        if(selectedLinkIDs.Contains(linkID)) {
			    selectedLinkIDs.Remove(linkID);
			}
		    }
		}
	    }
	    IDictionary<int, Link> indexLinkPairs = new SortedDictionary<int, Link>();
	    int index;
	    Link indexLink;
	    foreach( uint linkID in selectedLinkIDs ) {
	        index = this.diagram.GetLinkIndexByID(linkID);
	        indexLink = this.diagram.GetLinkByID(linkID);
	        indexLinkPairs.Add(index, indexLink);
	    }
	    return indexLinkPairs;
	}
        #endregion
	// This is what actual CopyDiagramSelection does. We make CopyDiagramSelection be called
	// without preset selected objects. We needs to preset the selected object before
	// calling actual CopyDiagramSelection b/c we need to preset selected object at the
	// place where we set clipboard to make it work in paste process.
	// We have to take this design b/c we can't just mess around with instance of Selection
	// when user click copy from menu.	
	private void StoreDiagramSelection() {
	    // Locations are filtered through CanCopyPaste before they go to the clipboard; links are
	    // added without that check.
	    IDictionary<int, Location> indexLocationPairs = GetIndexLocationPairsFromSelection();
	    IDictionary<int, Link> indexLinkPairs = GetIndexLinkPairsFromSelection();

	    DiagramClipboard diagramSelection = new DiagramClipboard();
	    foreach(int index in indexLocationPairs.Keys) {
	        if(indexLocationPairs[index].CanCopyPaste()) {
	            diagramSelection.AddLocation(indexLocationPairs[index]);
	        }
	    }

	    foreach(int index in indexLinkPairs.Keys) {
	        diagramSelection.AddLink(indexLinkPairs[index]);
	    }
	    // The new clipboard replaces whatever the diagram held before.
	    this.diagram.SetClipboard(diagramSelection);
	}

	public void CopyDiagramSelection() {
	    StoreDiagramSelection();
	}

        /// <summary>
        /// The selection is stored before deleting because the delete removes those objects from
        /// the diagram. The delete also records the undo snapshot.
        /// </summary>
        public void CutDiagramSelection() {
	    StoreDiagramSelection();
	    DeleteSelectionFromDiagram();
        }

        /// <summary>
        /// Pastes what the diagram's clipboard holds. Each location gets a fresh ID from the
        /// diagram and is moved 10 pixels right and down, and links that started or ended at its
        /// old ID are pointed at it. Each link then gets a fresh ID and is added. Example: a
        /// location at (100, 50) with size 80 × 40 lands at (110, 60) with the same size.
        /// </summary>
        public void PasteDiagramSelection() {
            DiagramClipboard diagramSelection = this.diagram.GetClipboard();
	    List<Location> locations = diagramSelection.GetLocations();
	    List<Link> links = diagramSelection.GetLinks();
	    DiagramClipboard clonedDiagramSelection = diagramSelection.Clone();	
	    diagramSelection = new DiagramClipboard();

	    // The snapshot is taken before any change and existing states are cleared, so after the
	    // paste only the pasted objects are selected and the whole paste is one history command.
	    TakeSnapShot();
	    this.diagram.ResetAllStates();
	    
	    foreach(Location location in locations) {
                // The old ID is captured before SetID so that links still carrying it can be
                // matched.
                uint oldID = location.GetID();
		Rectangle rectangle = location.GetRectangle();
		uint newID = this.diagram.PopLocationID();
		Rectangle newRectangle = new Rectangle(rectangle.X + 10, rectangle.Y + 10, rectangle.Width, rectangle.Height);
		location.SetID(newID);
		location.SetRectangle(newRectangle);
		// Once a link's start matches, its end is not checked, since the else-if rewires only one
		// end per location.
		foreach(Link link in links) {
		    if(link.GetStartLocationID() == oldID) {
		        link.SetStartLocation(location);
		    } else if(link.GetEndLocationID() == oldID) {
                        link.SetEndLocation(location);
		    }
		}

		this.diagram.AddLocation(location);
		location.Select();
		diagramSelection.AddLocation(location);
	    }
	    foreach(Link link in links) {
		link.SetLinkID(this.diagram.PopLinkID());
		this.diagram.AddNewLink(link);
		link.Select();
		diagramSelection.AddLink(link);
	    }
	    // The clipboard is replaced by one built from the objects just pasted, so a further paste
	    // starts from their new IDs and positions.
	    this.diagram.SetClipboard(diagramSelection);
	    AddSnapShotCommand();
	    ChangeDiagramPosition();
	    ChangeDiagramSelection();
	}

	/// <summary>
	/// Removes locations first and then links, each in ascending diagram index, and skips the
	/// frame. Selection listeners are told before position listeners. It records no undo step by
	/// itself.
	/// </summary>
	protected void RemoveSelectionFromDiagram()
	{
	    IDictionary<int, Location> indexLocationPairs = GetIndexLocationPairsFromSelection();
	    IDictionary<int, Link> indexLinkPairs = GetIndexLinkPairsFromSelection();
	
	    foreach(int index in indexLocationPairs.Keys) {
	        // This is because frame does not need to be removed ever
	        if(indexLocationPairs[index] is LocationFrame) continue;
		this.diagram.RemoveLocation(indexLocationPairs[index]);
	    }

	    foreach(int index in indexLinkPairs.Keys) {
	        this.diagram.RemoveLink(indexLinkPairs[index]);
	    }
	    ChangeDiagramSelection();
	    ChangeDiagramPosition();
	}

	/// <summary>
	/// Wraps the removal in a before and after snapshot so the delete becomes one history command;
	/// overrides should keep that bracket.
	/// </summary>
	public virtual void DeleteSelectionFromDiagram() {
	    TakeSnapShot();
	    RemoveSelectionFromDiagram();
	    AddSnapShotCommand();
	}

	#endregion
        #region Mouse/Key Control
	#region ValidateToolState
	public void ValidateToolState() {
	    tool.ValidateState(this);
	}
	#endregion
	/// <summary>
	/// A null underline list selects the tool's overload without underline flags.
	/// </summary>
	public void SetText(string text, List<bool> hasUnderlines) {
	    if(hasUnderlines != null) {
                this.tool.SetText(this, text, hasUnderlines);
	    } else {
	        this.tool.SetText(this, text);
	    }
	    ChangeDiagramPosition();
	}

	/// <summary>
	/// The press time is stored on the select tool only after the tool has handled the press.
	/// </summary>
	public void OnMouseDown(MouseEventArgs e) {
	    this.tool.OnMouseDown(this, e);
            if(this.tool.GetToolType() == Tool.Type.Select) {
                ToolSelect toolSelect = (ToolSelect)this.tool;
                toolSelect.SetFirstClickedTime(DateTime.Now);
            }
	}

	public void OnMouseMove(MouseEventArgs e) {
	    this.tool.OnMouseMove(this, e);
	}

	public void OnMouseUp(MouseEventArgs e) {
	    this.tool.OnMouseUp(this, e);
	}

	/// <summary>
	/// Measures the text for the first location found in the Editing state, using its TextSetter.
	/// It returns an empty rectangle at the origin when no location is being edited.
	/// </summary>
	public Rectangle GetSelectedLocationTextRectangle(string text) {
	    List<Location> locations = diagram.GetLocations();
	    foreach(Location location in locations) {
                if(location.GetState() == Location.State.Editing) {
                    TextSetter textSetter = TextSetterFactory.GetFactory().Factory(location);
                    Rectangle rectangle = textSetter.GetTextRectangle(text);
		    return rectangle;
		}
	    }
	    return new Rectangle(0, 0, 0, 0);
	}

        public void BringSelectionToFront() {
	    this.diagram.BringSelectionToFront();
	    this.diagramPositionChangeHandler(this.diagram);
	}

	public void SendSelectionToBack() {
	    this.diagram.SendSelectionToBack();
	    this.diagramPositionChangeHandler(this.diagram);
	}

	#region Shift Action
	/// <summary>
	/// Shift state is passed only to the select tool; other tools never receive it.
	/// </summary>
	public void SetIsShiftDown(bool isShiftDown) {
	    if(this.tool is ToolSelect) {
	        ToolSelect toolSelect = (ToolSelect)this.tool;
                toolSelect.SetIsShiftPressed(isShiftDown);
	    }
	}
	#endregion
	#endregion 

	/// <summary>
	/// Clears every location and link state on the diagram, then tells selection listeners.
	/// </summary>
	public void ResetAllStates() {
            this.diagram.ResetAllStates();
            this.diagramSelectionChangeHandler(this.diagram);
        }

	#region Frame
	/// <summary>
	/// Grows the frame until the content size, measured from the origin without the frame, plus
	/// MARGIN_WIDTH and MARGIN_HEIGHT fits; it never shrinks the frame. Each side becomes the
	/// larger of its current and required size, and the frame is placed at (0, 0). Example: content
	/// 800 wide and a frame 600 wide give width 800 + MARGIN_WIDTH, while a height that already
	/// fits stays as it was. No listener is notified here.
	/// </summary>
	public void ResizeFrameIfNeed() {
	    Diagram diagram = GetDiagram();
	    Size size = diagram.GetSizeFromOriginIgnoreFrame();
	    LocationFrame frame = diagram.GetFrame();
	    Rectangle originFrameRectangle = frame.GetRectangle();
	    Size originFrameSize = originFrameRectangle.Size;
	    if((size.Width + LocationFrame.MARGIN_WIDTH) > frame.GetRectangle().Width || 
	       (size.Height+ LocationFrame.MARGIN_HEIGHT ) > frame.GetRectangle().Height) {
	        int resizeWidth = Math.Max( size.Width + LocationFrame.MARGIN_WIDTH, frame.GetRectangle().Width );
	        int resizeHeight = Math.Max(size.Height + LocationFrame.MARGIN_HEIGHT, frame.GetRectangle().Height);
		Rectangle newRectangle = new Rectangle(0, 0, resizeWidth, resizeHeight);
		frame.SetRectangle(newRectangle);
	    }
	}
	#endregion

	private void OnDiagramPositionChange(Diagram diagram) {
	    
	}

	public void ChangeZoomArea(Rectangle rectangle) {
	    if(this.zoomAreaChangeHandler != null) {
	        this.zoomAreaChangeHandler(rectangle);
	    }
	}

	public void TriggerZoomOut(Rectangle rectangle) {
	    if(this.zoomOutTriggerHandler != null) {
	        this.zoomOutTriggerHandler(rectangle);
	    }
	}	

        #region AutoResize
	/// <summary>
	/// Restoring the default size first lets the frame shrink back before ResizeFrameIfNeed grows
	/// it to the content. Listeners are notified afterwards and the select tool is set.
	/// </summary>
	public void AutoResizeFrame() {
	    LocationFrame frame = diagram.GetFrame();
	    frame.RestoreDefaultSize();
	    ResizeFrameIfNeed();
	    ChangeDiagramPosition();
	    SetTool(Tool.Type.Select);
	}

	/// <summary>
	/// Only editable locations have their text repositioned; the frame is then grown if needed,
	/// without notifying listeners.
	/// </summary>
	public void RecalculateAllLocations() {
	    List<Location> locations = GetDiagram().GetLocations();
	    foreach(Location location in locations) {
	       if (location.IsEditable()) {
		   RecalcuateLocation(location); 
	       }	    
	    }
	    ResizeFrameIfNeed();
	}

	/// <summary>
	/// A multiple-text location gets one TextSetter per text index, each adjusting its own position
	/// and then those of its dependent setters; any other location uses a single setter.
	/// </summary>
	public void RecalcuateLocation(Location resizeLocation) {
	    if(resizeLocation is MultipleTextsLocation) {
	        MultipleTextsLocation multiTextsLocation = (MultipleTextsLocation) resizeLocation;
		for(int i = 0; i < multiTextsLocation.GetNoOfTexts(); ++i) {
		    TextSetter multiTextSetter = TextSetterFactory.GetFactory().Factory(resizeLocation, i);
		    multiTextSetter.AdjustTextPosition();
		    multiTextSetter.AdjustAllDependentTextSetterTextPosition();
		}
	    } else {
	        TextSetter textSetter = TextSetterFactory.GetFactory().Factory(resizeLocation);
		textSetter.AdjustTextPosition();
	        textSetter.AdjustAllDependentTextSetterTextPosition();
	    }
	}
	#endregion

        #region Undo & Redo
        /// <summary>
        /// Writes the diagram, the model element dictionary, the relationship database and the
        /// stereotype database, in that order, into a new memory stream. It must run before the
        /// edit and be followed by AddSnapShotCommand, which pairs with the stream it leaves in
        /// originalImage.
        /// </summary>
        public void TakeSnapShot() {
	    this.originalImage = new MemoryStream();
	    BinaryFormatter b = new BinaryFormatter();
	    b.Serialize(this.originalImage, GetDiagram());
	    b.Serialize(this.originalImage, ModelElementDatabase.GetInstance().GetDatabase());
            b.Serialize(this.originalImage, RelationshipDatabase.GetInstance().GetDatabase());
	    b.Serialize(this.originalImage, StereotypeDatabase.GetInstance().GetDatabase()); 	    
	}

        /// <summary>
        /// Serializes the same four objects in the same order after the edit, then pushes a
        /// CommandSnapShotDiagram holding the before and after streams to history. Without a
        /// matching TakeSnapShot it pairs with whatever stream an earlier snapshot left, or none.
        /// </summary>
        public void AddSnapShotCommand() {
	    Stream newDiagramImage = new MemoryStream();
            BinaryFormatter b = new BinaryFormatter();
            b.Serialize(newDiagramImage, GetDiagram());
	    b.Serialize(newDiagramImage, ModelElementDatabase.GetInstance().GetDatabase());
            b.Serialize(newDiagramImage, RelationshipDatabase.GetInstance().GetDatabase());
            b.Serialize(newDiagramImage, StereotypeDatabase.GetInstance().GetDatabase());
            CommandManager.GetIntance().AddCommandToHistory(new CommandSnapShotDiagram(this.diagram, originalImage, newDiagramImage));
        }
        #endregion
    }
}
