/*
 * Holds the editor's session state as numeric IDs (root package, current package, current diagram
 * and the object shown on opening) and resolves them through the singleton diagram and model
 * element databases whenever they are asked for. Tab-separated paths starting at "topLevel" are
 * walked package by package to find packages, model elements and diagrams. Saving writes the six
 * state values and then the four databases to one stream with BinaryFormatter, and loading reads
 * them back in exactly that order through a binder that limits which types may be created. A
 * separate flag records unsaved changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;

using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.ModelElements;
using BraroBex.BraroBex.Relationships;
using BraroBex.BraroBex.Stereotypes;

namespace BraroBex.BraroBex
{
    /// <summary>
    /// Keeps IDs rather than object references, so every getter looks its object up again and sees
    /// whatever the databases currently hold.
    /// </summary>
    [Serializable()]
    public class BraroBexApplication
    {
        /// <summary>
        /// ID of the package created by the factory at construction or Clear, or the one read from
        /// a project file.
        /// </summary>
        private uint rootPackageID;
        private uint currentPackageID;
        private uint currentDiagramID;

        private bool hasDirtyData;

        /// <summary>
        /// currentDiagramID only counts when this is true; it stays false from construction until
        /// SetCurrentDiagram or a load sets it.
        /// </summary>
        private bool currentDiagramIDIsSet;

        // This object will be shown whenever BraroBex opens
        private uint currentObjectID;
        /// <summary>
        /// Chooses which database currentObjectID is resolved in: the diagram database for Diagram,
        /// the model element database otherwise.
        /// </summary>
        private ObjectType currentObjectType;

        // A project file may come from someone else: it may hold only the model's own types and the collections and values they keep.
        private sealed class ProjectFileBinder : SerializationBinder
        {
            /// <summary>
            /// Non-generic entries are matched as they are; generic entries are open definitions,
            /// matched against the definition of a closed type. The last entry is the generic
            /// definition of the comparer type behind EqualityComparer&lt;uint&gt;.Default, which a
            /// serialized Dictionary keyed by uint carries with it.
            /// </summary>
            private static readonly System.Type[] allowedTypes = { typeof(uint), typeof(bool), typeof(string), typeof(Point), typeof(Rectangle),
                typeof(List<>), typeof(Dictionary<,>), typeof(KeyValuePair<,>), EqualityComparer<uint>.Default.GetType().GetGenericTypeDefinition() };

            public override System.Type BindToType(string assemblyName, string typeName)
            {
                // Builds an assembly-qualified name from the two parts the formatter supplies; an
                // unresolvable name gives null and is rejected like a disallowed type.
                System.Type type = System.Type.GetType(typeName + ", " + assemblyName);
                if (type == null || !IsAllowed(type))
                {
                    // DeserializeObjectFrom catches this and rethrows its own invalid-file
                    // exception.
                    throw new SerializationException("Unexpected type in project file: " + typeName);
                }
                return type;
            }

            /// <summary>
            /// Any type from this binder's own assembly passes. Any other type must be listed, and
            /// each of its generic arguments must pass in turn; for example Dictionary&lt;uint,
            /// string&gt; passes because Dictionary&lt;,&gt;, uint and string are all listed, while
            /// List&lt;object&gt; fails on object.
            /// </summary>
            private static bool IsAllowed(System.Type type)
            {
                if (type.Assembly == typeof(ProjectFileBinder).Assembly)
                {
                    return true;
                }
                if (Array.IndexOf(allowedTypes, type.IsGenericType ? type.GetGenericTypeDefinition() : type) < 0)
                {
                    return false;
                }
                foreach (System.Type argument in type.GetGenericArguments())
                {
                    if (!IsAllowed(argument))
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        public BraroBexApplication()
        {
            // The factory creates the root package; both the current package and the object shown
            // on opening start there.
            Package rootPackage = (Package)ModelElementFactory.GetFactory().FactoryRootPackage();
            Package currentPackage = rootPackage;
            rootPackageID = rootPackage.GetID();
            currentPackageID = currentPackage.GetID();



            currentObjectID = rootPackage.GetID();
            currentObjectType = ObjectType.ModelElement;
        }

        /// <summary>
        /// If the stored object cannot be found (the lookup throws), the root package is reported
        /// as a model element instead. An exception from that fallback lookup is not caught here.
        /// </summary>
        public void GetCurrentObject(out ObjectType objectType,
            out Diagram diagram, out ModelElement modelElement)
        {
            try
            {
                objectType = currentObjectType;
                if (objectType == ObjectType.Diagram)
                {
                    diagram = DiagramDatabase.GetInstance().GetDiagramByID(currentObjectID);
                    modelElement = null;
                }
                else
                {
                    diagram = null;
                    modelElement = ModelElementDatabase.GetInstance().GetModelElementByID(currentObjectID);
                }
            }
            catch (Exception)
            {
                objectType = ObjectType.ModelElement;
                modelElement = GetRootPackage();
                diagram = null;
            }
        }

        public void SetCurrentObject(Diagram diagram)
        {
            currentObjectType = ObjectType.Diagram;
            currentObjectID = diagram.GetID();
        }

        public void SetCurrentObject(ModelElement modelElement)
        {
            currentObjectType = ObjectType.ModelElement;
            currentObjectID = modelElement.GetID();
        }

        public void SetCurrentDiagram(Diagram diagram)
        {
            this.currentDiagramID = diagram.GetID();
            currentDiagramIDIsSet = true;
        }

        /// <summary>
        /// Returns null when no diagram has been set, or when the stored diagram is no longer in
        /// the database, for example after it was deleted or the databases were cleared.
        /// </summary>
        public Diagram GetCurrentDiagram()
        {
            if (currentDiagramIDIsSet)
            {
                if (DiagramDatabase.GetInstance().ContainDiagram(this.currentDiagramID))
                {
                    return DiagramDatabase.GetInstance().GetDiagramByID(this.currentDiagramID);
                }
                else
                {
                    return null; // Current diagram might be deleted
                }
            }
            return null;
        }

        public void SetCurrentPackage(Package package)
        {
            currentPackageID = package.GetID();
        }

        public Package GetCurrentPackage()
        {
            return (Package)ModelElementDatabase.GetInstance().GetModelElementByID(this.currentPackageID);
        }

        public Package GetRootPackage()
        {
            return (Package)ModelElementDatabase.GetInstance().GetModelElementByID(this.rootPackageID);
        }

        /// <summary>
        /// Returns the package that would contain the last path segment, without checking that
        /// segment exists. For "topLevel\tA\tB" it returns package A found in the root; for
        /// "topLevel" alone the loop never runs and the root is returned. Null comes back if the
        /// first segment is not "topLevel" or any middle segment is missing or not a package.
        /// </summary>
        public Package GetParentPackage(string path)
        {

            Regex tab = new Regex("\t");

            Package package = null;

            string[] paths = tab.Split(path);
            if (paths.Length <= 0)
            {
                return null;
            }

            if (paths[0] != "topLevel")
            {
                return null;
            }

            package = GetRootPackage();

            for (int i = 1; i < paths.Length - 1; i++)
            {
                ModelElement me = package.FindModelElement(paths[i]);
                if (me == null || !(me is Package))
                {
                    return null;
                }
                package = (Package)me;
                me = null;
            }

            return package;

        }

        /// <summary>
        /// Same walk as GetParentPackage, but then looks the last segment up in the package
        /// reached; "topLevel" alone returns the root package itself.
        /// </summary>
        public ModelElement GetModelElement(string path)
        {
            Regex tab = new Regex("\t");

            Package package = null;

            string[] paths = tab.Split(path);
            if (paths.Length <= 0)
            {
                return null;
            }

            if (paths[0] != "topLevel")
            {
                return null;
            }

            package = GetRootPackage();

            if (paths.Length <= 1)
            {
                return package;
            }


            for (int i = 1; i < paths.Length - 1; i++)
            {
                ModelElement me = package.FindModelElement(paths[i]);
                if (me == null || !(me is Package))
                {
                    return null;
                }
                package = (Package)me;
                me = null;
            }

            ModelElement modelElement = package.FindModelElement(paths[paths.Length - 1]);
            if (modelElement != null)
            {
                return modelElement;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Unlike GetModelElement there is no single-segment case, so "topLevel" alone searches the
        /// root package for a diagram named "topLevel".
        /// </summary>
        public Diagram GetDiagram(string path)
        {
            Regex tab = new Regex("\t");

            Package package = null;

            string[] paths = tab.Split(path);
            if (paths.Length <= 0)
            {
                return null;
            }

            if (paths[0] != "topLevel")
            {
                return null;
            }

            package = GetRootPackage();

            for (int i = 1; i < paths.Length - 1; i++)
            {
                ModelElement me = package.FindModelElement(paths[i]);
                if (me == null || !(me is Package))
                {
                    return null;
                }
                package = (Package)me;
                me = null;
            }


            Diagram diagram = package.FindDiagram(paths[paths.Length - 1]);
            if (diagram != null)
            {
                return diagram;
            }
            else
            {
                return null;
            }

        }
            
        #region Save/Load application
        /// <summary>
        /// Everything is read into locals first, so a read or cast that fails leaves the databases
        /// and this object's IDs untouched. Any exception inside the try is turned into the
        /// invalid-file exception, so the method either returns true or throws. Failures while
        /// opening the file happen before the try and are not converted.
        /// </summary>
        public bool DeserializeObjectFrom(string filename)
        {
            FileStream fs = File.Open(filename, FileMode.Open);

            try
            {
                BinaryFormatter bFormatter = new BinaryFormatter();
                bFormatter.Binder = new ProjectFileBinder();
                // The read order must match the write order in SerializeObjectTo exactly; each
                // cast assumes the next object in the stream has that type.
                uint rootPackageID = (uint)bFormatter.Deserialize(fs);
                uint currentPackageID = (uint)bFormatter.Deserialize(fs);
                uint currentDiagramID = (uint)bFormatter.Deserialize(fs);
                bool currentDiagramIDIsSet = (bool)bFormatter.Deserialize(fs);
                ObjectType currentObjectType = (ObjectType)bFormatter.Deserialize(fs);
                uint currentObjectID = (uint)bFormatter.Deserialize(fs);
                Dictionary<uint, Diagram> diagrams = (Dictionary<uint, Diagram>)bFormatter.Deserialize(fs);
                Dictionary<uint, ModelElements.ModelElement> modelElements = (Dictionary<uint, ModelElements.ModelElement>)bFormatter.Deserialize(fs);
                Dictionary<uint, Relationship> relationships = (Dictionary<uint, Relationship>)bFormatter.Deserialize(fs);
                Dictionary<uint, Stereotype> stereotypes = (Dictionary<uint, Stereotype>)bFormatter.Deserialize(fs);

                DiagramDatabase.GetInstance().ReplaceDatabase(diagrams);
                // Runs right after the diagrams are replaced, before the other databases are
                // swapped in.
                DiagramDatabase.GetInstance().CleanUpAllDiagramInvalidLocationsAndLinks();

                ModelElementDatabase.GetInstance().ReplaceDatabase(modelElements);


                RelationshipDatabase.GetInstance().ReplaceDatabase(relationships);


                StereotypeDatabase.GetInstance().ReplaceDatabase(stereotypes);

                // IDs are copied over only after all four databases have been replaced, so they
                // point into the newly loaded data.
                this.rootPackageID = rootPackageID;
                this.currentPackageID = currentPackageID;
                this.currentDiagramID = currentDiagramID;
                this.currentDiagramIDIsSet = currentDiagramIDIsSet;
                this.currentObjectType = currentObjectType;
                this.currentObjectID = currentObjectID;
            }
            catch (Exception)
            {
                throw Exceptions.GetInstance().GetException(Exceptions.Type.InvalidFileForBraroBex);
            }
            finally
            {
                fs.Close();
            }
            return true;

        }

        /// <summary>
        /// Writes ten objects in sequence: the six state values, then the diagram, model element,
        /// relationship and stereotype databases. The stream passed in is always closed on return,
        /// so the caller cannot write to it afterwards. Any failure while writing becomes the
        /// save-failed exception, which may leave a partly written file.
        /// </summary>
        public void SerializeObjectTo(FileStream targetFile)
        {
            BinaryFormatter bFormatter = new BinaryFormatter();
            // Diagram states are reset before anything is written, so the saved diagrams do not
            // carry them.
            DiagramDatabase.GetInstance().ResetAllDiagramStates();

            try
            {
                bFormatter.Serialize(targetFile, rootPackageID);
                bFormatter.Serialize(targetFile, currentPackageID);
                bFormatter.Serialize(targetFile, currentDiagramID);
                bFormatter.Serialize(targetFile, currentDiagramIDIsSet);
                bFormatter.Serialize(targetFile, currentObjectType);
                bFormatter.Serialize(targetFile, currentObjectID);
                bFormatter.Serialize(targetFile, DiagramDatabase.GetInstance().GetDatabase());
                bFormatter.Serialize(targetFile, ModelElementDatabase.GetInstance().GetDatabase());
                bFormatter.Serialize(targetFile, RelationshipDatabase.GetInstance().GetDatabase());
                bFormatter.Serialize(targetFile, StereotypeDatabase.GetInstance().GetDatabase());
            }
            catch (Exception)
            {
                throw Exceptions.GetInstance().GetException(Exceptions.Type.DatabaseCorruptedFileSaveFailed);
            }
            finally
            {
                targetFile.Close();
            }
        }

        #endregion

        #region Dirty Data
        /// <summary>
        /// Called to mark the current data as saved; nothing in this class sets or clears the flag
        /// by itself, including load, save and Clear.
        /// </summary>
        public void CommitDirtyData()
        {
            hasDirtyData = false;
        }

        public void MakeDirtyData()
        {
            hasDirtyData = true;
        }

        public bool HasDirtyData()
        {
            return hasDirtyData;
        }

        #endregion

        #region Cleanup
        /// <summary>
        /// Empties the diagram, relationship and model element databases, then creates a new root
        /// package and points the current package and the object shown on opening at it, as the
        /// constructor does.
        /// </summary>
        public void Clear()
        {
            DiagramDatabase.GetInstance().Clear();
            RelationshipDatabase.GetInstance().Clear();
            ModelElementDatabase.GetInstance().Clear();

            Package rootPackage = (Package)ModelElementFactory.GetFactory().FactoryRootPackage();
            Package currentPackage = rootPackage;
            rootPackageID = rootPackage.GetID();
            currentPackageID = currentPackage.GetID();



            currentObjectID = rootPackage.GetID();
            currentObjectType = ObjectType.ModelElement;
        }


        #endregion
    }
}
