/*
 * Creates model elements of four kinds through a singleton that is built on first use. Each
 * element gets an ID popped from ModelElementDatabase and is added to that database. Factory
 * chooses the first name not already in the target package by adding a counter to a per-type
 * prefix. FactoryRootPackage builds a package with no parent and marks it as the root.
 */
using System;
using System.Windows.Forms;

namespace BraroBex.BraroBex.ModelElements
{
    public class ModelElementFactory
    {
        private static ModelElementFactory factory = null;

        /// <summary>
        /// The instance is built on the first call, and every later call returns that same
        /// instance.
        /// </summary>
        public static ModelElementFactory GetFactory()
        {
            if (factory == null)
            {
                factory = new ModelElementFactory();
            }
            return factory;
        }
        /// <summary>
        /// Types other than the four listed get the prefix "Unknown".
        /// </summary>
        private string GetInitialName(Type type)
        {
            string name;
            switch (type)
            {
                case Type.Actor:
                    name = "Actor";
                    break;
                case Type.Package:
                    name = "Package";
                    break;
                case Type.UseCase:
                    name = "UseCase";
                    break;
                case Type.Class:
                    name = "Class";
                    break;
                default:
                    name = "Unknown";
                    break;
            }
            return name;
        }

        private ModelElement CreateModelElement(Type type,Package package,string name)
        {
            ModelElement modelElement;
            // The ID is taken before the type is checked, so an unsupported type still uses up one
            // ID and returns null.
            uint id = ModelElementDatabase.GetInstance().PopModelElementID();
            switch (type)
            {
                case Type.Actor:
                    modelElement = new Actor(id,package,name);
                    break;
                case Type.Package:
                    modelElement = new Package(id,package,name);
                    break;
                case Type.UseCase:
                    modelElement = new UseCase(id,package,name);
                    break;
                case Type.Class:
                    modelElement = new Class(id,package,name);
                    break;
                default:
                    modelElement = null;
                    break;
            }
            // register to database
            if(modelElement!= null)
            {
                ModelElementDatabase.GetInstance().AddModelElement(modelElement);
            }
            return modelElement;
        }

        public ModelElement Factory(Package package,Type type)
        {
            string name;
            string initialName = GetInitialName(type);
            int count = 0;

            // The package must not be null. Names are tried in order: if Class0 and Class1 already
            // exist, Class2 is returned. The method returns null only if every counter below
            // Int32.MaxValue is taken.
            for (count = 0; count < Int32.MaxValue; count++)
            {
                name = initialName + count;
                if (package.FindModelElement(name) == null)
                {
                    return CreateModelElement(type,package,name);
                }
            }
            return null;
        }
        public ModelElement FactoryRootPackage()
        {
            // The cast below holds because the Package case always builds a Package.
            ModelElement modelElement = CreateModelElement(Type.Package, null, "topLevel");
            Package rootPanel = (Package)modelElement;
            rootPanel.SetIsRootPackage(true);
            return modelElement;
        }
   }
}
