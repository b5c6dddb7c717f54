/*
 * Picks the property control that matches a diagram, location, link or model element. It is a
 * single shared instance, created lazily on the first GetFactory call. Every control it builds
 * receives the form manager that was last passed to SetFormManager. For locations and links, the
 * order of the type tests decides the result, and controls for non-editable items fall back to
 * FormDummy.
 */
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.ModelElements;
using BraroBex.BraroBex.Diagrams.Links;
using BraroBex.BraroBex.Relationships;
using BraroBex.UI.Forms;
using System.Windows.Forms;

namespace BraroBex.UI.Forms
{
    class FormFactory
    {
     
        private static FormFactory factory;
        private FormManager formManager;

        public static FormFactory GetFactory()
        {
            if (factory == null)
            {
                factory = new FormFactory();
            }
            return factory;
        }

        /// <summary>
        /// Controls built before this call receive a null manager.
        /// </summary>
        public void SetFormManager(FormManager formManager)
        {
            this.formManager = formManager;
        }

        public UserControl Factory(Diagram diagram)
        {
            return new FormPropertyDiagram(formManager, diagram);
        }

        /// <summary>
        /// Order matters here. A behavioral state gets FormPropertyLocation even when it is not
        /// editable, because it is tested before IsEditable. Class and actor locations share
        /// FormPropertyClass. A null location fails every type test and throws at IsEditable.
        /// </summary>
        public UserControl Factory(Location location)
        {
            UserControl userControl = null;
            if (location is LocationBehavioralState)
            {
                userControl = new FormPropertyLocation(formManager, location);
            }
            else if (location is LocationClass ||
                location is LocationActor)
            {
                userControl = new FormPropertyClass(formManager, location);
            }

            else if (location is LocationInlineInteraction)
            {
                userControl = new FormInlineInteraction(formManager, location);
            }
            else if (location.IsEditable())
            {
                userControl = new FormPropertyLocation(formManager, location);
            }
            else
            {
                userControl = new FormDummy(formManager, location);
            }
            return userControl;
        }

        public UserControl Factory(Link link)
        {
            UserControl userControl = null;
            // A link carrying a behavioral transition gets FormPropertyLink whether or not the
            // link is editable.
            if (link.GetRelationship() is BehavioralTransition)
            {
                userControl = new FormPropertyLink(formManager, link);
            }
            else if (link.IsEditable())
            {
                userControl = new FormPropertyLink(formManager, link);
            }
            else
            {
                userControl = new FormDummy(formManager, link);
            }
            return userControl;
        }

        /// <summary>
        /// The root package gets FormDummy, other packages get FormPropertyPackage, and every
        /// non-package element gets FormPropertyClass.
        /// </summary>
        public UserControl Factory(ModelElement modelElement)
        {
            if (modelElement is Package)
            {
                Package package = (Package)modelElement;
                if (package.IsRootPackage())
                {
                    return new FormDummy(formManager, modelElement);
                }
                return new FormPropertyPackage(formManager, (Package)modelElement);
            }
            return new FormPropertyClass(formManager, modelElement);
        }

        /// <summary>
        /// Returns null for every relationship, so callers have to handle a null control.
        /// </summary>
        public UserControl Factory(Relationship relationship)
        {
            return null;
        }
    }
}
