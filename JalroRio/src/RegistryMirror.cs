/// <summary>
/// Holds three registry trees (primary, secondary, merged) and a store of the root keys chosen for
/// scanning.
/// </summary>
internal class RegistryMirror {
    private RegistryDocument primary;
    private RegistryDocument secondary;
    private RegistryDocument merged;
    private FlaggedElement store;
    private RegistryKeyItem currentKey;
    /// <summary>
    /// Creates the mirror with the default root keys in its store.
    /// </summary>
    public RegistryMirror() {
        // Passing true fills the store with the default roots, so a new mirror can scan without
        // further setup.
        Initialize(true);
    }
    /// <summary>
    /// Gets an array of registry roots and their string representations.
    /// </summary>
    public static System.Collections.Generic.KeyValuePair<Microsoft.Win32.RegistryHive, string>[] HiveNames = new System.Collections.Generic.KeyValuePair<Microsoft.Win32.RegistryHive, string>[] {
                new System.Collections.Generic.KeyValuePair<Microsoft.Win32.RegistryHive, string>(Microsoft.Win32.RegistryHive.ClassesRoot, StringTable.Get(63920)),
                new System.Collections.Generic.KeyValuePair<Microsoft.Win32.RegistryHive, string>(Microsoft.Win32.RegistryHive.CurrentConfig, StringTable.Get(63910)),
                new System.Collections.Generic.KeyValuePair<Microsoft.Win32.RegistryHive, string>(Microsoft.Win32.RegistryHive.CurrentUser, StringTable.Get(44217)),
                new System.Collections.Generic.KeyValuePair<Microsoft.Win32.RegistryHive, string>(Microsoft.Win32.RegistryHive.DynData, StringTable.Get(63818)),
                new System.Collections.Generic.KeyValuePair<Microsoft.Win32.RegistryHive, string>(Microsoft.Win32.RegistryHive.LocalMachine, StringTable.Get(44146)),
                new System.Collections.Generic.KeyValuePair<Microsoft.Win32.RegistryHive, string>(Microsoft.Win32.RegistryHive.PerformanceData, StringTable.Get(63812)),
                new System.Collections.Generic.KeyValuePair<Microsoft.Win32.RegistryHive, string>(Microsoft.Win32.RegistryHive.Users, StringTable.Get(44086))
            };
    /// <summary>
    /// Gets the store of selected root keys.
    /// </summary>
    public FlaggedElement Store {
        get {
            return store;
        }
    }
    /// <summary>
    /// Gets the primary registry tree.
    /// </summary>
    public RegistryDocument Primary {
        get {
            return primary;
        }
    }
    /// <summary>
    /// Gets the secondary registry tree.
    /// </summary>
    public RegistryDocument Secondary {
        get {
            return secondary;
        }
    }
    /// <summary>
    /// Gets the merged registry tree.
    /// </summary>
    public RegistryDocument Merged {
        get {
            return merged;
        }
    }
    /// <summary>
    /// Gets the registry tree of the project (the merged tree), which is saved with a project.
    /// </summary>
    public RegistryDocument Document {
        get {
            return merged;
        }
    }
    /// <summary>
    /// Gets or sets the key selected in the registry editor.
    /// </summary>
    public RegistryKeyItem CurrentKey {
        get {
            return currentKey;
        }
        set {
            currentKey = value;
        }
    }
    /// <summary>
    /// Resets all registry trees and the store.
    /// </summary>
    /// <param name="initReg">True to fill the store with the default root keys.</param>
    public void Initialize(bool initReg) {
        // All three trees are replaced, so any items created earlier in the merged tree are
        // dropped.
        primary = new RegistryDocument();
        secondary = new RegistryDocument();
        merged = new RegistryDocument();
        // With initReg false the store is left empty, and scans from it find no roots until keys
        // are added.
        if (!initReg) {
            store = new FlaggedElement();
            return;
        }
        PopulateStore();
    }
    /// <summary>
    /// Resets the primary tree.
    /// </summary>
    public void ResetPrimary() {
        primary = new RegistryDocument();
    }
    /// <summary>
    /// Resets the secondary and merged trees.
    /// </summary>
    public void ResetSecondaryAndMerged() {
        secondary = new RegistryDocument();
        merged = new RegistryDocument();
    }
    /// <summary>
    /// Rebuilds the primary tree from the store.
    /// </summary>
    public void ResetPrimaryFromStore() {
        primary = new RegistryDocument();
        // The scan reads the store's current selection, so the store must be filled before this
        // call.
        primary.ScanRegistry(Store);
    }
    /// <summary>
    /// Rebuilds the secondary tree from the store and merges it
    /// with the primary tree.
    /// </summary>
    public void RebuildTrees() {
        // Secondary and merged are replaced together so the merged tree never mixes a new
        // secondary with an older merge.
        secondary = new RegistryDocument();
        merged = new RegistryDocument();
        // Primary is not rescanned here. It keeps whatever ResetPrimaryFromStore last captured,
        // which gives two scans of the same store to compare.
        secondary.ScanRegistry(Store);
        // Isolation and scope are pushed down both trees before merging, so every merged item
        // starts as WRITECOPY with System scope.
        primary.PropagateIsolation(IsolatedElement._IsolationMode.WRITECOPY);
        secondary.PropagateIsolation(IsolatedElement._IsolationMode.WRITECOPY);
        primary.PropagateScope(IsolatedElement.ItemScope.System);
        secondary.PropagateScope(IsolatedElement.ItemScope.System);
        // BuildMerged replaces the merged tree again, so the instance created above is only a
        // placeholder.
        BuildMerged();
        // The hive tree is built only after the merge, because it works on the merged contents.
        merged.BuildHiveTree();
        merged.ResetSystemKeys();
    }
    /// <summary>
    /// Builds the merged tree from the primary and secondary trees.
    /// </summary>
    private void BuildMerged() {
        // The root's scope and isolation are set before merging, so the merge starts from a
        // System, WRITECOPY root.
        merged = new RegistryDocument();
        merged.Scope = IsolatedElement.ItemScope.System;
        merged.Isolation = IsolatedElement._IsolationMode.WRITECOPY;
        RegistryContainer.MergeTree(primary, secondary, merged);
    }

