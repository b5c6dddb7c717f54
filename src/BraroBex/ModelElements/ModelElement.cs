using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.Drawing.Design;
using BraroBex.BraroBex.Component.CustomCollectionEditor;
using BraroBex.BraroBex.Component;
using BraroBex.BraroBex.Relationships;

namespace BraroBex.BraroBex.ModelElements
{
    /// <summary>
    /// Base of all model elements. Relationships and the owning package are held by ID and resolved
    /// through ModelElementDatabase and RelationshipDatabase, so those databases must hold the IDs
    /// stored here.
    /// </summary>
    [Serializable]
    public abstract class ModelElement : IComparable<ModelElement>
    {
        public delegate void ModelElementChangeHandler(ModelElement modelElement);

        private string         name;
        private uint           id;
        private List<uint>     containedRelationshipIDs;
        private List<uint>     referredRelationshipIDs;
        private string         typeString;
        private uint           packageID;
        private Type           type;
        private List<ClassAttribute> classAttributes;
        private List<ClassOperation> classOperations;
        public ModelElement(uint id, Package package)
        {
            this.id = id;
            
            containedRelationshipIDs = new List<uint>();
            referredRelationshipIDs  = new List<uint>();
            classAttributes          = new List<ClassAttribute>();
            classOperations          = new List<ClassOperation>();

            // With no package, packageID keeps its default of 0.
            if (package != null)
            {
                packageID = package.GetID();
            }
        }
        /// <summary>
        /// Get the name of class
        /// </summary>
        /// <returns></returns>
        ///
        public string GetName()
        {
            return name;
        }

