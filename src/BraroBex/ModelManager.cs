/*
 * ModelManager edits the model tree: it adds packages, actors, classes and diagrams, and removes,
 * renames and moves objects that it finds by path strings resolved through the application. Each
 * Process* method wraps the matching plain edit between TakeSnapShot and AddSnapShotCommand. Those
 * two calls serialize the model-element and diagram databases before and after the edit and record
 * both images as one command in the command history. The plain methods make the same change
 * without recording history. Edits report to subscribers through four delegates: package changed,
 * element renamed, diagram renamed and element removed.
 */
using System;
using System.Runtime.CompilerServices;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.ModelElements;
using BraroBex.BraroBex.Commands;

namespace BraroBex.BraroBex
{
    class ModelManager
    {
        public delegate void PackageChangeHandler(Package package);
        public delegate void ModelElementRenameHandler(ModelElement modelElement);
        public delegate void DiagramRenameHandler(Diagram diagram);
        public delegate void ModelElementRemoveHandler(ModelElement modelElement);

        private ModelElementRenameHandler modelElementRenamed;
        private DiagramRenameHandler      diagramRenamed;
        private ModelElementRemoveHandler modelElementRemoved;
        private PackageChangeHandler      packageChanged;

        /// <summary>
        /// Resolves path strings to model elements, diagrams and parent packages for every edit
        /// below.
        /// </summary>
        private BraroBexApplication        braroBex;

        /// <summary>
        /// Serialized before-image written by TakeSnapShot and read by AddSnapShotCommand. A second
        /// TakeSnapShot before the command is added replaces it.
        /// </summary>
        private System.IO.Stream originalImage;

        public event ModelElementRenameHandler modelElementRenameHandler
        {
            // Synchronized locks on this instance while the handler list is combined.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { this.modelElementRenamed += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { this.modelElementRenamed -= value; }
        }

        public event DiagramRenameHandler diagramRenameHandler
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { this.diagramRenamed += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { this.diagramRenamed -= value; }
        }

        public event ModelElementRemoveHandler modelElementRemoveHandler
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { this.modelElementRemoved += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { this.modelElementRemoved -= value; }
        }

        public event PackageChangeHandler packageChangeHandler
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { this.packageChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { this.packageChanged -= value; }
        }
        public ModelManager(BraroBexApplication braroBex)
        {
            this.braroBex = braroBex;
        }

        public BraroBexApplication GetApplication()
        {
            return braroBex;
        }

        public void AddPackageChangeHandler(PackageChangeHandler packageChangeHandler)
        {
            this.packageChanged += packageChangeHandler;
        }

        public void RemovePackageChangeHandler(PackageChangeHandler packageChangeHandler)
        {
            this.packageChanged -= packageChangeHandler;
        }
        /// <summary>
        /// The delegate is invoked directly, so a package-change handler has to be subscribed
        /// before any edit that reaches this runs.
        /// </summary>
        private void ChangePackage(Package package)
        {
            this.packageChanged(package);
        }

        public void AddDiagramRenameHandler(DiagramRenameHandler diagramRenameHandler)
        {
            this.diagramRenamed += diagramRenameHandler;
        }

        public void RemoveDiagramRenamehandler(DiagramRenameHandler diagramRenameHandler)
        {
            this.diagramRenamed -= diagramRenameHandler;
        }
        /// <summary>
        /// Needs at least one diagram-rename subscriber, for the same reason as ChangePackage.
        /// </summary>
        private void RenameDiagram(Diagram diagram)
        {
            this.diagramRenamed(diagram);
        }

        public void AddModelElementRenameHandler(ModelElementRenameHandler modelElementRenameHandler)
        {
            this.modelElementRenamed += modelElementRenameHandler;
        }

        public void RemoveModelElementRenameHandler(ModelElementRenameHandler modelElementRenameHandler)
        {
            this.modelElementRenamed -= modelElementRenameHandler;
        }

        public void AddModelElementRemoveHandler(ModelElementRemoveHandler modelElementRemoveHandler)
        {
            this.modelElementRemoved += modelElementRemoveHandler;
        }

        public void RemoveModelElementRemoveHandler(ModelElementRemoveHandler modelElementRemoveHandler)
        {
            this.modelElementRemoved -= modelElementRemoveHandler;
        }
        /// <summary>
        /// Needs at least one element-rename subscriber, since the field is invoked without a
        /// check.
        /// </summary>
        private void RenameModelElement(ModelElement modelElement)
        {
            this.modelElementRenamed(modelElement);
        }

