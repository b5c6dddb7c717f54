/*
 * A lazily created singleton table that maps each error kind to one pre-built Exception with a
 * user-facing message. Callers throw the object returned by GetException. IsValidException later
 * tells these known errors apart from any other exception by checking whether the object is one of
 * the table's instances. Because each kind always maps to the same object, repeated throws reuse
 * one instance, and each throw overwrites its stack trace.
 */
using System;
using System.Collections.Generic;

namespace BraroBex.BraroBex
{
    class Exceptions
    {
        /// <summary>
        /// Created on first call to GetInstance. There is no locking, so two threads calling it for
        /// the first time at once could each create a table.
        /// </summary>
        private static Exceptions instance;
        /// <summary>
        /// Holds one entry for each of the 34 Type members, which the constructor adds.
        /// </summary>
        private Dictionary<Exceptions.Type, Exception> exceptions;

        /// <summary>
        /// Every member has a matching entry, so GetException succeeds for any declared value. An
        /// integer cast to Type that is not a member throws KeyNotFoundException instead.
        /// </summary>
        public enum Type
        {
            DiagramNotFoundInDB,
            ModelElementNotFoundInDB,
            ModelElementHasBeenDeleted,
            NoAppropiateEditorForDiagram,
            NoAppropiateVisibleForLocation,
            NoAppropiateVisibleForLink,
            DuplicatedNameInSamePackage,
            NullStringIsNotAllowed,
            RenameTopLevelRootIsNotAllowed,
            RemoveTopLevelRootIsNotAllowed,
            InvalidFileForBraroBex,
            InvalidFileForBraroBexPreference,
            RelationshipNotFoundInDB,
            LocationNotFoundInDiagram,
            LinkNotFoundInDiagram,
            UnsupportToolTypeHasBeenChosen,
            DatabaseCorruptedFileSaveFailed,
            TextItemNotFoundInLocation,
            UpdateFormEventAndFormTypeMismatch,
            EditorTypeMismatch,
            InputTextIsNotValidActionsOrActivities,
            InputTextIsNotValidEntryAction,
            InputTextIsNotValidExitAction,
            InputTextIsNotValidInternalAction,
            InputTextIsNotValidActivity,
            InvalidClassAttributeSyntax,
            InvalidMultiplicitySyntax,
            InvalidParameterSyntax,
            InvalidClassOperationSyntax,
            InvalidTargetPackage,
            InvalidClassModelElement,
            InvalidPackageModelElement,
            DragAndDropIsNotSupportedForThisDiagram,
            Unknown
        }

        public static Exceptions GetInstance()
        {
            if (instance == null)
            {
                instance = new Exceptions();
            }

            return instance;
        }

