/*
 * Tests the model tree, the undo history, saving and opening a project, and saving preferences,
 * all against the singleton model. Each test gets a fresh application from the constructor, which
 * also empties the shared command history. Elements are reached by paths that start at the root
 * name "topLevel" and use tab characters as separators. Saving and preference tests write to
 * uniquely named temp files and delete them in finally blocks. Errors are matched by identity
 * against the instances that Exceptions hands out.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using BraroBex.BraroBex;
using BraroBex.BraroBex.Commands;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.ModelElements;
using BraroBex.BraroBex.Relationships;
using Xunit;

// The model lives in process-wide singletons (ModelElementDatabase, DiagramDatabase, CommandManager, FileManager),
// so the test classes must not run at the same time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BraroBex.Tests
{
    // The model tree (packages, actors, classes), its undo/redo and saving/opening a project.
    public class ModelTests
    {
        private readonly BraroBexApplication application;
        private readonly ModelManager modelManager;
        /// <summary>
        /// Collects every package that the model manager reports as changed, so a test can check
        /// which package an add touched.
        /// </summary>
        private readonly List<Package> changedPackages = new List<Package>();

        /// <summary>
        /// xUnit builds a new instance for each test, so this setup runs before every test and
        /// clears the state that the singletons kept from the previous one.
        /// </summary>
        public ModelTests()
        {
            application = new BraroBexApplication();
            application.Clear();
            CommandManager.GetIntance().ClearHistory();
            modelManager = new ModelManager(application);
            modelManager.AddPackageChangeHandler(changedPackages.Add);
            // The rename and remove notifications get empty handlers, so those events do nothing
            // here.
            modelManager.AddModelElementRenameHandler(delegate { });
            modelManager.AddModelElementRemoveHandler(delegate { });
        }

        /// <summary>
        /// The tests compare with Assert.Same, so they pass only if GetException returns one shared
        /// instance per error type.
        /// </summary>
        private static Exception Expected(Exceptions.Type type)
        {
            return Exceptions.GetInstance().GetException(type);
        }

        [Fact]
        public void AddRenameMoveAndRemoveElementsOfTheModelTree()
        {
            // New names are the kind plus a counter kept per kind: two packages give Package0 and
            // Package1, while the first actor is still Actor0.
            Assert.Equal("Package0", modelManager.AddPackage("topLevel"));
            Assert.Equal("Package1", modelManager.AddPackage("topLevel"));
            Assert.Equal("Actor0", modelManager.AddActor("topLevel"));
            Assert.Equal("Class0", modelManager.AddClass("topLevel\tPackage0"));
            Package package0 = (Package)application.GetModelElement("topLevel\tPackage0");
            // Adding Class0 inside Package0 must report Package0 to the change handler.
            Assert.Contains(package0, changedPackages);
            Assert.Equal(global::BraroBex.BraroBex.ModelElements.Type.Class, application.GetModelElement("topLevel\tPackage0\tClass0").GetModelElementType());

            // Renaming changes the element's path, so the old path no longer resolves.
            modelManager.RenameObject("topLevel\tActor0", "Customer");
            ModelElement customer = application.GetModelElement("topLevel\tCustomer");
            Assert.IsType<Actor>(customer);
            Assert.Null(application.GetModelElement("topLevel\tActor0"));

            // Moving keeps the same object but changes its owner, so the root package must no
            // longer list it.
            modelManager.MoveObject("topLevel\tCustomer", "topLevel\tPackage0");
            Assert.Same(customer, application.GetModelElement("topLevel\tPackage0\tCustomer"));
            Assert.Same(package0, customer.GetPackage());
            Assert.DoesNotContain(customer, application.GetRootPackage().GetModelElements());

            // The ID is read before removal because the element can't be found by path afterwards,
            // and the database check needs it.
            uint classID = package0.FindModelElement("Class0").GetID();
            modelManager.RemoveObject("topLevel\tPackage0\tClass0");
            Assert.Null(application.GetModelElement("topLevel\tPackage0\tClass0"));
            Assert.False(ModelElementDatabase.GetInstance().ContainModelElement(classID));
        }

        [Fact]
        public void RenamesAndMovesThatBreakTheTreeAreRefused()
        {
            modelManager.AddPackage("topLevel");
            modelManager.AddClass("topLevel");
            // The nested package is also named Package0, since names only have to be unique within
            // one package.
            modelManager.AddPackage("topLevel\tPackage0");

            Exception duplicate = Assert.ThrowsAny<Exception>(() => modelManager.RenameObject("topLevel\tClass0", "Package0"));
            Assert.Same(Expected(Exceptions.Type.DuplicatedNameInSamePackage), duplicate);
            Exception empty = Assert.ThrowsAny<Exception>(() => modelManager.RenameObject("topLevel\tClass0", ""));
            Assert.Same(Expected(Exceptions.Type.NullStringIsNotAllowed), empty);
            Exception root = Assert.ThrowsAny<Exception>(() => modelManager.RenameObject("topLevel", "other"));
            Assert.Same(Expected(Exceptions.Type.RenameTopLevelRootIsNotAllowed), root);
            // Moving a package into its own child package is refused.
            Exception intoChild = Assert.ThrowsAny<Exception>(() => modelManager.MoveObject("topLevel\tPackage0", "topLevel\tPackage0\tPackage0"));
            Assert.Same(Expected(Exceptions.Type.InvalidTargetPackage), intoChild);

            // The refused calls must leave the tree as it was.
            Assert.NotNull(application.GetModelElement("topLevel\tClass0"));
            Assert.NotNull(application.GetModelElement("topLevel\tPackage0\tPackage0"));
        }

        [Fact]
        public void UndoAndRedoAnAddedClass()
        {
            // ProcessAddClass records a command in CommandManager, which is what lets Undo and
            // Redo reverse and replay the add.
            string name = modelManager.ProcessAddClass("topLevel");
            Assert.NotNull(application.GetModelElement("topLevel\t" + name));

            CommandManager.GetIntance().Undo(application);
            Assert.Null(application.GetModelElement("topLevel\t" + name));
            Assert.True(CommandManager.GetIntance().CanRedo());

            CommandManager.GetIntance().Redo(application);
            Assert.IsType<Class>(application.GetModelElement("topLevel\t" + name));
            // Only one command was recorded, so after redoing it nothing is left to redo.
            Assert.False(CommandManager.GetIntance().CanRedo());
        }

        [Fact]
        public void OperationsAndTheirParametersAreParsedAndRejected()
        {
            ModelElement shop = application.GetModelElement("topLevel\t" + modelManager.AddClass("topLevel"));

            // The second argument is the operation's index. Parsing normalizes the spacing: "id :
            // int" becomes "id:int" and ") : bool" becomes "):bool". It keeps the in and out
            // directions and accepts "flag" with no type, so three parameters result.
            shop.ParseClassOperation("+ find(in id : int, out name:string, flag) : bool", 0);
            Assert.Equal("+ find(in id:int, out name:string, flag):bool", shop.GetClassOperationTextAt(0));
            Assert.Equal(3, shop.GetClassOperations()[0].GetParameters().Count);
            shop.ParseClassOperation("close() : void", 1);
            Assert.Equal("close():void", shop.GetClassOperationTextAt(1));

            // Giving a parameter two directions ("in out") is a syntax error.
            Exception bad = Assert.ThrowsAny<Exception>(() => shop.ParseClassOperation("find(in out x)", 1));
            Assert.Same(Expected(Exceptions.Type.InvalidParameterSyntax), bad);
            // The count is still 2, so the rejected text added no operation.
            Assert.Equal(2, shop.GetClassOperations().Count);
        }

        [Fact]
        public void SaveAndOpenRestoresTheModel()
        {
            // A GUID in the name keeps runs from clashing with each other or with files left
            // behind.
            string path = Path.Combine(Path.GetTempPath(), "BraroBexModelTests_" + Guid.NewGuid() + ".bbx");
            try
            {
                modelManager.AddPackage("topLevel");
                string className = modelManager.AddClass("topLevel\tPackage0");
                application.GetModelElement("topLevel\tPackage0\t" + className).ParseClassOperation("pay(amount:int)", 0);
                Package root = application.GetRootPackage();
                // AddDiagram returns the new diagram's name, and FindDiagram looks the diagram up
                // by that name.
                UseCaseDiagram diagram = (UseCaseDiagram)root.FindDiagram(modelManager.AddDiagram(root, global::BraroBex.BraroBex.Diagrams.Type.UseCaseDiagram));
                // The link starts at the first use case, is added to the diagram, and only then
                // gets its end at the second use case.
                Link include = new Link(diagram, diagram.AddUseCase(new Point(40, 60)), RelationshipFactory.GetFactory().Factory(Relationship.Type.Include));
                diagram.AddNewLink(include);
                include.SetEndLocation(diagram.AddUseCase(new Point(400, 60)));
                FileManager.GetIntance().Save(application, path);

                // New empties the model, so the assertions after Open can only pass if the data
                // came from the file.
                FileManager.GetIntance().New(application);
                Assert.Null(application.GetModelElement("topLevel\tPackage0"));

                FileManager.GetIntance().Open(application, path);
                ModelElement opened = application.GetModelElement("topLevel\tPackage0\t" + className);
                Assert.IsType<Class>(opened);
                Assert.Equal("pay(amount:int)", opened.GetClassOperationTextAt(0));
                Diagram reopened = application.GetRootPackage().FindDiagram(diagram.GetName());
                Assert.Equal(2, reopened.GetLocations().Count(l => l is LocationUseCase));
                Assert.Equal(Relationship.Type.Include, Assert.Single(reopened.GetLinks()).GetRelationship().GetRelationshipType());
                // A freshly opened project counts as unchanged, and the file manager keeps its
                // path for later saves.
                Assert.False(application.HasDirtyData());
                Assert.Equal(path, FileManager.GetIntance().GetFleName());

                // a file holding an object of a type that is not the model's is refused before that object is made
                using (FileStream file = File.Create(path))
                    new BinaryFormatter().Serialize(file, new NotOfTheModel());
                Exception refused = Assert.ThrowsAny<Exception>(() => FileManager.GetIntance().Open(application, path));
                Assert.Same(Expected(Exceptions.Type.InvalidFileForBraroBex), refused);
                Assert.False(NotOfTheModel.Made);
                // The refused file leaves the project that was loaded before in place.
                Assert.IsType<Class>(application.GetModelElement("topLevel\tPackage0\t" + className));
            }
            finally
            {
                // The temp file is deleted even when an assertion fails.
                File.Delete(path);
            }
        }

        /// <summary>
        /// Serializable lets BinaryFormatter write this type. Its OnDeserialized callback runs only
        /// when an instance is actually rebuilt from a stream.
        /// </summary>
        [Serializable]
        private class NotOfTheModel
        {
            /// <summary>
            /// Static, so the flag can be checked after Open throws. Nothing resets it, so it only
            /// stays false while no code deserializes this type.
            /// </summary>
            public static bool Made;

            [OnDeserialized]
            private void OnDeserialized(StreamingContext context)
            {
                Made = true;
            }
        }

        // An opened or new project starts with no undo history, so Undo cannot bring the previous project back.
        [Fact]
        public void OpenAndNewStartWithAnEmptyUndoHistory()
        {
            string path = Path.Combine(Path.GetTempPath(), "BraroBexModelTests_" + Guid.NewGuid() + ".bbx");
            try
            {
                // The empty project is saved first, so the class added next exists only in the
                // unsaved state that Open replaces.
                FileManager.GetIntance().Save(application, path);
                modelManager.ProcessAddClass("topLevel");
                FileManager.GetIntance().Open(application, path);
                Assert.False(CommandManager.GetIntance().CanUndo());

                // A second command is recorded, so the check after New does not rely on the
                // history Open already cleared.
                modelManager.ProcessAddClass("topLevel");
                FileManager.GetIntance().New(application);
                Assert.False(CommandManager.GetIntance().CanUndo());
            }
            finally
            {
                File.Delete(path);
            }
        }

        // What MainForm's SavePreference (on closing) writes and LoadPreference (on start) reads back.
        [Fact]
        public void PreferencesAreSavedAndReadBack()
        {
            // The properties object is process-wide, so the original guideline unit is kept and
            // restored in finally to stop the change leaking into other tests.
            BraroBexProperties properties = BraroBexProperties.GetInstance();
            string path = Path.Combine(Path.GetTempPath(), "BraroBexPreference_" + Guid.NewGuid() + ".dat");
            int unit = properties.GetGuidelineUnit();
            try
            {
                // The value is raised by 5 so that the saved value differs from the current one.
                properties.SetGuidelineUnit(unit + 5);
                using (FileStream file = File.Create(path))
                    properties.SerializeObjectTo(file);
                // The old value is put back before reading, so the assertion can only pass if
                // DeserializeObjectFrom loads unit + 5 from the file.
                properties.SetGuidelineUnit(unit);

                properties.DeserializeObjectFrom(path);
                Assert.Equal(unit + 5, properties.GetGuidelineUnit());
            }
            finally
            {
                properties.SetGuidelineUnit(unit);
                File.Delete(path);
            }
        }
    }
}
