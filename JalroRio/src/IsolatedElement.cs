/*
 * Gives tree elements two extra states, a scope and an isolation mode, and carries them through
 * copying, adding children and XML. The Propagate methods push one value down a whole subtree,
 * while AddItem_WithPath and AddElement let a new child take its isolation from its parent.
 * CreateXml and ReadXml are meant as a pair: isolation is always written as a plain keyword,
 * whereas scope is written only when it is not Default and uses an attribute name that depends on
 * whether the element is a FileSystemEntry.
 */
using System;
using System.Xml;
using JalroRio;

internal abstract class IsolatedElement : virtElement
    {
        /// <summary>
        /// Physical, System and OK share the value 0 with Default, so the switches and comparisons
        /// below cannot tell them apart.
        /// </summary>
        public enum ItemScope
        {
            Default = 0,
            Partial = 1,
            Shared = 2,
            Exclusive = 3,
            // The re-install copies only items of scope OK and starts at the file tree's root,
            // which is Physical, and at the merged registry's root, which is System: items found
            // on the machine are the default scope, and are written without a scope attribute.
            Physical = Default,
            System = Default,
            OK = Default,
            Virtual = 4,
            MERGED = 5,
            Modified = 6,
            Removed = 7,
            PARENT_STRUCTURE_REMOVED = 8,
            Fixed = 9
        }

        public enum _IsolationMode
        { 
            /// <summary>
            /// The Profil is merged to its parent
            /// </summary>
            MERGED = 0,
            /// <summary>
            /// The Profil is not referenced to its parent.
            /// WriteCopy-Profiles load the saved changes to profile-items
            /// or 
            /// the parent-profiles and ingore the hardware-defaults
            /// </summary>
            WRITECOPY,
            /// <summary>
            /// The Profil does not depend on any other profils,
            /// it is the owner of its behavior.
            /// Default setting for new elements.
            /// </summary>
            FULL
        }


        private ItemScope _Scope = ItemScope.Default;
        /// <summary>
        /// New elements start as FULL, so any element that no XML attribute or parent overrides is
        /// fully isolated.
        /// </summary>
        private _IsolationMode _Isolation = _IsolationMode.FULL;

        public ItemScope Scope
        {
            get { return _Scope; }
            set { _Scope = value; }
        }
        public _IsolationMode Isolation
        {
            get { return _Isolation; }
            set { _Isolation = value; }
        }

        /// <summary>
        /// Works depth-first by recursion; every entry in m_ChildList must be an IsolatedElement,
        /// or the foreach cast throws InvalidCastException.
        /// </summary>
        public void PropagateScope(ItemScope scope)
        {
            this.Scope = scope;
            foreach (IsolatedElement x in m_ChildList)
                x.PropagateScope(scope);
        }
        public void PropagateIsolation(_IsolationMode isolationMode)
        {
            this.Isolation = isolationMode;
            foreach (IsolatedElement x in m_ChildList)
                x.PropagateIsolation(isolationMode);
        }
        /// <summary>
        /// copy scope and isolation state
        /// </summary>
        /// <param name="target"></param>
        public override void CopyTo(virtElement target)
        {
            // A null target is skipped before base.CopyTo runs, so nothing is copied at all.
            if (target == null)
                return;
            base.CopyTo(target);
            // The cast throws if the target is a virtElement that is not an IsolatedElement.
            IsolatedElement trg = (IsolatedElement)target;
            trg.Scope = this.Scope;
            trg.Isolation = this.Isolation;
        }
        public override virtElement AddItem_WithPath(virtElement sourceObj, bool cloneItems, bool Clone_Childs)
        {
            IsolatedElement trg = (IsolatedElement)base.AddItem_WithPath(sourceObj, cloneItems, Clone_Childs);
            if (trg != null)
            {
                // The parent's isolation replaces whatever the added item brought with it. Parent
                // is cast, so it must be an IsolatedElement.
                trg.Isolation = ((IsolatedElement)trg.Parent).Isolation;
                return trg;
            }
            return null;
        }

        
        /// <summary>
        /// Returns null when the base class creates nothing; otherwise the new element gets the
        /// given isolation, not the default FULL.
        /// </summary>
        protected virtElement AddElementWithIsolation(Type source, string name, _IsolationMode isolation)
        {
            IsolatedElement e = (IsolatedElement)base.AddNewElement(source, name);
            if (e != null)
            {
                e.Isolation = isolation;
                return e;
            }
            return null;
        }
        protected virtElement AddElement(Type source, string name)
        { 
            // Children created this way take this element's current isolation.
            return this.AddElementWithIsolation(source, name, this.Isolation);
        }

        public override XmlElement CreateXml(XmlElement parent)
        {
            XmlElement element = base.CreateXml(parent);
            if (element != null)
            {
                // parent.OwnerDocument is used, so parent must belong to a document whenever the
                // base returns an element.
                XmlAttribute attrib = parent.OwnerDocument.CreateAttribute("IsolationMode");
                switch (this.Isolation)
                { 
                    case _IsolationMode.MERGED:
                        attrib.Value = "MERGED";
                        break;
                    case _IsolationMode.WRITECOPY:
                        attrib.Value = "WRITECOPY";
                        break;
                    case _IsolationMode.FULL:
                        attrib.Value = "FULL";
                        break;
                }
                element.Attributes.Append(attrib);

                // A Default scope writes no attribute, and ReadXml turns a missing attribute back
                // into Default. Scopes other than Partial, Shared or Exclusive reach the append
                // with no value set, and ReadXml reads an empty value as Default too.
                if (this.Scope != ItemScope.Default)
                {
                    if (virtElement.InheritsFrom(this.GetType(), typeof(FileSystemEntry)))
                        attrib = parent.OwnerDocument.CreateAttribute(StringTable.GetString(60030));
                    else
                        attrib = parent.OwnerDocument.CreateAttribute(StringTable.GetString(60021));
                    switch (this.Scope)
                    {
                        case ItemScope.Partial:
                            attrib.Value = StringTable.GetString(60003);
                            break;
                        case ItemScope.Shared:
                            attrib.Value = StringTable.GetString(59930);
                            break;
                        case ItemScope.Exclusive:
                            attrib.Value = StringTable.GetString(59922);
                            break;
                    }
                    element.Attributes.Append(attrib);
                }
            }
            return element;
        }
        public override bool ReadXml(XmlNode item)
        {
            if (base.ReadXml(item))
            {
                XmlAttribute attr = item.Attributes["IsolationMode"];
                // A missing, empty or unknown keyword leaves Isolation as it was. The match
                // ignores case, so "full" also selects FULL.
                if (attr != null && !string.IsNullOrEmpty(attr.Value))
                {
                    if(string.Compare(attr.Value, "MERGED", true) == 0)
                        this.Isolation = _IsolationMode.MERGED;
                    else if(string.Compare(attr.Value, "WRITECOPY", true) == 0)
                        this.Isolation = _IsolationMode.WRITECOPY;
                    else if(string.Compare(attr.Value, "FULL", true) == 0)
                        this.Isolation = _IsolationMode.FULL;
                }

                // The attribute name is chosen by the same FileSystemEntry test CreateXml uses, so
                // a file entry and a registry-style entry each read back their own name.
                if (virtElement.InheritsFrom(this.GetType(), typeof(FileSystemEntry)))
                    attr = item.Attributes[StringTable.GetString(60030)];
                else
                    attr = item.Attributes[StringTable.GetString(60021)];
                if (attr != null && !string.IsNullOrEmpty(attr.Value))
                {
                    // These are separate if statements, not an else chain, so when several table
                    // strings match, the last one wins. A non-empty value that matches none of
                    // them keeps the current Scope.
                    if (string.Compare(attr.Value, StringTable.GetString(59912), true) == 0)
                        this.Scope = ItemScope.Default;
                    if (string.Compare(attr.Value, StringTable.GetString(60003), true) == 0)
                        this.Scope = ItemScope.Partial;
                    if (string.Compare(attr.Value, StringTable.GetString(59930), true) == 0)
                        this.Scope = ItemScope.Shared;
                    if (string.Compare(attr.Value, StringTable.GetString(59922), true) == 0)
                        this.Scope = ItemScope.Exclusive;
                }
                else
                    this.Scope = ItemScope.Default;
            }
            else
                return false;

            return true;
        }

}
