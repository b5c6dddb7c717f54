/*
 * Package model element that holds other model elements and diagrams by ID and resolves them
 * through the model-element and diagram databases on each call, so lookups see current names.
 * Names are compared with exact string equality. Adding checks for duplicates only among items of
 * the same kind, while renaming checks both kinds. The first diagram added becomes the package's
 * current diagram, and removing that diagram unsets it. Each package also holds a proxy built for
 * itself in the constructor (replaceable through SetProxy) and a root flag that starts false.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Collections.Generic;

using BraroBex.BraroBex.Diagrams;

namespace BraroBex.BraroBex.ModelElements
{
    [Serializable()]
    public class Package : ModelElement
    {
        /// <summary>
        /// Only IDs are stored here; the objects themselves live in DiagramDatabase and
        /// ModelElementDatabase.
        /// </summary>
        private List<uint> diagramIDs;
        private List<uint> modelElementIDs;

        private uint currentDiagramID;
        /// <summary>
        /// Tells whether currentDiagramID is meaningful; it is set by AddDiagram for the first
        /// diagram and cleared by RemoveDiagram.
        /// </summary>
        private bool currentDiagramIDIsSet;

        private PackageProxy packageProxy;

        private bool isRootPackage;

        public Package(uint id, Package package, string name)
            : base(id, package)
        {
            SetModelElementType(Type.Package);

            this.modelElementIDs = new List<uint>();
            this.diagramIDs = new List<uint>();

            SetNameNoCheck(name);
            this.SetModelElementTypeString("Package");

            this.packageProxy = new PackageProxy(this);

            this.isRootPackage = false;
        }

        public void SetProxy(PackageProxy packageProxy)
        {
            this.packageProxy = packageProxy;
        }

        /// <summary>
        /// Linear search by exact name over the resolved diagrams; returns the first match or null.
        /// </summary>
        public Diagram FindDiagram(string name)
        {
            List<Diagram> diagrams = GetDiagrams();
            foreach (Diagram diagram in diagrams)
            {
                if (diagram.GetName() == name)
                {
                    return diagram;
                }
            }
            return null;
        }

        public void OnDiagramChange(Diagram Diagram)
        {
        }

        /// <summary>
        /// IDs whose lookup returns null are skipped, so a stale ID does not stop the search.
        /// </summary>
        public ModelElement FindModelElement(string name)
        {
            foreach (uint id in modelElementIDs)
            {
                ModelElement modelElement = ModelElementDatabase.GetInstance().GetModelElementByID(id);
                if (modelElement != null && modelElement.GetName() == name)
                {
                    return modelElement;
                }
            }
            return null;
        }

        public Diagram GetCurrentDiagram()
        {
            if (this.currentDiagramIDIsSet)
            {
                return DiagramDatabase.GetInstance().GetDiagramByID(this.currentDiagramID);
            }
            return null;
        }

        /// <summary>
        /// Only the ID is removed from this package; the element itself stays in the database.
        /// Nothing happens if no element has that name.
        /// </summary>
        public void RemoveModelElement(string modelElementName)
        {
           
            ModelElement modelElement = FindModelElement(modelElementName);
            if (modelElement != null)
            {
                uint id = modelElement.GetID();
                modelElementIDs.Remove(id);
            }
        }

        /// <summary>
        /// Throws DuplicatedNameInSamePackage if another model element here has the same name;
        /// diagram names are not checked. On success, the element's package is set to this one.
        /// </summary>
        public void AddModelElement(ModelElement modelElement)
        {
            
            ModelElement me = FindModelElement(modelElement.GetName());
            if (me != null)
            {
                throw Exceptions.GetInstance().GetException(Exceptions.Type.DuplicatedNameInSamePackage);
            }

            modelElementIDs.Add(modelElement.GetID());
            modelElement.SetPackage(this);

        }

        /// <summary>
        /// Rejects a name already used by a diagram in this package; model element names are not
        /// checked. The first diagram added while no current diagram is set becomes current.
        /// </summary>
        public void AddDiagram(Diagram diagram)
        {
            Diagram di = FindDiagram(diagram.GetName()); ;
            if (di!=null)
            {
                throw Exceptions.GetInstance().GetException(Exceptions.Type.DuplicatedNameInSamePackage);
            }

            diagramIDs.Add(diagram.GetID());

            if (!this.currentDiagramIDIsSet)
            {
                currentDiagramID = diagram.GetID();
                currentDiagramIDIsSet = true;
            }

           
        }

        /// <summary>
        /// Removes only the first diagram with that name and unsets the current diagram if it was
        /// that one; the diagram stays in the database.
        /// </summary>
        public void RemoveDiagram(string name)
        {
            List<Diagram> diagrams = GetDiagrams();
            foreach (Diagram diagram in diagrams)
            {
                if (diagram.GetName() == name)
                {
                    diagramIDs.Remove(diagram.GetID());
                    if (currentDiagramIDIsSet && currentDiagramID == diagram.GetID())
                    {
                        currentDiagramIDIsSet = false;
                    }
                    break;
                }
            }

          
        }

        /// <summary>
        /// Every stored ID is looked up and its result added as returned, in insertion order.
        /// </summary>
        public List<Diagram> GetDiagrams()
        {
            List<Diagram> diagrams = new List<Diagram>();
           

            foreach (uint id in diagramIDs)
            {
                Diagram diagram = DiagramDatabase.GetInstance().GetDiagramByID(id);             
                diagrams.Add(diagram);
            }

            return diagrams;
        }

     

        /// <summary>
        /// Unlike GetDiagrams, this leaves out IDs that resolve to null.
        /// </summary>
        public List<ModelElement> GetModelElements()
        {
            List<ModelElement> modelElements = new List<ModelElement>();
            foreach (uint id in modelElementIDs)
            {
                ModelElement modelElement = ModelElementDatabase.GetInstance().GetModelElementByID(id);
                if (modelElement != null)
                {
                    modelElements.Add(modelElement);
                }
            }
            return modelElements;
        }

        public ModelElement GetModelElement(string modelElementName)
        {
           
            List<ModelElement> modelElements = GetModelElements();
            foreach (ModelElement modelElement in modelElements)
            {
                if (modelElement.GetName() == modelElementName)
                {
                    return modelElement;
                }
            }

            return null;
        }

        public bool Contains(string modelElementName)
        {            
            List<ModelElement> modelElements = GetModelElements();
            foreach (ModelElement modelElement in modelElements)
            {
                if (modelElement.GetName() == modelElementName)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Rejects a null or empty new name and returns early when the name is unchanged. Before
        /// renaming anything, it throws DuplicatedNameInSamePackage if any element or diagram
        /// already has the new name. A model element and a diagram can share a name, since each add
        /// checks only its own kind, and then both are renamed: with element A and diagram A,
        /// renaming A to B renames both. An unknown old name changes nothing and does not throw.
        /// </summary>
        public void RenameObject(string objectName, string newName)
        {
            if (newName == "" || newName == null)
            {
                throw Exceptions.GetInstance().GetException(Exceptions.Type.NullStringIsNotAllowed);
            }

            if (objectName == newName)
            {
                return;
            }
           
            ModelElement me = null;
            Diagram diagram = null;
             // Check if we have specified name in this package
            List<ModelElement> modelElements = GetModelElements();
            List<Diagram> diagrams = GetDiagrams();
            // Two pass checking. First pass to make sure new name doesn't clash with anything.
            // Second pass to set the new name.
            foreach (ModelElement modelElement in modelElements)
            {
                if (modelElement.GetName() == newName)
                {
                    throw Exceptions.GetInstance().GetException(Exceptions.Type.DuplicatedNameInSamePackage);
                }
                if (modelElement.GetName() == objectName)
                {
                    me = modelElement;
                }
            }
            foreach (Diagram d in diagrams)
            {
                if (d.GetName() == newName)
                {
                    throw Exceptions.GetInstance().GetException(Exceptions.Type.DuplicatedNameInSamePackage);
                }
                if (d.GetName() == objectName)
                {
                    diagram = d;
                }
            }

            // Set the new name here
            if (me != null)
            {
                me.SetNameNoCheck(newName);
            }
            if (diagram != null)
            {
                diagram.SetNameNoCheck(newName);
            }
           

        }

       
   

        /// <summary>
        /// Lists the package name, then one line per diagram and one per model element, between
        /// marker lines.
        /// </summary>
        public override string ToString()
        {
            String me = "Package ToString(A)";
            me = me + this.GetName() + "\r\n";

            List<Diagram> diagrams = GetDiagrams();
            foreach (Diagram diagram in diagrams)
            {
                me = me + "Diagram " + diagram.GetName() + "\r\n";
            }


            List<ModelElement> modelElements = GetModelElements();
            foreach (ModelElement modelElement in modelElements)
            {
                me = me + "ModelElement " + modelElement.GetName() + "\r\n";
            }
            return me+"Package ToString(B)\r\n";
        }

        public PackageProxy GetProxy()
        {
            return packageProxy;
        }

        public void SetIsRootPackage(bool isRootPackage)
        {
            this.isRootPackage = isRootPackage;
        }

        public bool IsRootPackage()
        {
            return this.isRootPackage;
        }
    }
}