    /// <summary>
    /// Fills the store with the default root keys.
    /// </summary>
    private void PopulateStore() {
        // Only these two roots are selected by default. Other roots must be added to the store by
        // hand.
        System.Collections.Generic.List<Microsoft.Win32.RegistryKey> rootKeys = new System.Collections.Generic.List<Microsoft.Win32.RegistryKey>() {
            Microsoft.Win32.Registry.LocalMachine,
            Microsoft.Win32.Registry.Users
        };
        store = new FlaggedElement();
        foreach (Microsoft.Win32.RegistryKey rootKey in rootKeys) {
            // The key's Name is the full root name used in paths, the same form OpenKey compares
            // against.
            FlaggedElement registryKey = store.AddChildNamed(rootKey.Name);
            registryKey.Selected = true;
        }
    }
    /// <summary>
    /// Creates a key item in the merged tree.
    /// </summary>
    /// <param name="path">The path to load from.</param>
    /// <param name="isolation">The isolation mode to use.</param>
    /// <param name="loadSubKeys">Set to true will load all subkeys.</param>
    /// <param name="loadValues">Set to true will load values in each subkey.</param>
    public RegistryKeyItem CreateItem(string path, IsolatedElement._IsolationMode isolation, bool loadSubKeys, bool loadValues) {
        // A null parent places the item in the merged tree at its full path.
        return CreateItemAt(null, path, isolation, loadSubKeys, loadValues);
    }
    /// <summary>
    /// Creates a key item, either below a parent or in the merged tree,
    /// and optionally loads its values and subkeys from the registry.
    /// </summary>
    /// <param name="parentElement">The parent item, or null to add to the merged tree.</param>
    /// <param name="path">The path to load from.</param>
    /// <param name="isolation">The isolation mode to use.</param>
    /// <param name="loadSubKeys">Set to true will load all subkeys.</param>
    /// <param name="loadValues">Set to true will load values in each subkey.</param>
    public RegistryKeyItem CreateItemAt(RegistryKeyItem parentElement, string path, IsolatedElement._IsolationMode isolation, bool loadSubKeys, bool loadValues) {
        RegistryKeyItem item;
        // With no parent, the whole path locates the item in the merged tree. With a parent, only
        // the last path segment names the new child.
        if (parentElement == null) {
            item = (RegistryKeyItem)Merged.FindByMappedPath(typeof(RegistryKeyItem), path, isolation);
        }
        else {
            // For example, with parent P and path "R\A\B", the child "B" is added under P.
            string[] pathArr = path.Split(System.IO.Path.DirectorySeparatorChar);
            item = parentElement.GetOrAddKey(pathArr[pathArr.Length - 1]);
        }
        item.Scope = IsolatedElement.ItemScope.System;
        item.Isolation = isolation;
        // With neither load flag set, nothing is read from the registry, and a missing key is not
        // an error.
        if (!loadValues && !loadSubKeys) {
            return item;
        }
        Microsoft.Win32.RegistryKey registryKey = OpenKey(path);
        // A key that cannot be opened leaves the item in the tree, but with no values or subkeys.
        if (registryKey == null) {
            return item;
        }
        if (loadValues) {
            // Each value keeps both its data and its kind, so it can be written back with the same
            // type.
            foreach (string keyValue in registryKey.GetValueNames()) {
                RegistryValueElement valueItem = item.GetOrAddValue(keyValue);
                valueItem.Isolation = isolation;
                valueItem.Scope = IsolatedElement.ItemScope.System;
                valueItem.Value2 = registryKey.GetValue(keyValue);
                valueItem.ValueKind = registryKey.GetValueKind(keyValue);
            }
        }
        if (!loadSubKeys) {
            return item;
        }
        foreach (string keyName in registryKey.GetSubKeyNames()) {
            // Each subkey path is built from the parent path, so each level of recursion opens its
            // key from the root again.
            string loadPath = path + StringTable.Get(37462) + keyName;
            // Subkeys always load their values, whatever loadValues says for the top key. When
            // there is no parent, each subkey is added to the merged tree by its own full path.
            // Otherwise it is nested under this item.
            CreateItemAt(parentElement == null ? null : item, loadPath, isolation, loadSubKeys, true);
        }
        return item;
    }
    /// <summary>
    /// Creates a value item in the merged tree and loads it from the registry.
    /// </summary>
    /// <param name="bpath">The path of the key holding the value.</param>
    /// <param name="keyName">The name of the value to load.</param>
    /// <param name="isolation">The isolation mode to use.</param>
    public RegistryValueElement CreateValue(string bpath, string keyName, IsolatedElement._IsolationMode isolation) {
        return ReadValueFrom(null, bpath, keyName, isolation);
    }
    /// <summary>
    /// Creates a value item and loads it from the registry.
    /// </summary>
    /// <param name="pe">The parent item, or null to add to the merged tree.</param>
    /// <param name="bpath">The path of the key holding the value.</param>
    /// <param name="keyName">The name of the value to load.</param>
    /// <param name="isolation">The isolation mode to use.</param>
    public RegistryValueElement ReadValueFrom(RegistryKeyItem pe, string bpath, string keyName, IsolatedElement._IsolationMode isolation) {
        RegistryKeyItem ni = pe;
        if (ni == null) {
            // With no parent item, the key item for bpath is found or created in the merged tree
            // using the given isolation.
            ni = (RegistryKeyItem)Merged.FindByMappedPath(typeof(RegistryKeyItem), bpath, isolation);
        }
        Microsoft.Win32.RegistryKey registryKey = OpenKey(bpath);
        // An existing value with the same name is reused and overwritten, not duplicated.
        RegistryValueElement valueItem = ni.GetOrAddValue(keyName);
        valueItem.Isolation = isolation;
        valueItem.Scope = IsolatedElement.ItemScope.System;
        // A key that cannot be opened leaves the value item in the tree, but with no data.
        if (registryKey == null) {
            return valueItem;
        }
        valueItem.Value2 = registryKey.GetValue(keyName);
        valueItem.ValueKind = registryKey.GetValueKind(keyName);
        return valueItem;
    }
    /// <summary>
    /// Opens a registry key from its path.
    /// </summary>
    /// <param name="path">The path of the registry key.</param>
    /// <returns>The registry key, or null if it cannot be opened.</returns>
    private static Microsoft.Win32.RegistryKey OpenKey(string path) {
        // Paths are split on the directory separator, which is the backslash on Windows, so
        // "ROOT\A\B" gives three segments.
        string[] pathArr = path.Split(System.IO.Path.DirectorySeparatorChar);
        Microsoft.Win32.RegistryKey regKey;
        // The root is matched by exact, case-sensitive comparison with the registry root names.
        // Only these three roots can be opened.
        if (string.Equals(pathArr[0], Microsoft.Win32.Registry.Users.Name)) {
            regKey = Microsoft.Win32.Registry.Users;
        }
        else if (string.Equals(pathArr[0], Microsoft.Win32.Registry.LocalMachine.Name)) {
            regKey = Microsoft.Win32.Registry.LocalMachine;
        }
        else if (string.Equals(pathArr[0], Microsoft.Win32.Registry.CurrentUser.Name)) {
            regKey = Microsoft.Win32.Registry.CurrentUser;
        }
        else {
            // Any other root, including one in a different case, throws rather than returning
            // null.
            throw new System.NotSupportedException();
        }
        // Segments are opened one at a time. A missing segment makes OpenSubKey return null, and
        // the next step then fails and is caught, so the method returns null.
        for (int i = 1; i < pathArr.Length; i++) {
            try {
                regKey = regKey.OpenSubKey(pathArr[i]);
            }
            catch (System.Exception) {
                return null;
            }
        }
        return regKey;
    }
    /// <summary>
    /// Maps the hive part of a path to its redirected location.
    /// </summary>
    /// <param name="path">The path to map.</param>
    /// <returns>Returns a mapped path.</returns>
    public static string NormalizeKeyPath(string path) {
        string[] pathArr = path.Split(System.IO.Path.DirectorySeparatorChar);
        if (pathArr.Length == 0) {
            return path;
        }
        // If no prefix below matches, start stays 0 and newpath stays empty, so the path is
        // rebuilt unchanged.
        int start = 0;
        string newpath = "";
        // Prefix matching ignores case. A matched first segment is replaced and the rest of the
        // path is kept, so "P\A\B" becomes "<mapped>\A\B".
        if (string.Equals(StringTable.Get(44520), pathArr[0], System.StringComparison.OrdinalIgnoreCase)) {
            newpath = StringTable.Get(63854);
            start = 1;
        }
        else if (string.Equals(StringTable.Get(44453), pathArr[0], System.StringComparison.OrdinalIgnoreCase)) {
            // Two of the prefixes map to different targets depending on the machine flag.
            if (ApplicationController.IsMachineFlagSet()) {
                newpath = StringTable.Get(63754);
            }
            else {
                newpath = StringTable.Get(63854);
            }
            start = 1;
        }
        else if (string.Equals(StringTable.Get(44310), pathArr[0], System.StringComparison.OrdinalIgnoreCase)) {
            newpath = StringTable.Get(63778);
            start = 1;
        }
        else if (string.Equals(StringTable.Get(43715), pathArr[0], System.StringComparison.OrdinalIgnoreCase)) {
            if (ApplicationController.IsMachineFlagSet()) {
                newpath = StringTable.Get(59081);
            }
            else {
                newpath = StringTable.Get(63778);
            }
            start = 1;
        }
        for (int i = start; i < pathArr.Length; i++) {
            // A separator is added only after a non-empty prefix, so the result never begins with
            // a separator.
            if (!string.IsNullOrEmpty(newpath)) {
                newpath = newpath + System.IO.Path.DirectorySeparatorChar;
            }
            newpath += pathArr[i];
        }
        return newpath;
    }
    /// <summary>
    /// Maps a software key path to the location given by its access rules.
    /// </summary>
    /// <param name="path">The path to map.</param>
    /// <returns>The mapped path, or an empty string if the path is not a software key.</returns>
    public static string ApplyPathAccess(string path) {
        string newpath = "";
        string[] pathArr = path.Split(System.IO.Path.DirectorySeparatorChar);
        // Paths with fewer than two segments cannot name a software key, so they return an empty
        // string.
        if (pathArr.Length < 2) {
            return newpath;
        }
        // ClassesRoot is used here only to mean "neither of the two roots handled below".
        Microsoft.Win32.RegistryHive rh = Microsoft.Win32.RegistryHive.ClassesRoot;
        if (string.Equals(pathArr[0], StringTable.Get(44146), System.StringComparison.OrdinalIgnoreCase)) {
            rh = Microsoft.Win32.RegistryHive.LocalMachine;
        }
        else if (string.Equals(pathArr[0], StringTable.Get(44217), System.StringComparison.OrdinalIgnoreCase)) {
            rh = Microsoft.Win32.RegistryHive.CurrentUser;
        }
        // Only paths under the two handled roots whose second segment matches the software key
        // name are mapped. All others return an empty string.
        if (rh != Microsoft.Win32.RegistryHive.LocalMachine && rh != Microsoft.Win32.RegistryHive.CurrentUser || !string.Equals(pathArr[1], StringTable.Get(45181), System.StringComparison.OrdinalIgnoreCase)) {
            return newpath;
        }
        AccessTree regDB = rh == Microsoft.Win32.RegistryHive.LocalMachine ? AccessTree.GetLocalMachineTree() : AccessTree.GetCurrentUserTree();
        AccessTree.Access access = AccessTree.Access.None;
        int start = 0;
        bool user = false;
        // With the machine flag set, a user segment right after the software key is resolved from
        // index 2 and stripped from the output, and user is set to true.
        if (ApplicationController.IsMachineFlagSet()) {
            if (pathArr.Length >= 3 && string.Equals(pathArr[2], StringTable.Get(45439), System.StringComparison.OrdinalIgnoreCase)) {
                access = regDB.ResolveAccess(pathArr, 2, true);
                start = 3;
                user = true;
            }
            else if (rh == Microsoft.Win32.RegistryHive.CurrentUser && pathArr.Length >= 4 && string.Equals(pathArr[2], StringTable.Get(59104), System.StringComparison.OrdinalIgnoreCase) && string.Equals(pathArr[3], StringTable.Get(45439), System.StringComparison.OrdinalIgnoreCase)) {
                // This drops the segment at index 3, so the rest of the path resolves as if it sat
                // directly under the software key's child at index 2.
                System.Collections.Generic.List<string> nl = new System.Collections.Generic.List<string>(pathArr);
                nl.RemoveAt(3);
                pathArr = nl.ToArray();
                // Index 1 is the software key itself. Passing required=true skips the root's name
                // check, which the comparison above has already done.
                access = regDB.ResolveAccess(pathArr, 1, true);
                start = 2;
                user = true;
            }
            else {
                access = regDB.ResolveAccess(pathArr, 1, true);
                start = 2;
            }
        }
        else {
            access = regDB.ResolveAccess(pathArr, 1, true);
            start = 2;
        }
        // A ReadOnly rule picks the read-only target. Otherwise, machine-wide paths under the flag
        // pick the machine target, and user paths or paths without the flag pick the per-user
        // target.
        if (rh == Microsoft.Win32.RegistryHive.LocalMachine) {
            if (access == AccessTree.Access.ReadOnly) {
                newpath = StringTable.Get(63854);
            }
            else if (!user && ApplicationController.IsMachineFlagSet()) {
                newpath = StringTable.Get(44520);
            }
            else {
                newpath = StringTable.Get(44453);
            }
        }
        else if (access == AccessTree.Access.ReadOnly) {
            newpath = StringTable.Get(63778);
        }
        else if (!user && ApplicationController.IsMachineFlagSet()) {
            newpath = StringTable.Get(44310);
        }
        else {
            newpath = StringTable.Get(43715);
        }
        // start skips the segments already covered by the chosen prefix, so only the remainder is
        // appended.
        for (int i = start; i < pathArr.Length; i++) {
            if (!string.IsNullOrEmpty(newpath)) {
                newpath = newpath + System.IO.Path.DirectorySeparatorChar;
            }
            newpath += pathArr[i];
        }
        return newpath;
    }
    /// <summary>
    /// A function to map a registry hive to its string representation.
    /// If the string representation doesn't exist, an exception will be thrown.
    /// </summary>
    /// <param name="hive">The registry hive to search.</param>
    /// <returns>String representation of the hive.</returns>
    public static string HiveToName(Microsoft.Win32.RegistryHive hive) {
        // The search is linear through HiveNames. Every RegistryHive value listed there resolves,
        // and any other value throws.
        for (int i = 0; i < HiveNames.Length; i++) {
            if (hive == HiveNames[i].Key) {
                return HiveNames[i].Value;
            }
        }
        throw new System.Exception(StringTable.Get(59032));
    }
    /// <summary>
    /// Attempts to retrieve a registry hive from its string representation.
    /// If the hive does not exist, an exception will be thrown.
    /// </summary>
    /// <param name="s">String representation of the hive.</param>
    /// <returns>The registry hive.</returns>
    public static Microsoft.Win32.RegistryHive NameToHive(string s) {
        for (int i = 0; i < HiveNames.Length; i++) {
            // Names are compared ignoring case, so any casing of a listed name resolves.
            if (string.Equals(s, HiveNames[i].Value, System.StringComparison.OrdinalIgnoreCase)) {
                return HiveNames[i].Key;
            }
        }
        throw new System.Exception(StringTable.Get(59032));
    }
    /// <summary>
    /// A function to return a registry key from a hive.
    /// </summary>
    /// <param name="hive">The hive to retrieve the root from.</param>
    /// <returns>The registry key.</returns>
    public static Microsoft.Win32.RegistryKey GetHiveKey(Microsoft.Win32.RegistryHive hive) {
        switch (hive) {
            case Microsoft.Win32.RegistryHive.ClassesRoot:
                return Microsoft.Win32.Registry.ClassesRoot;
            case Microsoft.Win32.RegistryHive.CurrentConfig:
                return Microsoft.Win32.Registry.CurrentConfig;
            case Microsoft.Win32.RegistryHive.CurrentUser:
                return Microsoft.Win32.Registry.CurrentUser;
            case Microsoft.Win32.RegistryHive.DynData:
                return Microsoft.Win32.Registry.DynData;
            case Microsoft.Win32.RegistryHive.LocalMachine:
                return Microsoft.Win32.Registry.LocalMachine;
            case Microsoft.Win32.RegistryHive.PerformanceData:
                return Microsoft.Win32.Registry.PerformanceData;
            case Microsoft.Win32.RegistryHive.Users:
                return Microsoft.Win32.Registry.Users;
        }
        // Reached only for values outside the RegistryHive members handled above.
        return null;
    }
}
