/*
 * Shows a factory-built popup control on a diagram and tells subscribers when the popup should
 * hide. The popup control is built from a Location and the manager's own service provider, and is
 * shown by the DiagramPanel that is the diagram control's first child. A component change reported
 * by that provider and the drop-down's Leave event both run the same popupHide delegate.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;

namespace BraroBex.UI.Popups {
	/// <summary>
	/// Summary description for PopupManager.
	/// This class is responsible to create the correct popup window 
	/// </summary>
	public class PopupManager {
		public delegate void PopupHideHandler();
		private PopupHideHandler popupHide;

		public event PopupHideHandler PopupHide {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				popupHide += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				popupHide -= value;
			}
		}
	
		private RuntimeServiceProvider serviceProvider;

		private Control diagramControl;
		private ToolStripDropDown popup;
		

		public PopupManager(Control diagramControl) {
            this.diagramControl = diagramControl;
			this.popup = new ToolStripDropDown();
			this.popup.Leave += new EventHandler(popup_Leave);

			this.serviceProvider = new RuntimeServiceProvider();
			// One provider is created per manager and passed to every popup control that ShowPopup
			// builds, so a component change from any of them raises PopupHide.
			this.serviceProvider.AddComponentChangeHandler(new RuntimeServiceProvider.ComponentChangeHandler(
				this.OnComponentChanged));
		}
		
		private void OnComponentChanged() {
			if (this.popupHide != null)
				this.popupHide();
		}

		public void AddPopupHideHandler(PopupHideHandler popupHideHandler) {
			this.popupHide += popupHideHandler;
		}

		public void RemovePopupHideHandler(PopupHideHandler popupHideHandler) {
			this.popupHide -= popupHideHandler;
		}
						

		public void ShowPopup(Location location) {
			// The first child of the diagram control must be a DiagramPanel: the cast throws
			// InvalidCastException otherwise, and an empty Controls collection throws
			// ArgumentOutOfRangeException.
			DiagramPanel environment = (DiagramPanel) this.diagramControl.Controls[0];
			
			//	Get the control which has factory
			UserControl popupControl = PopupFactory.GetFactory().Factory(location, this.serviceProvider);
			environment.ShowPopup(popupControl, location.GetPopupRectangle().Location);
		}

		#region popup event
		private void popup_Leave(object sender, EventArgs e) {
			if (this.popupHide != null)
				this.popupHide();
		}

		#endregion
	}
}