        /// <summary>
        /// Needs at least one element-remove subscriber. Only RemoveObject raises this, and only
        /// for model elements.
        /// </summary>
        private void RemoveModelElement(ModelElement modelElement)
        {
            this.modelElementRemoved(modelElement);
        }

        /// <summary>
        /// Returns null both when the path resolves to nothing and when it resolves to a
        /// non-package. Callers either throw or return null on that.
        /// </summary>
        private Package GetPackage(string path)
        {
            ModelElement modelElement = braroBex.GetModelElement(path);
            if (modelElement != null)
            {
                if (modelElement is Package)
                {
                    return (Package)modelElement;
                }
            }
            return null;
        }

        /// <summary>
        /// Add a new package into the target package.
        /// </summary>
        /// <param name="path">Path of the target package</param>
        /// <returns>Name of the new package</returns>
        public string ProcessAddPackage(string path)
        {
            // If AddPackage throws, AddSnapShotCommand is skipped, so no history entry is recorded
            // for the failed edit.
            TakeSnapShot();
            string name = AddPackage(path);
            AddSnapShotCommand();
            return name;
        }

        /// <summary>
        /// Throws Unknown when the path is not a package or the factory gives no element. Otherwise
        /// it returns the name the factory assigned.
        /// </summary>
        public string AddPackage(string path)
        {
            ModelElement modelElement = braroBex.GetModelElement(path);
            if (modelElement != null)
            {
                if (modelElement is Package)
                {
                    Package package = (Package)modelElement;
                    // The factory creates the element inside the target package and chooses its
                    // name. The name is read back after the element is added.
                    ModelElement newModelElement = ModelElementFactory.GetFactory().Factory(package, ModelElements.Type.Package);
                    if (newModelElement != null)
                    {
                        package.AddModelElement(newModelElement);
                        // Subscribers are notified about the parent package, not the new child.
                        ChangePackage(package);
                        return newModelElement.GetName();
                    }
                }
            }
            throw Exceptions.GetInstance().GetException(Exceptions.Type.Unknown);
        }
        /// <summary>
        /// Add a new Actor into the target package.
        /// </summary>
        /// <param name="path">The target package path</param>
        /// <returns>Name of the new Actor</returns>
        public string ProcessAddActor(string path)
        {
            // Same snapshot wrapping as ProcessAddPackage, around AddActor.
            TakeSnapShot();
            string name = AddActor(path);
            AddSnapShotCommand();
            return name;
        }

        public string ProcessAddClass(string path)
        {
            TakeSnapShot();
            string name = AddClass(path);
            AddSnapShotCommand();
            return name;
        }

        public string AddActor(string path)
        {
            // Unlike AddPackage, this resolves through GetPackage, which already filters out
            // non-packages.
            Package package = GetPackage(path);
            if (package != null)
            {
                ModelElement modelElement = ModelElementFactory.GetFactory().Factory(package, ModelElements.Type.Actor);
                if (modelElement != null)
                {
                    package.AddModelElement(modelElement);
                    ChangePackage(package);
                    return modelElement.GetName();
                }
            }
            // Reached both for a bad path and for a factory that returns null.
            throw Exceptions.GetInstance().GetException(Exceptions.Type.Unknown);
        }
        public string AddClass(string path)
        {
            Package package = GetPackage(path);
            if (package != null)
            {
                ModelElement modelElement = ModelElementFactory.GetFactory().Factory(package, ModelElements.Type.Class);
                if (modelElement != null)
                {
                    package.AddModelElement(modelElement);
                    ChangePackage(package);
                    return modelElement.GetName();
                }
            }
            throw Exceptions.GetInstance().GetException(Exceptions.Type.Unknown);
        }
        /// <summary>
        /// Add a new diagram.
        /// </summary>
        /// <param name="package"> Owner of the new diagram</param>
        /// <returns>Name of the new diagram</returns>
        public string ProcessAddDiagram(Package package, Diagrams.Type diagramType)
        {
            // The snapshot is always taken, but a command is only recorded when a diagram was
            // actually created.
            TakeSnapShot();
            string name = AddDiagram(package, diagramType);
            if (name != null)
            {
                AddSnapShotCommand();
                return name;
            }
            return null;
        }

