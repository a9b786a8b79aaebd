/// <summary>
/// Builds fixed trees of registry key names, each node carrying an access level, and uses them to
/// find the access for a key path and to trim a RegistryContainer down to one access level. The two
/// static getters build their tree on the first call and cache it in a static field, so later calls
/// share that instance; nothing here locks that first build. ResolveAccess walks a path array from
/// a given index down through the children, and the deepest node that matches decides the result.
/// PruneTree walks a RegistryContainer alongside the tree, matching key items to children by name,
/// and deletes entries or whole containers whose access differs from the one kept.
/// </summary>
internal class AccessTree {
    private string name;
    private AccessTree.Access access;
    /// <summary>
    /// Order matters: ResolveAccess takes the first child that gives a non-None result, so children
    /// are tried in the order AddChild inserted them.
    /// </summary>
    private System.Collections.Generic.List<AccessTree> children = new System.Collections.Generic.List<AccessTree>();
    private static AccessTree localMachineTree;
    private static AccessTree currentUserTree;
    /// <summary>
    /// Creates a node of the access tree.
    /// </summary>
    /// <param name="keyName">The name of the key.</param>
    /// <param name="type">The access granted to the key.</param>
    private AccessTree(string keyName, AccessTree.Access type) {
        name = keyName;
        access = type;
    }
    /// <summary>
    /// Returns the child with the given name, adding it if it does not exist.
    /// </summary>
    /// <param name="keyName">The name of the key to add.</param>
    /// <param name="type">The access granted to the key.</param>
    private AccessTree AddChild(string keyName, AccessTree.Access type) {
        // The search uses ordinal, case-sensitive ==. When the name already exists, the existing
        // node is returned and its access is left unchanged, so the type passed on a repeated call
        // has no effect.
        for (int i = 0; i < children.Count; i++) {
            if (children[i].name == keyName) {
                return children[i];
            }
        }
        AccessTree registryDB = new AccessTree(keyName, type);
        children.Add(registryDB);
        return registryDB;
    }
    /// <summary>
    /// Resolves the access granted to a path.
    /// </summary>
    /// <param name="path">The path to check.</param>
    /// <param name="iw">Index of the path part that matches this node.</param>
    /// <param name="required">True to skip the name check of this node.</param>
    public AccessTree.Access ResolveAccess(string[] path, int iw, bool required) {
        // A null path or an index past the end gives None, which makes the caller fall back to its
        // own access.
        if (path == null) {
            return AccessTree.Access.None;
        }
        if (path.Length <= iw) {
            return AccessTree.Access.None;
        }
        // This name comparison is ordinal and ignores case, like PruneTree.
        if (!required && !string.Equals(path[iw], name, System.StringComparison.OrdinalIgnoreCase)) {
            return AccessTree.Access.None;
        }
        // Every node built in this file has ReadOnly or ReadWrite, so the first child whose name
        // matches always decides. Example: with iw 1 and path [h, A, B, C], the root accepts A,
        // child B matches, and if none of B's children is named C, B's access is returned.
        for (int i = 0; i < children.Count; i++) {
            AccessTree.Access result = children[i].ResolveAccess(path, iw + 1, false);
            if (result != AccessTree.Access.None) {
                return result;
            }
        }
        // No child matched, or the path ends at this node, so this node's own access applies.
        return access;
    }
    /// <summary>
    /// Returns the current user child of a software node.
    /// </summary>
    public AccessTree FindCurrentUserChild() {
        // Unlike ResolveAccess, both comparisons here are ordinal and case-sensitive. Any node
        // with another name returns null without checking its children.
        if (StringTable.Get(45181) == name) {
            for (int i = 0; i < children.Count; i++) {
                if (StringTable.Get(59104) == children[i].name) {
                    return children[i];
                }
            }
        }
        return null;
    }
    /// <summary>
    /// Removes from a registry tree everything whose access differs from the given one.
    /// </summary>
    /// <param name="e">The registry container to prune.</param>
    /// <param name="x">The access to keep.</param>
    /// <returns>True if the container was kept.</returns>
    public bool PruneTree(RegistryContainer e, AccessTree.Access x) {
        // Becomes true only when a matched sub-container survives its recursive prune.
        bool anyKept = false;
        // Counting down from the last index keeps the indices still to visit valid if the current
        // entry is removed, here or by the recursive call's e.Parent.DeleteItem.
        for (int child = e.ChildCount - 1; child >= 0; child--) {
            // The exact type test means value items and subclasses of RegistryKeyItem never match
            // a child. They fall through to the access test below.
            if (e[child].GetType() == typeof(RegistryKeyItem)) {
                bool matched = false;
                for (int i = children.Count - 1; i >= 0; i--) {
                    if (string.Equals(children[i].name, e[child].Name, System.StringComparison.OrdinalIgnoreCase)) {
                        if (children[i].PruneTree((RegistryContainer)e[child], x)) {
                            anyKept = true;
                        }
                        matched = true;
                        break;
                    }
                }
                // Matched keys are handled only by the recursion and are never deleted by this
                // node.
                if (matched) {
                    continue;
                }
            }
            // Values and keys with no node here are deleted whenever this node's access is not the
            // one being kept.
            if (access != x) {
                e.DeleteItem(e[child]);
            }
        }
        // A node whose access equals x keeps e along with all its unmatched entries.
        if (access == x) {
            return true;
        }
        // e.Parent must be non-null here. Example: with x ReadOnly, a ReadWrite node whose only
        // matched key K survives sets anyKept, so e is kept while its other entries go.
        if (!anyKept) {
            e.Parent.DeleteItem(e);
            return false;
        }
        return true;
    }
    /// <summary>
    /// The tree is built once and then reused. The root is ReadWrite, so any path that matches no
    /// child resolves to ReadWrite.
    /// </summary>
    public static AccessTree GetLocalMachineTree() {
        if (localMachineTree != null) {
            return localMachineTree;
        }
        localMachineTree = new AccessTree(StringTable.Get(45181), AccessTree.Access.ReadWrite);
        AccessTree subkey = localMachineTree.AddChild(StringTable.Get(59104), AccessTree.Access.ReadOnly);
        subkey.AddChild(StringTable.Get(59016), AccessTree.Access.ReadOnly);
        subkey.AddChild(StringTable.Get(59010), AccessTree.Access.ReadWrite);
        subkey.AddChild(StringTable.Get(59012), AccessTree.Access.ReadWrite);
        subkey.AddChild(StringTable.Get(59059), AccessTree.Access.ReadOnly);
        subkey.AddChild(StringTable.Get(59063), AccessTree.Access.ReadWrite);
        subkey.AddChild(StringTable.Get(59053), AccessTree.Access.ReadWrite);
        subkey.AddChild(StringTable.Get(58968), AccessTree.Access.ReadWrite);
        localMachineTree.AddChild(StringTable.Get(58952), AccessTree.Access.ReadOnly);
        AccessTree sym = localMachineTree.AddChild(StringTable.Get(58944), AccessTree.Access.ReadWrite);
        sym.AddChild(StringTable.Get(59006), AccessTree.Access.ReadOnly);
        sym.AddChild(StringTable.Get(58995), AccessTree.Access.ReadWrite).AddChild(StringTable.Get(58988), AccessTree.Access.ReadWrite).AddChild(StringTable.Get(58983), AccessTree.Access.ReadOnly);
        sym.AddChild(StringTable.Get(58995), AccessTree.Access.ReadWrite).AddChild(StringTable.Get(58988), AccessTree.Access.ReadWrite).AddChild(StringTable.Get(58911), AccessTree.Access.ReadOnly);
        sym.AddChild(StringTable.Get(58995), AccessTree.Access.ReadWrite).AddChild(StringTable.Get(58903), AccessTree.Access.ReadOnly);
        sym.AddChild(StringTable.Get(58892), AccessTree.Access.ReadWrite).AddChild(StringTable.Get(58880), AccessTree.Access.ReadOnly);
        sym.AddChild(StringTable.Get(58892), AccessTree.Access.ReadWrite).AddChild(StringTable.Get(58941), AccessTree.Access.ReadOnly);
        sym.AddChild(StringTable.Get(58929), AccessTree.Access.ReadOnly);
        sym.AddChild(StringTable.Get(58933), AccessTree.Access.ReadOnly);
        sym.AddChild(StringTable.Get(58916), AccessTree.Access.ReadOnly);
        sym.AddChild(StringTable.Get(59343), AccessTree.Access.ReadOnly);
        sym.AddChild(StringTable.Get(59387), AccessTree.Access.ReadOnly);
        sym.AddChild(StringTable.Get(59388), AccessTree.Access.ReadOnly);
        sym.AddChild(StringTable.Get(59363), AccessTree.Access.ReadWrite).AddChild(StringTable.Get(59291), AccessTree.Access.ReadOnly);
        sym.AddChild(StringTable.Get(59284), AccessTree.Access.ReadOnly);
        sym.AddChild(StringTable.Get(59272), AccessTree.Access.ReadOnly);
        sym.AddChild(StringTable.Get(59276), AccessTree.Access.ReadOnly);
        // The name from 58944 also appears at the root's level, but here it is a separate node
        // deep under sym, because matching is per parent.
        sym.AddChild(StringTable.Get(59264), AccessTree.Access.ReadWrite).AddChild(StringTable.Get(58944), AccessTree.Access.ReadWrite).AddChild(StringTable.Get(59321), AccessTree.Access.ReadWrite).AddChild(StringTable.Get(59306), AccessTree.Access.ReadOnly);
        sym.AddChild(StringTable.Get(59309), AccessTree.Access.ReadOnly);
        sym.AddChild(StringTable.Get(59216), AccessTree.Access.ReadOnly);
        sym.AddChild(StringTable.Get(59206), AccessTree.Access.ReadOnly);
        AccessTree strOne = sym.AddChild(StringTable.Get(59252), AccessTree.Access.ReadWrite).AddChild(StringTable.Get(59244), AccessTree.Access.ReadWrite);
        strOne.AddChild(StringTable.Get(59167), AccessTree.Access.ReadOnly);
        strOne.AddChild(StringTable.Get(59157), AccessTree.Access.ReadWrite).AddChild(StringTable.Get(59142), AccessTree.Access.ReadWrite).AddChild(StringTable.Get(59198), AccessTree.Access.ReadOnly);
        strOne.AddChild(StringTable.Get(59190), AccessTree.Access.ReadWrite).AddChild(StringTable.Get(59183), AccessTree.Access.ReadOnly);
        strOne.AddChild(StringTable.Get(59190), AccessTree.Access.ReadWrite).AddChild(StringTable.Get(58588), AccessTree.Access.ReadOnly);
        strOne.AddChild(StringTable.Get(59190), AccessTree.Access.ReadWrite).AddChild(StringTable.Get(58571), AccessTree.Access.ReadOnly);
        strOne.AddChild(StringTable.Get(58563), AccessTree.Access.ReadOnly);
        strOne.AddChild(StringTable.Get(58620), AccessTree.Access.ReadOnly);
        strOne.AddChild(StringTable.Get(58613), AccessTree.Access.ReadOnly);
        strOne.AddChild(StringTable.Get(58597), AccessTree.Access.ReadOnly);
        strOne.AddChild(StringTable.Get(58527), AccessTree.Access.ReadWrite).AddChild(StringTable.Get(58517), AccessTree.Access.ReadOnly);
        strOne.AddChild(StringTable.Get(58499), AccessTree.Access.ReadOnly);
        AccessTree strTwo = sym.AddChild(StringTable.Get(58553), AccessTree.Access.ReadWrite).AddChild(StringTable.Get(59244), AccessTree.Access.ReadWrite);
        strTwo.AddChild(StringTable.Get(58548), AccessTree.Access.ReadOnly);
        strTwo.AddChild(StringTable.Get(58535), AccessTree.Access.ReadOnly);
        strTwo.AddChild(StringTable.Get(58454), AccessTree.Access.ReadOnly);
        strTwo.AddChild(StringTable.Get(58447), AccessTree.Access.ReadOnly);
        strTwo.AddChild(StringTable.Get(58490), AccessTree.Access.ReadOnly);
        strTwo.AddChild(StringTable.Get(58492), AccessTree.Access.ReadOnly);
        strTwo.AddChild(StringTable.Get(58476), AccessTree.Access.ReadOnly);
        strTwo.AddChild(StringTable.Get(58399), AccessTree.Access.ReadOnly);
        strTwo.AddChild(StringTable.Get(58424), AccessTree.Access.ReadOnly);
        strTwo.AddChild(StringTable.Get(58410), AccessTree.Access.ReadOnly);
        strTwo.AddChild(StringTable.Get(58407), AccessTree.Access.ReadOnly);
        strTwo.AddChild(StringTable.Get(58847), AccessTree.Access.ReadOnly);
        strTwo.AddChild(StringTable.Get(58833), AccessTree.Access.ReadOnly);
        strTwo.AddChild(StringTable.Get(58827), AccessTree.Access.ReadOnly);
        strTwo.AddChild(StringTable.Get(58823), AccessTree.Access.ReadOnly);
        localMachineTree.AddChild(StringTable.Get(58620), AccessTree.Access.ReadOnly);
        localMachineTree.AddChild(StringTable.Get(58866), AccessTree.Access.ReadOnly);
        return localMachineTree;
    }
    public static AccessTree GetCurrentUserTree() {
        if (currentUserTree != null) {
            return currentUserTree;
        }
        // Unlike the local machine tree, this root is ReadOnly, so any path that matches no child
        // resolves to ReadOnly.
        currentUserTree = new AccessTree(StringTable.Get(45181), AccessTree.Access.ReadOnly);
        AccessTree subkey = currentUserTree.AddChild(StringTable.Get(59104), AccessTree.Access.ReadOnly);
        subkey.AddChild(StringTable.Get(59016), AccessTree.Access.ReadOnly);
        subkey.AddChild(StringTable.Get(59010), AccessTree.Access.ReadWrite);
        subkey.AddChild(StringTable.Get(59012), AccessTree.Access.ReadWrite);
        subkey.AddChild(StringTable.Get(59063), AccessTree.Access.ReadWrite);
        subkey.AddChild(StringTable.Get(59053), AccessTree.Access.ReadWrite);
        subkey.AddChild(StringTable.Get(58968), AccessTree.Access.ReadWrite);
        return currentUserTree;
    }
    /// <summary>
    /// None means no node decided. READ_ONLY and FULL share the values of ReadOnly and ReadWrite,
    /// so they compare equal to them.
    /// </summary>
    public enum Access : int {
        None = 0,
        ReadOnly = 1,
        ReadWrite = 2,
        READ_ONLY = ReadOnly,
        FULL = ReadWrite,
    }
}
