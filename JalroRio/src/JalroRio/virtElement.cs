/*
 * Models a tree of named elements in which each node keeps its children in a list and a
 * back-reference to its parent, and the abstract members CloneItem and ValidAddTypes let each
 * concrete element type decide how it is copied and which child types it accepts. Children are
 * added by moving, by cloning, by creating a new element from a Type, or by AddItem_WithPath,
 * which rebuilds a source node's ancestor chain under this tree's root. Lookups match names
 * case-insensitively and can be limited to exact runtime types. CreateXml and ReadXml save and
 * load a subtree recursively, and PrepareNameForXML masks names on write and unmasks them on read.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;



namespace JalroRio
{
    public abstract class virtElement
    {

        /// <summary>
        /// Backing field for Name; it is "New Element" when the parameterless constructor is used.
        /// </summary>
        private string text;
        /// <summary>
        /// Protected rather than private so CloneChilds can append straight into another element's
        /// list.
        /// </summary>
        protected List<virtElement> m_ChildList;
        /// <summary>
        /// Null for a root element; AddItem, AddCopiedItem and AddNewElement keep it in step with
        /// the parent's child list.
        /// </summary>
        private virtElement m_Parent;


        public virtElement()
        {
            text = "New Element";
            m_ChildList = new List<virtElement>();
            m_Parent = null;
        }


        public virtElement(string name)
        {
            text = name;
            m_ChildList = new List<virtElement>();
            m_Parent = null;
        }

        public string Name
        {
            get { return text; }
            set { text = value; }
        }

        public virtElement Parent
        {
            get { return m_Parent; }
            set { m_Parent = value; }
        }

        public int ChildCount
        {
            get
            {
                return m_ChildList.Count;
            }
        }

        public List<virtElement> ChildList
        {
            get
            {
                return m_ChildList;
            }
        }

        /// <summary>
        /// Follows Parent links upward until one is null, so a parentless element returns itself.
        /// </summary>
        public virtElement Root
        {
            get
            {
                virtElement temp = this;
                while (temp.Parent != null)
                    temp = temp.Parent;

                return temp;
            }
        }

        /// <summary>
        /// Appends the element to this list, then removes it from its previous parent's list and
        /// points its Parent here, so it moves rather than being shared. The loop body always
        /// returns, so it only acts as a null check, and null input gives null.
        /// </summary>
        public virtElement AddItem(virtElement sourceObj)
        {
            while (sourceObj != null)
            {
                m_ChildList.Add(sourceObj);
                if (sourceObj.Parent != null)
                    sourceObj.Parent.DeleteItem(sourceObj);
                sourceObj.Parent = this;
                return sourceObj;
            }
            return null;
        }

        /// <summary>
        /// Deep-clones every child, grandchildren included, and appends the copies to the target's
        /// existing children without clearing them first; each copy's Parent is set to the target.
        /// </summary>
        protected void CloneChilds(virtElement target)
        {
            for (int childsEntry = 0; childsEntry < m_ChildList.Count; childsEntry++)
            {
                virtElement Item;
                Item = m_ChildList[childsEntry].CloneItem(true);
                target.m_ChildList.Add(Item);
                Item.Parent = target;
            }
        }

        /// <summary>
        /// Adds a clone of the source and leaves the source and its parent untouched; CloneChilds
        /// decides whether the source's children are copied too. Null input returns null.
        /// </summary>
        public virtElement AddCopiedItem(virtElement sourceObj, bool CloneChilds)
        {
            while (sourceObj != null)
            {
                virtElement Item;
                Item = sourceObj.CloneItem(CloneChilds);
                m_ChildList.Add(Item);
                Item.Parent = this;

                return Item;
            }
            return null;
        }

        /// <summary>
        /// Returns an existing child with the same name and exact type instead of creating a
        /// duplicate. An empty or null name is only accepted for the two registry types tested
        /// below. Types this element rejects through ValidAddTypes raise TreeConflict, and types
        /// missing from the chain below raise NotSupportedException.
        /// </summary>
        protected virtElement AddNewElement(Type objectType, string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                if (objectType != typeof(RegistryValueElement) &&
                    objectType != typeof(RegistryContainer))
                {
                    throw new NotSupportedException();
                }
            }

            // Matches the exact runtime type only, not subclasses, and compares names
            // case-insensitively.
            virtElement Item = FindItem(name, new List<Type>(new Type[] { objectType }));
            if (Item != null)
                return Item;

            if (!ValidAddTypes(objectType))
                throw new TreeConflict();

            virtElement NewElement;
            if (objectType == typeof(FolderNode))
            {
                NewElement = new FolderNode();
            }
            else if (objectType == typeof(SizedNode))
            {
                NewElement = new SizedNode();
            }
            else if (objectType == typeof(RegistryRootItem))
            {
                NewElement = new RegistryRootItem();
            }
            else if (objectType == typeof(GroupNode))
            {
                NewElement = new GroupNode();
            }
            else if (objectType == typeof(PathNode))
            {
                NewElement = new PathNode();
            }
            else if (objectType == typeof(ShellFolderRoot))
            {
                NewElement = new ShellFolderRoot();
            }
            else if (objectType == typeof(RegistryKeyItem))
            {
                NewElement = new RegistryKeyItem();
            }
            else if (objectType == typeof(RegistryValueElement))
            {
                NewElement = new RegistryValueElement();
            }
            else if (objectType == typeof(RegistryDocument))
            {
                NewElement = new RegistryDocument();
            }
            else if (objectType == typeof(ContainerNode))
            {
                NewElement = new ContainerNode();
            }
            else if (objectType == typeof(BinaryPayloadElement))
            {
                NewElement = new BinaryPayloadElement();
            }
            else if (objectType == typeof(ProfileElement))
            {
                NewElement = new ProfileElement();
            }
            else
            {
                throw new NotSupportedException();
            }
            NewElement.Name = name;
            m_ChildList.Add(NewElement);
            NewElement.Parent = this;

            return NewElement;
        }

        /// <summary>
        /// With a non-empty type list, only children whose exact runtime type is in the list are
        /// considered, and the search returns null without falling back to other types. A null or
        /// empty list searches children of any type. Either way the first child whose name equals
        /// the given one, ignoring case, wins.
        /// </summary>
        public virtElement FindItem(string name, List<Type> findTypes)
        {
            // test for specific types
            if (findTypes != null)
            {
                int tryCount = findTypes.Count;
                if (tryCount > 0)
                {
                    for (int i = 0; i < m_ChildList.Count; i++)
                    {
                        bool d = findTypes.Contains(m_ChildList[i].GetType());
                        if (d)
                        {
                            if (String.Equals(name, m_ChildList[i].Name, StringComparison.OrdinalIgnoreCase))
                                return m_ChildList[i];
                        }
                    }
                    return null;
                }
            }

            // test for any type
            for (int i = 0; i < m_ChildList.Count; i++)
            {
                if (String.Equals(name, m_ChildList[i].Name, StringComparison.OrdinalIgnoreCase))
                    return m_ChildList[i];
            }
            return null;
        }

        /// <summary>
        /// Splits the path on the platform directory separator and walks down one child level per
        /// segment, taking the first child whose name matches ignoring case; for "a\b" on Windows
        /// it finds child "a" here, then child "b" of that. Any missing segment, or a null or empty
        /// path, gives null. The outer loop always returns on its first pass.
        /// </summary>
        public virtElement FindItem_InPath(string VirtItemPath)
        {
            if (!string.IsNullOrEmpty(VirtItemPath))
            {
                virtElement currentCursor = this;
                while (VirtItemPath.Split(System.IO.Path.DirectorySeparatorChar) != null)
                { 
                    string[] searchPath= VirtItemPath.Split(System.IO.Path.DirectorySeparatorChar);
                    foreach (string pathItem in searchPath)
                    {
                        bool foundItem = false;
                        foreach (virtElement checkItem in currentCursor.ChildList)
                        {
                            if (String.Equals(checkItem.Name, pathItem, StringComparison.OrdinalIgnoreCase))
                            {
                                foundItem = true;
                                currentCursor = checkItem;
                                break;
                            }
                        }
                        if (!foundItem)
                            return null;
                    }
                    return currentCursor;
                }
                
            }
            return null;
        }



        /// <summary>
        /// Compares by reference and checks direct children only, not deeper descendants.
        /// </summary>
        public bool HasItem(virtElement item)
        {
            for (int i = 0; i < m_ChildList.Count; i++)
            {
                if (m_ChildList[i] == item)
                    return true;
            }
            return false;
        }


        /// <summary>
        /// Removes the first occurrence only; the removed element keeps its Parent reference.
        /// </summary>
        public bool DeleteItem(virtElement item)
        {
            if (item == null)
                return false;
            return m_ChildList.Remove(item);
        }

        public bool DeleteItem(string name)
        {
            virtElement item;
            item = FindItem(name, null);

            return DeleteItem(item);
        }

        public bool DeleteItem(string name, List<Type> findTypes)
        {
            virtElement item;
            item = FindItem(name, findTypes);

            return DeleteItem(item);
        }

        /// <summary>
        /// Empties the child list without clearing the Parent of the removed children.
        /// </summary>
        public bool DeleteAllItems()
        {
            m_ChildList.Clear();
            return true;
        }

        /// <summary>
        /// Indexes direct children; an index outside the list raises the list's out-of-range
        /// exception.
        /// </summary>
        public virtElement this[int index]
        {
            get
            {
                return m_ChildList[index];
            }
        }

        public abstract virtElement CloneItem(bool Clone_Childs);

        public abstract bool ValidAddTypes(Type typ);

        /// <summary>
        /// Copies the name, clears the target's Parent field and empties its children; the target's
        /// old parent list is left as it is.
        /// </summary>
        public virtual void CopyTo(virtElement target)
        {
            if (target == null)
                return;                        
            target.Name = Name;
            target.Parent = null;
            target.DeleteAllItems();            
        }

        /// <summary>
        /// Recursively ensures the source's ancestors exist under this tree's root before placing
        /// the source. Example: with source C whose parent B sits under A, and A under a
        /// ShellFolderRoot, the recursion first finds or clones A under Root, then finds or clones
        /// B under that, then places C under B. Ancestors are always cloned without their children,
        /// while the source itself is cloned or moved per cloneItems. A node already present with
        /// the same name and exact type is reused.
        /// </summary>
        public virtual virtElement AddItem_WithPath(virtElement sourceObj, bool cloneItems, bool Clone_Childs)
        {
            while (sourceObj != null)
            {
                virtElement treeRoot;

                // A parentless source, or one directly under a ShellFolderRoot or
                // RegistryDocument, is attached straight to the root, so those parent types are
                // never recreated.
                if (sourceObj.Parent == null || sourceObj.Parent.GetType() == typeof(ShellFolderRoot))
                    treeRoot = Root;
                else
                {
                    if (sourceObj.Parent.GetType() != typeof(RegistryDocument))
                    {
                        treeRoot = AddItem_WithPath(sourceObj.Parent, true, false);
                    }
                    else
                        treeRoot = Root;
                }

                if (treeRoot != null)
                {
                    virtElement returnItem;
                    returnItem = treeRoot.FindItem(sourceObj.Name, new List<Type>(new Type[] { sourceObj.GetType() }));
                    if (returnItem == null)
                    {
                        if (cloneItems)
                            returnItem = treeRoot.AddCopiedItem(sourceObj, Clone_Childs);
                        else
                            returnItem = treeRoot.AddItem(sourceObj);
                    }
                    return returnItem;
                }

                return null;
            }
            return null;
        }

        /// <summary>
        /// Picks the XML element name from the first matching base class in the order tested, then
        /// recurses into every child. Elements of any other type return null and write nothing,
        /// including none of their children. The parent must belong to an XmlDocument, since
        /// OwnerDocument creates the node.
        /// </summary>
        public virtual XmlElement CreateXml(XmlElement parent)
        {
            XmlElement me;
            if (InheritsFrom(GetType(), typeof(FileSystemEntry)))
            {
                me = parent.OwnerDocument.CreateElement("groupvar");                
            }
            else
            if (InheritsFrom(GetType(), typeof(RegistryContainer)))
            {
                me = parent.OwnerDocument.CreateElement("stringfieldvar");                
            }
            else
            if (InheritsFrom(GetType(), typeof(ElementNode)))
            {
                me = parent.OwnerDocument.CreateElement("operationvar");
            }
            else
            if (InheritsFrom(GetType(), typeof(FlaggedElement)))
            {
                me = parent.OwnerDocument.CreateElement("varvar");
            }
            else
                return null;

            // Appended before the attribute and children are set, so the children's recursive
            // calls attach beneath it.
            parent.AppendChild(me);
            
            me.SetAttribute("name", PrepareNameForXML(Name, true));

            for (int childsEntry = 0; childsEntry < m_ChildList.Count; childsEntry++)
            {
                (m_ChildList[childsEntry]).CreateXml(me);
            }

            return me;
        }

        /// <summary>
        /// Loads the name and then builds children from the XML child nodes; each child reads its
        /// own subtree before it is attached through AddItem. Child nodes whose type cannot be
        /// mapped are skipped without error, and the method returns true in every case that does
        /// not throw.
        /// </summary>
        public virtual bool ReadXml(XmlNode item)
        {
            // Runs once per element because ReadXml recurses, so a cancelled load stops at the
            // next node read.
            BackgroundWorkerBase.CheckCancellation();

            XmlAttribute attribute = item.Attributes["name"];
            if (attribute == null || string.IsNullOrEmpty(attribute.Value))
                Name = "";
            else
                Name = PrepareNameForXML(attribute.Value, false);

            if (item.HasChildNodes)
            {
                for (int childsEntry = 0; childsEntry < item.ChildNodes.Count; childsEntry++)
                {
                    XmlNode childNode = item.ChildNodes[childsEntry];
                    virtElement child = null;

                    // Under a FlaggedElement the child's tag name decides, and only tags equal to
                    // "varvar" ignoring case become FlaggedElement children.
                    if (InheritsFrom(GetType(), typeof(FlaggedElement)))
                    {
                        if (string.Compare(childNode.Name, "varvar", true) == 0)
                            child = new FlaggedElement();
                    }
                    else
                    {
                        // Other elements choose the child class from this attribute's value, and
                        // the mapping depends on which base class this element derives from.
                        attribute = childNode.Attributes[StringTable.Get(48904)];
                        if (attribute == null || string.IsNullOrEmpty(attribute.Value))
                            continue;

                        if (InheritsFrom(GetType(), typeof(FileSystemEntry)))
                        {
                            if (string.Compare(attribute.Value, StringTable.Get(48903), true) == 0)
                            {
                                child = new FolderNode();
                            }
                            else if (string.Compare(attribute.Value, StringTable.Get(48958), true) == 0)
                            {
                                child = new SizedNode();
                            }
                            else if (string.Compare(attribute.Value, StringTable.Get(48947), true) == 0)
                            {
                                // One type value maps to PathNode or RegistryRootItem depending on
                                // a second attribute.
                                attribute = childNode.Attributes[StringTable.Get(48938)];
                                if (attribute != null && !string.IsNullOrEmpty(attribute.Value) &&
                                    string.Compare(attribute.Value, StringTable.Get(48344), true) == 0)
                                    child = new PathNode();
                                else
                                    child = new RegistryRootItem();
                            }
                            else if (string.Compare(attribute.Value, StringTable.Get(48349), true) == 0)
                            {
                                child = new GroupNode();
                            }
                            else if (string.Compare(attribute.Value, StringTable.Get(48340), true) == 0)
                            {
                                child = new ShellFolderRoot();
                            }
                        }
                        else if (InheritsFrom(GetType(), typeof(RegistryContainer)))
                        {
                            if (string.Compare(attribute.Value, StringTable.Get(48340), true) == 0)
                                child = new RegistryDocument();
                            else if (string.Compare(attribute.Value, StringTable.Get(48332), true) == 0)
                                child = new RegistryKeyItem();
                            else if (string.Compare(attribute.Value, StringTable.Get(48321), true) == 0)
                                child = new RegistryValueElement();
                        }
                        else if (InheritsFrom(GetType(), typeof(ElementNode)))
                        {
                            if (string.Compare(attribute.Value, StringTable.Get(48340), true) == 0)
                                child = new ProfileElement();
                            else if (string.Compare(attribute.Value, StringTable.Get(48332), true) == 0)
                                child = new ContainerNode();
                            else if (string.Compare(attribute.Value, StringTable.Get(48321), true) == 0)
                                child = new BinaryPayloadElement();
                        }
                    }

                    if (child == null)
                        continue;

                    child.ReadXml(childNode);
                    AddItem(child);
                }
            }
            return true;
        }

        /// <summary>
        /// Walks the BaseType chain, so it is true when the types are equal or baseType is any
        /// ancestor class; interfaces are not considered.
        /// </summary>
        internal static bool InheritsFrom(Type type, Type baseType)
        {
            if (type == baseType)
                return true;
            if (type.BaseType != null)
                return InheritsFrom(type.BaseType, baseType);
            return false;
        }

        public static string PrepareNameForXML(string name, bool maskIt)
        {
            if (!string.IsNullOrEmpty(name))
            {
                if (maskIt)
                {
                    for (int checkPos = 0; checkPos < name.Length; checkPos++)
                    {
                        if ((!((name[checkPos] >= 'a') && (name[checkPos] <= 'z')))
                             && (!((name[checkPos] >= 'A') && (name[checkPos] <= 'Z')))
                             && (!((name[checkPos] >= '0') && (name[checkPos] <= '9')))
                             && (!((name[checkPos] == ' ') || (name[checkPos] == '_') || (name[checkPos] == '-') || (name[checkPos] == '.') || (name[checkPos] == ':') || (name[checkPos] == '\\') || (name[checkPos] == '/'))))
                        {
                            string addString = "@";
                            addString += Convert.ToInt32(name[checkPos]);
                            addString += "@";
                            name = name.Remove(checkPos, 1);
                            name = name.Insert(checkPos, addString);
                            // Skips past the inserted text so its digits and "@" signs are not
                            // examined again.
                            checkPos += addString.Length - 1;
                        }

                    }
                }
                else
                {
                    // test unmasking
                    int testind = 0;
                    int testend = 0;
                    int testint = 0;
                    string testmas;
                    // Each pass finds the next "@" and its closing "@" and replaces the code
                    // between them with the character. Tracing "a@35@b": the markers are at 1 and
                    // 4, "35" is parsed, four characters are removed and "#" inserted, giving
                    // "a#b". A non-numeric code makes Convert.ToInt32 throw.
                    do
                    {
                        testind = name.IndexOf("@", testind);
                        if (testind != -1)
                        {
                            testend = name.IndexOf("@", testind + 1);
                            if (testend != -1)
                            {
                                testmas = name.Substring(testind + 1, (testend - testind - 1));
                                testint = Convert.ToInt32(testmas);
                                name = name.Remove(testind, (testend - testind + 1));
                                char Ch = (char)testint;
                                string s = Ch.ToString();
                                name = name.Insert(testind, s);
                            }
                            // Moves past the restored character, so a restored "@" is not taken as
                            // the start of another code; after an unmatched "@" it moves on to
                            // search the rest of the name.
                            testind++;
                        }
                    } while ((testind != -1) && (testind != -1));
                }
            }
            return name;
        }

        /// <summary>
        /// Raised by AddNewElement when ValidAddTypes rejects the requested child type.
        /// </summary>
        public class TreeConflict : Exception
        {
            public TreeConflict()
            {
            }

        }
    }


}