        public void SetNameNoCheck(string name)
        {
            this.name = name;
        }
        /// <summary>
        /// Get the id of this object.
        /// </summary>
        /// <returns></returns>
        public uint GetID()
        {
            return id;
        }
        /// <summary>
        /// Set the name of class
        /// </summary>
        /// <param name="name"> The new name of class </param>
        /// <exception cref="BraroBex.BraroBex.Exceptions"> a failure </exception>
        public void SetName(string name)
        {
            // Renaming goes through the owning package's RenameObject; this branch does not assign
            // the name field itself.
            ModelElement modelElement = ModelElementDatabase.GetInstance().GetModelElementByID(packageID);
            if ((modelElement != null) && (modelElement is Package))
            {
                Package package = (Package)modelElement;
                package.RenameObject(this.name, name);
                return;
            }
            else if ((this is Package))
            {
                Package package = (Package)this;
                if (package.IsRootPackage())
                {
                    this.name = name;
                    return;
                }
            }
            throw Exceptions.GetInstance().GetException(Exceptions.Type.Unknown);
        }
        /// <summary>
        /// Add to the list of containedRelationships
        /// </summary>
        /// <param name="relationship">The relationship to be added to the list of contained relationships</param>
        public void AddContainedRelationship(Relationship relationship)
        {
            // Duplicates are not checked; Remove below drops only the first matching ID.
            containedRelationshipIDs.Add(relationship.GetID());
        }
        /// <summary>
        /// Remove from the list of containedRelationships
        /// </summary>
        /// <param name="relationship">The relationship to be removed from the list of contained relationships</param>
        public void RemoveContainedRelationship(Relationship relationship)
        {
            containedRelationshipIDs.Remove(relationship.GetID());
        }
        /// <summary>
        /// Add to the list of referredRelationships
        /// </summary>
        /// <param name="relationship">The relationship to be added to the list of referred relationships</param>
        public void AddReferredRelationship(Relationship relationship)
        {
            referredRelationshipIDs.Add(relationship.GetID());
        }
        /// <summary>
        /// Remove from the list of referredRelationships
        /// </summary>
        /// <param name="relationship">The relationship to be removed from the list of referred relationships</param>
        public void RemoveReferredRelationship(Relationship relationship)
        {
            referredRelationshipIDs.Remove(relationship.GetID());
        }
        /// <summary>
        /// Get the type of this object.
        /// </summary>
        /// <returns></returns>
        public string GetModelElementTypeString()
        {
            return typeString;
        }
        /// <summary>
        /// Set the object type name.
        /// </summary>
        /// <param name="type"> The new name of type</param>
        public void SetModelElementTypeString(string type)
        {
            this.typeString = type;
        }
        /// <summary>
        /// Get the type of this object.
        /// </summary>
        public Type GetModelElementType()
        {
            return type;
        }
        /// <summary>
        /// Set the object type.
        /// </summary>
        /// <param name="type"> The new type of type</param>
        public void SetModelElementType(Type type)
        {
            this.type = type;
        }
        /// <summary>
        /// Return true if both of modelElement have the same type
        /// </summary>
        /// <param name="modelElement">Model element to be compared with</param>
        public bool IsSameModelElementType(ModelElement modelElement)
        {
            return (GetModelElementTypeString() == modelElement.GetModelElementTypeString());
        }
        /// <summary>
        /// Get package containing this object.
        /// </summary>
        public Package GetPackage()
        {
            // The cast throws InvalidCastException if the element stored under packageID is not a
            // Package.
            return (Package)ModelElementDatabase.GetInstance().GetModelElementByID(packageID);
        }
        /// <summary>
        /// Set the package container of this object.
        /// </summary>
        /// <param name="package"> The container object</param>
        public void SetPackage(Package package)
        {
            packageID = package.GetID();
        }
        /// <summary>
        /// Destroy the relationships
        /// </summary>
        public void DestroyRelationship()
        {
            // Removes each relationship from the database by ID; the ID lists here are left as
            // they are.
            foreach (uint relationshipID in containedRelationshipIDs)
            {
                RelationshipDatabase.GetInstance().RemoveRelationship(relationshipID);
            }

            foreach (uint relationshipID in referredRelationshipIDs)
            {
                RelationshipDatabase.GetInstance().RemoveRelationship(relationshipID);
            }
        }
        /// <summary>
        /// Make a new clone and return it.
        /// </summary>
        public virtual ModelElement Clone()
        {
            // Deep copy through binary serialization. Every object reachable from this element
            // must be Serializable, and the copy keeps the same id. The stream is rewound before
            // reading back, because Deserialize starts at the current position.
            System.IO.Stream stream = new System.IO.MemoryStream();
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binaryFormatter =
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

            //Serializing data into memory
            binaryFormatter.Serialize(stream, this);

            //Deserializing data
            stream.Position = 0;
            return (ModelElement)binaryFormatter.Deserialize(stream);
        }
         /// <summary>
        /// Fill modelelelment fields from this modelElement.
        /// </summary>
        public void FillModelElementFields(ModelElement modelElement)
        {
            // Copies this element's state, including its id, into modelElement. The relationship
            // ID lists and the attribute list are new lists with each attribute cloned. The
            // operations list is new but holds the same ClassOperation objects.
            modelElement.name = this.name;
            modelElement.id = this.id;
            List<uint> cRelationshipIDs = new List<uint>();
            foreach(uint relationshipID in this.containedRelationshipIDs)
            {
                cRelationshipIDs.Add(relationshipID);
            }
            modelElement.containedRelationshipIDs = cRelationshipIDs;
            List<uint> rRelationshipIDs = new List<uint>();
            foreach(uint relationshipID in this.referredRelationshipIDs)
            {
                rRelationshipIDs.Add(relationshipID);
            }
            modelElement.referredRelationshipIDs = rRelationshipIDs;
            List<ClassAttribute> clAttributes = new List<ClassAttribute>();
            
            foreach(ClassAttribute classAttribute in this.classAttributes)
            {
                clAttributes.Add(classAttribute.Clone());
            }
            modelElement.classAttributes = clAttributes;
            modelElement.classOperations = new List<ClassOperation>(this.classOperations);
            modelElement.typeString = this.typeString;
            modelElement.packageID = this.packageID;
            modelElement.type = this.type;
        }
        /// <summary>
        /// Return the valid class attributes
        /// </summary>
        /// 
        public List<ClassAttribute> GetValidClassAttributes()
        {
            // A new list holding the same attribute objects; removing from it does not touch this
            // element.
            List<ClassAttribute> validClassAttributes = new List<ClassAttribute>();
            foreach(ClassAttribute classAttribute in classAttributes)
            {
                if (classAttribute.IsValid())
                {
                    validClassAttributes.Add(classAttribute);
                }
            }
            return validClassAttributes;
        }

        /// <summary>
        /// Return the collection of class attributes
        /// </summary>
        /// <returns></returns>
        public List<ClassAttribute> GetClassAttributes()
        {
            // Returns the live list, so changes made through it change this element.
            return classAttributes;
        }

        /// <summary>
        /// Add a new attribute
        /// </summary>
        /// <param name="name">The attribute name</param>
        public void AddClassAttribute(string name, ClassAttribute classAttribute)
        {
            classAttributes.Add(classAttribute);
        }

        /// <summary>
        /// Get attribute text
        /// </summary>
        public string GetClassAttributeTextAt(int index)
        {
            // An index outside the list throws ArgumentOutOfRangeException.
            ClassAttribute classAttribute = classAttributes[index];
            return classAttribute.ToFullString();
        }
        