        /// <summary>
        /// Dictionary.Add throws on a repeated key, so listing a type twice here would make the
        /// first GetInstance call fail.
        /// </summary>
        private Exceptions()
        {
            exceptions = new Dictionary<Exceptions.Type, Exception>();
            exceptions.Add(Exceptions.Type.DiagramNotFoundInDB, new Exception("Diagram not found in DB."));
            exceptions.Add(Exceptions.Type.ModelElementNotFoundInDB, new Exception("Model element not found in DB."));
            exceptions.Add(Exceptions.Type.ModelElementHasBeenDeleted, new Exception("Model element has been deleted."));
            exceptions.Add(Exceptions.Type.NoAppropiateEditorForDiagram, new Exception("No appropicate editor for diagram."));
            exceptions.Add(Exceptions.Type.NoAppropiateVisibleForLocation, new Exception("No appropicate visible for location."));
            exceptions.Add(Exceptions.Type.NoAppropiateVisibleForLink, new Exception("No appropicate visible for link."));    
            exceptions.Add(Exceptions.Type.DuplicatedNameInSamePackage, new Exception("Duplicated name in same package."));
            exceptions.Add(Exceptions.Type.NullStringIsNotAllowed, new Exception("Null string is not allowed."));
            exceptions.Add(Exceptions.Type.RenameTopLevelRootIsNotAllowed, new Exception("Rename top level root is not allowed."));
            exceptions.Add(Exceptions.Type.RemoveTopLevelRootIsNotAllowed, new Exception("Remove top level root is not allowed."));
            exceptions.Add(Exceptions.Type.InvalidFileForBraroBex, new Exception("Invalid file for BraroBex."));
            exceptions.Add(Exceptions.Type.InvalidFileForBraroBexPreference, new Exception("Invalid file for BraroBex preference."));
            exceptions.Add(Exceptions.Type.RelationshipNotFoundInDB, new Exception("Relationship not found in DB."));
            exceptions.Add(Exceptions.Type.LocationNotFoundInDiagram, new Exception("Location not found in diagram."));
            exceptions.Add(Exceptions.Type.LinkNotFoundInDiagram, new Exception("Link not found in diagram."));
            exceptions.Add(Exceptions.Type.UnsupportToolTypeHasBeenChosen, new Exception("Unsupport tool type has been chosen."));
            exceptions.Add(Exceptions.Type.DatabaseCorruptedFileSaveFailed, new Exception("Database corrupted and file save falied."));
            exceptions.Add(Exceptions.Type.TextItemNotFoundInLocation, new Exception("Text item not found in location."));
            exceptions.Add(Exceptions.Type.UpdateFormEventAndFormTypeMismatch, new Exception("Update form event and form type mismatch."));
            exceptions.Add(Exceptions.Type.EditorTypeMismatch, new Exception("Editor type mismatch."));
            // Messages use \n line breaks so the dialog shows the expected syntax example on its
            // own lines.
            exceptions.Add(Exceptions.Type.InputTextIsNotValidActionsOrActivities, new Exception("Input text is not valid actions or activities \ne.g. \nevent / action or \ndo / something."));
            exceptions.Add(Exceptions.Type.InputTextIsNotValidEntryAction, new Exception("Input text is not valid entry action \ne.g. \nentry / action."));
            exceptions.Add(Exceptions.Type.InputTextIsNotValidExitAction, new Exception("Input text is not valid exit action \ne.g. \nexit / action."));
            exceptions.Add(Exceptions.Type.InputTextIsNotValidInternalAction, new Exception("Input text is not valid internal action\ne.g. \nevent / action."));
            exceptions.Add(Exceptions.Type.InputTextIsNotValidActivity, new Exception("Input text is not valid activity\ne.g. \ndo / something."));
            exceptions.Add(Exceptions.Type.InvalidClassAttributeSyntax, new Exception("Invalid class attribute syntax\ne.g. \nname : type [multiplicity] = initial value."));
            exceptions.Add(Exceptions.Type.InvalidMultiplicitySyntax, new Exception("Invalid multiplicity syntax!\nvalid syntax e.g. \n2 or 1..2, etc."));
            exceptions.Add(Exceptions.Type.InvalidParameterSyntax, new Exception("Invalid parameter syntax!\nvalid syntax e.g.\nin&out parameter:type or parameter:type etc."));
            exceptions.Add(Exceptions.Type.InvalidClassOperationSyntax, new Exception("Invalid class operation syntax!\nvalid syntax e.g.\nname(parameter:type, parameter:type):return value etc."));
            exceptions.Add(Exceptions.Type.InvalidTargetPackage, new Exception("Target package is a descendant of the source package."));
            exceptions.Add(Exceptions.Type.InvalidClassModelElement, new Exception("Only actor or class are allowed to drop here."));
            exceptions.Add(Exceptions.Type.InvalidPackageModelElement, new Exception("Only package is allowed to drop here."));
            exceptions.Add(Exceptions.Type.DragAndDropIsNotSupportedForThisDiagram, new Exception("Drag and drop is only supported on class diagram and use case diagram."));
            exceptions.Add(Exceptions.Type.Unknown, new Exception("Internal error."));
        }

        /// <summary>
        /// Returns the shared instance rather than a copy, so any change made to it is seen by
        /// every later caller.
        /// </summary>
        public Exception GetException(Exceptions.Type type)
        {
            return exceptions[type];
        }

        /// <summary>
        /// Exception does not override Equals, so this compares references. A new Exception with an
        /// identical message returns false; only objects taken from this table return true. It is a
        /// linear scan over the 34 values.
        /// </summary>
        public bool IsValidException(Exception e)
        {
            return exceptions.ContainsValue(e);
        }
    }
}