        /// <summary>
        /// Returns null instead of throwing when the package is null or the factory fails.
        /// ProcessAddDiagram relies on this to skip the history entry.
        /// </summary>
        public string AddDiagram(Package package, Diagrams.Type diagramType)
        {
            if (package != null)
            {
                Diagram diagram = DiagramFactory.GetFactory().Factory(package, diagramType);
                if (diagram != null)
                {
                    package.AddDiagram(diagram);
                    ChangePackage(package);
                    return diagram.GetName();
                }
            }
            return null;
        }

        /// <summary>
        /// Add a new diagram.
        /// </summary>
        /// <param name="path">The target package path</param>
        /// <returns>Name of the new diagram</returns>
        public string AddDiagram(string path, Diagrams.Type diagramType)
        {
            // Same steps as the package overload, with the package first resolved from the path.
            Package package = GetPackage(path);
            if (package != null)
            {
                Diagram diagram = DiagramFactory.GetFactory().Factory(package, diagramType);
                if (diagram != null)
                {
                    package.AddDiagram(diagram);
                    ChangePackage(package);
                    return diagram.GetName();
                }
            }
            return null;
        }

        /// <summary>
        /// Remove the diagram or modelelement
        /// </summary>
        /// <param name="path">Path of the object to remove</param>
        public void ProcessRemoveObject(string path)
        {
            // An exception from RemoveObject, such as removing the root, skips the history entry.
            TakeSnapShot();
            RemoveObject(path);
            AddSnapShotCommand();
        }

        public void RemoveObject(string path)
        {
            string name = "";
            // Both lookups use the same path. If both succeed, the diagram's name overwrites the
            // element's name.
            ModelElement modelElement = braroBex.GetModelElement(path);
            Diagram diagram = braroBex.GetDiagram(path);
            if (modelElement != null)
            {
                name = modelElement.GetName();
            }
            if (diagram != null)
            {
                name = diagram.GetName();
            }
            // This runs before the null check. IsTopLevelRoot returns false for null, so an
            // unresolved path falls through to the early return.
            if(IsTopLevelRoot(modelElement))
            {
                throw Exceptions.GetInstance().GetException(Exceptions.Type.RemoveTopLevelRootIsNotAllowed);
            }
            if ((modelElement == null) && (diagram == null))
            {
                return;
            }
            // Without a parent package nothing is removed and no notification is sent.
            Package package = braroBex.GetParentPackage(path);
            if (package != null)
            {
                if (modelElement != null)
                {
                    package.RemoveModelElement(name);
                    // The element is detached from its package by name first, then dropped from
                    // the global database by ID, and only then are subscribers told.
                    ModelElementDatabase.GetInstance().RemoveModelElement(modelElement.GetID());
                    RemoveModelElement(modelElement);
                }
                else
                {
                    package.RemoveDiagram(name);
                    // Diagram removal raises no removal event. Only the package-change
                    // notification below reports it.
                    DiagramDatabase.GetInstance().RemoveDiagram(diagram.GetID());
                }
                ChangePackage(package);

            }
        }
        /// <summary>
        /// Rename the diagram or modelelement
        /// </summary>
        /// <param name="path">Path of the object to rename</param>
        /// <param name="newName">New name of the object</param>
        public void ProcessRenameObject(string path, string newName)
        {
            TakeSnapShot();
            RenameObject(path, newName);
            AddSnapShotCommand();
        }
        /// <summary>
        /// The `is` test is false for null, so a path that names a diagram or nothing counts as
        /// not-root.
        /// </summary>
        private bool IsTopLevelRoot(ModelElement modelElement)
        {
            if (modelElement is Package)
            {
                Package package = (Package)modelElement;
                return package.IsRootPackage();
            }
            return false;
        }
        public void RenameObject(string path, string newName)
        {
            string name = "";
            ModelElement modelElement = braroBex.GetModelElement(path);
            Diagram diagram = braroBex.GetDiagram(path);
            if (modelElement != null)
            {
                name = modelElement.GetName();
            }
            if (diagram != null)
            {
                name = diagram.GetName();
            }
            if (IsTopLevelRoot(modelElement))
            {
                throw Exceptions.GetInstance().GetException(Exceptions.Type.RenameTopLevelRootIsNotAllowed);
            }
            // The parent renames its child by old name. Any checks on the new name are left to
            // Package.RenameObject.
            Package package = braroBex.GetParentPackage(path);
            if (package != null)
            {
                package.RenameObject(name, newName);
                // After a successful rename, only the rename notification is raised and the method
                // returns before ChangePackage.
                if (modelElement != null)
                {
                    RenameModelElement(modelElement);
                    return;
                }
                else if (diagram != null)
                {
                    RenameDiagram(diagram);
                    return;
                }
                // Reached only when the path resolved to neither an element nor a diagram.
                ChangePackage(package);
            }
        }