        /// <summary>
        /// Return the text of class attributes
        /// </summary>
        public string GetClassAttributesText()
        {
            // Joins attribute texts with "\n" and drops the trailing one, so "a" and "b" give
            // "a\nb". With no attributes the result is empty.
            StringBuilder stringBuilder = new StringBuilder();
            foreach (ClassAttribute classAttribute in classAttributes)
            {
                stringBuilder.Append(classAttribute.ToFullString());
                stringBuilder.Append("\n");
            }
            // The Length > 1 test means a lone "\n", from one attribute with empty text, is kept.
            if (stringBuilder.Length > 1)
            {
                stringBuilder.Remove(stringBuilder.Length - 1, 1);
            }
            return stringBuilder.ToString();
        }
        /// <summary>
        /// Return the text of class operations
        /// </summary>
        public string GetClassOperationsText()
        {
            StringBuilder stringBuilder = new StringBuilder();
            foreach (ClassOperation operation in classOperations)
            {
                stringBuilder.Append(operation.ToString());
            }
            return stringBuilder.ToString();
        }
        /// <summary>
        /// Add a new operation
        /// </summary>
        /// <param name="classOperation">The operation</param>
        public void AddClassOperation(ClassOperation classOperation)
        {
            // Inserts before the first operation whose name compares greater, which keeps the list
            // sorted by name, with equal names placed after existing ones. For names a and c,
            // adding b gives index 1. The order holds only while operations arrive through this
            // method.
            int index = classOperations.Count;
            for (int i = 0; i < classOperations.Count; i++)
            {
                if (classOperation.GetName().CompareTo(classOperations[i].GetName()) < 0)
                {
                    index = i;
                    break;
                }
            }
            classOperations.Insert(index, classOperation);
        }
        /// <summary>
        /// Check whether the data type and multiplicity are valid
        /// </summary>
        /// <param name="colon">The colon string</param>
        /// <param name="type">The data type being checked</param>
        /// <param name="multiplicity">The multiplicity type being checked</param>
        private bool IsValidType(string colon, string type, string multiplicity)
        {
            bool isValid = false;
            String minString = null;
            String maxString = null;
            AttributeType aType = Util.ParseAttributeType(type);
            if (!multiplicity.Equals(""))
            {
                Util.ParseMultiplicity(multiplicity, out minString, out maxString);
            }

            // Check data type
            if ((colon.Equals("")) && (type.Equals("")) && (multiplicity.Equals("")))
            {
                isValid = true;
            }
            else if ((colon.Equals(":")) && (aType.GetAttributeType() != AttributeType.Type.NOTSET))
            {
                isValid = true;
            }
            return isValid;
        }
        /// <summary>
        /// Check whether the initial value is valid
        /// </summary>
        /// <param name="equalTo">The equalTo operator string</param>
        /// <param name="initialValue">The initial value being checked</param>
        private bool IsValidInitialValue(string equalTo, string initialValue)
        {
            bool isValid = false;
            // Check initial value
            if ((equalTo.Equals("")) && (initialValue.Equals("")))
            {
                isValid = true;
            }
            else if ((equalTo.Equals("+")) && (!initialValue.Equals("")))
            {
                isValid = true;
            }
            return isValid;
        }
        /// <summary>
        /// Parse string and create ClassAttribute
        /// </summary>
        /// <param name="line"> text inputted. </param>
        private ClassAttribute ParseClassAttributeString(string line)
        {
            ClassAttribute classAttribute = null;
            // Groups: 1 is the visibility mark from -+#~, 2 the name, 4 the data type, 6 the
            // multiplicity inside brackets, and 8 the initial value as a word or a quoted string
            // with its quotes kept. "- size : int[0..5] = 3" gives "-", "size", "int", "0..5" and
            // "3". A line without a word name does not match and throws
            // InvalidClassAttributeSyntax.
            string pattern = "^\\s*([-+#~]?)\\s*(\\w+)\\s*" +  // [1] visibile
                             "(:\\s*(\\w*)\\s*(\\[(.*)\\])?)?\\s*" + // [3]: [4](data type) [5] [6]
                             "(=\\s*(\".*\"|\\w+)\\s*)?$"; // [7] [8]
            if (Regex.IsMatch(line, pattern))
            {
                bool isValid = false;
                string visible = Regex.Match(line, pattern).Groups[1].Value;
                string name = Regex.Match(line, pattern).Groups[2].Value;
                string colonAndDataType = Regex.Match(line, pattern).Groups[3].Value;
                string dataType = Regex.Match(line, pattern).Groups[4].Value;
                string multiplicityAndString = Regex.Match(line, pattern).Groups[5].Value;
                string multiplicity = Regex.Match(line, pattern).Groups[6].Value;
                string equalToAndIntialValue = Regex.Match(line, pattern).Groups[7].Value;
                string intialValue = Regex.Match(line, pattern).Groups[8].Value;
                isValid = false;
                if (name != "")
                {
                    // parse visiblity
                    Visibility attribVisible = Util.ParseVisibility(visible);
                    // parse type
                    AttributeType attribType = Util.ParseAttributeType(dataType);
                    String minString = null;
                    String maxString = null;
                    // With no bracket part, from and to stay null, so ToFullString prints no
                    // multiplicity.
                    if (!multiplicity.Equals(""))
                    {
                        Util.ParseMultiplicity(multiplicity, out minString, out maxString);
                    }

                    classAttribute = new ClassAttribute(isValid,
                                                    name,
                                                    attribVisible,
                                                    attribType,
                                                    minString,
                                                    maxString,
                                                    intialValue);
                }
                else
                {
                    throw Exceptions.GetInstance().GetException(Exceptions.Type.InvalidClassAttributeSyntax);
                }
            }
            else
            {
                throw Exceptions.GetInstance().GetException(Exceptions.Type.InvalidClassAttributeSyntax);
            }
            return classAttribute;
        }

