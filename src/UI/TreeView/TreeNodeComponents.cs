/*
 * A single shared holder for the tree view's context menus (package, non-package model element and
 * diagram) and for the change handlers used with package and non-package model elements. One part
 * of the program can assign these and another can read them back through GetInstance. Every member
 * is a plain get/set with no checks, and each is null until assigned.
 */
using System.Windows.Forms;
using BraroBex.BraroBex.ModelElements;

namespace BraroBex.UI.TreeView
{
    class TreeNodeComponents
    {
        private static TreeNodeComponents instance;
        /// <summary>
        /// Kept separate from nonPackageModelElementContextMenuStrip, so packages and other model
        /// elements can offer different menus.
        /// </summary>
        private ContextMenuStrip packageContextMenuStrip;
        private ContextMenuStrip nonPackageModelElementContextMenuStrip;
        private ContextMenuStrip diagramContextMenuStrip;
        /// <summary>
        /// ModelElement's own delegate type, so the stored handler can be attached to a model
        /// element's change notification.
        /// </summary>
        private ModelElement.ModelElementChangeHandler packageChangeHandler;
        private ModelElement.ModelElementChangeHandler nonPackageModelElementChangeHandler;

        public static TreeNodeComponents GetInstance()
        {
            // Created lazily on first request; later callers get the same object.
            if (instance == null)
                instance = new TreeNodeComponents();
            return instance;
        }
        public ContextMenuStrip PackageContextMenuStrip { get { return packageContextMenuStrip; } set { packageContextMenuStrip = value; } }
        public ContextMenuStrip NonPackageModelElementContextMenuStrip { get { return nonPackageModelElementContextMenuStrip; } set { nonPackageModelElementContextMenuStrip = value; } }
        public ContextMenuStrip DiagramContextMenuStrip { get { return diagramContextMenuStrip; } set { diagramContextMenuStrip = value; } }
        public ModelElement.ModelElementChangeHandler PackageChangeHandler { get { return packageChangeHandler; } set { packageChangeHandler = value; } }
        public ModelElement.ModelElementChangeHandler NonPackageModelElementChangeHandler { get { return nonPackageModelElementChangeHandler; } set { nonPackageModelElementChangeHandler = value; } }
    }
}