        /// <summary>
        /// Move the modelelement or diagram into another package, the targetObject must be a package.
        /// </summary>
        /// <param name="sourceObject">Path of the source</param>
        /// <param name="targetObject">Path of the target</param>
        public void ProcessMoveObject(string sourceObject, string targetObject)
        {
            TakeSnapShot();
            MoveObject(sourceObject, targetObject);
            AddSnapShotCommand();
        }
        public void MoveObject(string sourceObject, string targetObject)
        {
            // Moving an object onto its own path is a no-op. This comparison is by string only.
            if (sourceObject == targetObject)
            {
                return;
            }

            // The target must resolve to a package. The source package is the parent of the source
            // path, not the source itself.
            Package targetPackage = GetPackage(targetObject);
            Package sourcePackage = braroBex.GetParentPackage(sourceObject);
            ModelElement sourceModelElement = braroBex.GetModelElement(sourceObject);
            Diagram sourceDiagram = braroBex.GetDiagram(sourceObject);

            // If either package is missing, or the source resolves to nothing, the method returns
            // silently.
            if ((targetPackage != null) && (sourcePackage != null))
            {
                if ((sourceModelElement != null) || (sourceDiagram != null))
                {
                    // IsAsender walks up from the target through its parents. Example: moving "A"
                    // into "A/B" visits B, then A, matches the source and throws.
                    if ((sourceModelElement is Package) && (sourceModelElement.IsAsender(targetPackage)))
                    {
                        // A package cannot be moved into its child package
                        throw Exceptions.GetInstance().GetException(Exceptions.Type.InvalidTargetPackage);
                    }
                    try
                    {
                        if (sourceModelElement != null)
                        {
                            // The element is added to the target before it is removed from the
                            // source by name. If the add throws, the source is left untouched.
                            targetPackage.AddModelElement(sourceModelElement);
                            sourcePackage.RemoveModelElement(sourceModelElement.GetName());
                            // Updates the stored package ID so that GetPackage on the element now
                            // resolves to the target.
                            sourceModelElement.SetPackage(targetPackage);
                            ChangePackage(sourcePackage);
                            ChangePackage(targetPackage);
                        }
                        else
                        {
                            // The same add-then-remove order is applied to a diagram.
                            targetPackage.AddDiagram(sourceDiagram);
                            sourcePackage.RemoveDiagram(sourceDiagram.GetName());
                            sourceDiagram.SetPackage(targetPackage);
                            // Both packages are notified, since both of their contents changed.
                            ChangePackage(sourcePackage);
                            ChangePackage(targetPackage);
                        }
                    }
                    catch (Exception exception)
                    {
                        throw exception;
                    }
                }
            }
           
        }

        private void TakeSnapShot()
        {
            // A fresh stream each time. The previous before-image is dropped.
            originalImage = new System.IO.MemoryStream();
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter _binaryFormatter =
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            //Serializing data into memory
            _binaryFormatter.Serialize(originalImage, ModelElementDatabase.GetInstance().GetDatabase());
            // Two objects go into one stream in a fixed order, element database then diagram
            // database. Whatever reads the image has to deserialize them in that order.
            _binaryFormatter.Serialize(originalImage, DiagramDatabase.GetInstance().GetDatabase());
        }
        private void AddSnapShotCommand()
        {
            // The after-image uses the same two-object order as TakeSnapShot, so both images can
            // be read the same way.
            System.IO.Stream modifiedImage = new System.IO.MemoryStream();
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter _binaryFormatter =
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            //Serializing data into memory
            _binaryFormatter.Serialize(modifiedImage, ModelElementDatabase.GetInstance().GetDatabase());
            _binaryFormatter.Serialize(modifiedImage, DiagramDatabase.GetInstance().GetDatabase());

            // The before- and after-images are paired into one history command. This needs
            // TakeSnapShot to have run first for this edit.
            CommandManager.GetIntance().AddCommandToHistory(new CommandSnapShotModelElementDiagramDatabase(originalImage, modifiedImage));
        }
    };
} // end namespace