        /// <summary>
        /// Parse the text and replace the attributes at index
        /// </summary>
        /// <param name="text">The class attribute text</param>
        /// <param name="index">The class attributes index</param>
        public void ParseClassAttribute(string text, int index)
        {
            // Parsing happens first, so a syntax error leaves the list unchanged. An existing
            // index is replaced and an index equal to Count appends. Any other index throws
            // ArgumentOutOfRangeException.
            ClassAttribute classAttribute = ParseClassAttributeString(text);
            if (classAttribute != null)
            {
                if (classAttributes.Count > index)
                {
                    classAttributes.RemoveAt(index);
                }
                classAttributes.Insert(index, classAttribute);
            }
        }
        /// <summary>
        /// Clears attributes that are valid
        /// </summary>
        public void ClearValidClassAttributes()
        {
            // Walks backwards so that RemoveAt does not shift entries not yet visited. Invalid
            // attributes, which hold raw text, are kept.
            for (int i = classAttributes.Count - 1; i >= 0; i--)
            {
                if (classAttributes[i].IsValid())
                {
                    classAttributes.RemoveAt(i);
                }
            }
        }
        /// <summary>
        /// Clears the list of operations
        /// </summary>
        public void ClearClassOperations()
        {
            classOperations.Clear();
        }

        /// <summary>
        /// Return the list of operations
        /// </summary>
        public List<ClassOperation> GetClassOperations()
        {
            return classOperations;
        }
        /// <summary>
        /// Parse the text and replace the operation at index
        /// </summary>
        /// <param name="text">A string for creating an operation</param>
        /// <param name="index">The class operation index</param>
        public void ParseClassOperation(string text, int index)
        {
            // Same replace-or-insert rule as ParseClassAttribute, with no re-sorting by name.
            ClassOperation classOperation = ParseClassOperationString(text);
            if (classOperation != null)
            {
                if (classOperations.Count > index)
                {
                    classOperations.RemoveAt(index);
                }
                classOperations.Insert(index, classOperation);
            }
        }

        /// <summary>
        /// Parse string and create ClassOperation
        /// </summary>
        /// <param name="line"> text inputted. </param>
        public ClassOperation ParseClassOperationString(string line)
        {
            ClassOperation classOperation = null;

            // Groups: 1 is the visibility mark, 2 the name, 4 the text inside the parentheses, and
            // 6 the return type. "+ draw(x : int, y : int) : void" gives "+", "draw", "x : int, y
            // : int" and "void". The parentheses and the return type are both optional.
            string pattern = "^\\s*([-+#~]?)\\s*(\\w+)\\s*" +  // [1] visibile
                             "(\\(\\s*(.*)\\s*\\)\\s*)?\\s*" + // (args) [3] [4]
                             "(:\\s*(\\w+)\\s*)?\\s*$";        // : type  [5] [6]
            if (Regex.IsMatch(line, pattern))
            {
                bool isValid = false;
                string visible = Regex.Match(line, pattern).Groups[1].Value;
                string name = Regex.Match(line, pattern).Groups[2].Value;
                string argsAndArgs = Regex.Match(line, pattern).Groups[3].Value;
                string args = Regex.Match(line, pattern).Groups[4].Value;
                string colonAndReturnType = Regex.Match(line, pattern).Groups[5].Value;
                string returnType = Regex.Match(line, pattern).Groups[6].Value;
                isValid = false;
                // parse visiblity
                Visibility opVisibility = Util.ParseVisibility(visible);
                // parse type
                AttributeType opType = Util.ParseAttributeType(returnType);
                classOperation = new ClassOperation(isValid, name, opVisibility, opType);
                // Arguments are split on every comma and empty pieces are dropped. Pieces for
                // which Parameter.Parse returns null are skipped.
                string[] strings = args.Split(new string[]{","}, StringSplitOptions.RemoveEmptyEntries);
                foreach (string paramString in strings)
                {
                    Parameter parameter = Parameter.Parse(paramString);
                    if (parameter != null)
                    {
                        classOperation.AddParameter(parameter);
                    }
                }
            }
            else
            {
                throw Exceptions.GetInstance().GetException(Exceptions.Type.InvalidClassOperationSyntax);
            }
            return classOperation;
        }
        /// <summary>
        /// Return true if this object is asender of package
        /// </summary>
        /// <param name="package">The package</param>
        public bool IsAsender(Package package)
        {
            // True when this package is package itself or any package above it. With A inside B,
            // B.IsAsender(A) and A.IsAsender(A) are true and A.IsAsender(B) is false. Elements
            // other than packages always return false.
            if (this is Package)
            {
                bool isAsender = false;
                while (package != null)
                {
                    if (package == this)
                    {
                        isAsender = true;
                        break;
                    }
                    package = package.GetPackage();
                }
                return isAsender;
            }
            return false;
        }
        public virtual string GetTypeName()
        {
            // Overriding types report their own name; otherwise anything that is not a Package
            // reports "Class".
            if (this is Package)
            {
                return "Package";
            }
            else
            {
                return "Class";
            }
        }
        /// <summary>
        /// Compare to another modelElement object by the name.
        /// </summary>
        /// <param name="modelElement">The modelElement to be compared to</param>
        public int CompareTo(ModelElement modelElement)
        {
            // Orders by name with string.CompareTo; a null name on this element throws
            // NullReferenceException.
            return GetName().CompareTo(modelElement.GetName());
        }
        /// <summary>
        /// Check whether the text is a valid attribute name
        /// </summary>
        /// <param name="text">The text to be checked</param>
        /// <param name="attributeName">The parsed attribute name</param>
        public static bool IsValidateAttributeName(String text, out string attributeName)
        {
            bool isValid = false;
            // Accepts one word with optional surrounding whitespace. "  size " yields "size",
            // while "my size" fails and leaves attributeName empty.
            string pattern = "^\\s*(\\w+)\\s*$";
            attributeName = "";
            if (Regex.IsMatch(text, pattern))
            {
                attributeName = Regex.Match(text, pattern).Groups[1].Value;
                isValid = true;
            }
            return isValid;
        }
        /// <summary>
        /// Get operation text
        /// </summary>
        /// <param name="index"> Index of the operation.</param>
        public string GetClassOperationTextAt(int index)
        {
            ClassOperation classOperation = classOperations[index];
            return classOperation.ToFullString();
        }
        [Category("Core")]
        [Browsable(true), DescriptionAttribute("Name of class")]
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                // Edits from the property grid go through SetName, so they follow its package
                // rules and can throw.
                this.SetName(value);
            }
        }
        [EditorAttribute(typeof(ClassAttributeCollectionEditor), typeof(UITypeEditor)),
        DescriptionAttribute("Attributes"), Category("Others"), Browsable(true),
         TypeConverter(typeof(ClassAttributeConverter))]
        public List<ClassAttribute> Attributes
        {
            set
            {
                // Replaces the list reference, so callers holding the old list no longer see this
                // element's attributes.
                this.classAttributes = value;
            }
            get
            {
                return this.classAttributes;
            }
        }
        [Browsable(true), DescriptionAttribute("Operations"),
         TypeConverter(typeof (ClassOperationConverter)),
         EditorAttribute(typeof(ClassOperationCollectionEditor), 
         typeof(UITypeEditor)), Category("Others")]
        public List<ClassOperation> Operations
        {
            get
            {
                return this.classOperations;
            }
            set
            {
                // Operations set here are stored in the given order, not re-sorted by name.
                this.classOperations = value;
            }
        }
    };
} // end namespace
