/*
 * Defines isolation levels, their text form, and profiles that assign isolation modes to the
 * top-level entries of the captured file system and registry trees. A profile holds a default mode
 * per element kind plus a list of name rules, which subclasses fill in their constructors.
 * ApplyIsolationFromSettings builds the profile for the current project's level through
 * CreateProfile and passes both tree roots to ApplyIsolationRules, which stamps each root and its
 * direct children.
 */
using System;
using System.Collections.Generic;
using System.Text;

abstract internal class IsolationProfile
{
    /// <summary>
    /// Rules are checked in list order; the first one whose pattern equals a name, ignoring case,
    /// decides that name's mode.
    /// </summary>
    protected System.Collections.Generic.List<IsolationRule> pathRules;
    protected System.Collections.Generic.List<IsolationRule> secondaryPathRules;
    protected IsolatedElement._IsolationMode exeIsolationMode;
    protected IsolatedElement._IsolationMode dllIsolationMode;
    protected IsolatedElement._IsolationMode registryIsolationMode;
    protected IsolatedElement._IsolationMode comIsolationMode;

    /// <summary>
    /// Every mode starts as FULL and both lists start empty; subclass constructors run after this
    /// and overwrite these values.
    /// </summary>
    public IsolationProfile()
    {
        this.pathRules = new List<IsolationRule>();
        secondaryPathRules = new List<IsolationRule>();

        exeIsolationMode = IsolatedElement._IsolationMode.FULL;
        dllIsolationMode = IsolatedElement._IsolationMode.FULL;
        registryIsolationMode = IsolatedElement._IsolationMode.FULL;
        comIsolationMode = IsolatedElement._IsolationMode.FULL;
    }

    public IsolatedElement._IsolationMode ExeIsolationMode
    {
        get
        {
            return this.exeIsolationMode;
        }

        set
        {
            this.exeIsolationMode = value;
        }
    }

    public IsolatedElement._IsolationMode DllIsolationMode
    {
        get
        {
            return this.dllIsolationMode;
        }

        set
        {
            this.dllIsolationMode = value;
        }
    }

    public IsolatedElement._IsolationMode RegistryIsolationMode
    {
        get
        {
            return this.registryIsolationMode;
        }

        set
        {
            this.registryIsolationMode = value;
        }
    }

    public IsolatedElement._IsolationMode ComIsolationMode
    {
        get
        {
            return this.comIsolationMode;
        }

        set
        {
            this.comIsolationMode = value;
        }
    }

    /// <summary>
    /// Typeisolation enum
    /// </summary>
    public enum IsolationLevel
    {
        Full = 0,
        WriteCopy = 1,
        Merged = 2,
        Disabled = 3,
        Merge = Merged,
        // An edited tree keeps its own modes, which is what Disabled does: no profile is applied
        // over them, and the level is written and read back under the Disabled name.
        Custom = Disabled,
        ChangeOnly = Disabled,
        // The capture settings reset to this; WriteCopy is the level read for a missing value.
        Desktop = WriteCopy
    }

    /// <summary>
    /// Case-insensitive inverse of FormatIsolationLevel; null, empty or unrecognised text yields
    /// WriteCopy instead of failing.
    /// </summary>
    public static IsolationLevel ParseIsolationLevel(string item)
    {
        if (string.IsNullOrEmpty(item))
        {
            return IsolationLevel.WriteCopy;
        }

        if (string.Equals(item, StringTable.GetString(37193), StringComparison.OrdinalIgnoreCase))
        {
            return IsolationLevel.Full;
        }
        else if (string.Equals(item, StringTable.GetString(37186), StringComparison.OrdinalIgnoreCase))
        {
            return IsolationLevel.WriteCopy;
        }
        else if (string.Equals(item, StringTable.GetString(37241), StringComparison.OrdinalIgnoreCase))
        {
            return IsolationLevel.Merged;
        }
        else if (string.Equals(item, StringTable.GetString(37235), StringComparison.OrdinalIgnoreCase))
        {
            return IsolationLevel.Disabled;
        }

        return IsolationLevel.WriteCopy;
    }

    /// <summary>
    /// Only four distinct values exist because the other names are aliases; the default branch
    /// returns the WriteCopy text for any other integer cast to the enum.
    /// </summary>
    public static string FormatIsolationLevel(IsolationLevel item)
    {
        switch (item)
        {
            case IsolationLevel.Full:
                return StringTable.GetString(37193);
            case IsolationLevel.WriteCopy:
                return StringTable.GetString(37186);
            case IsolationLevel.Merged:
                return StringTable.GetString(37241);
            case IsolationLevel.Disabled:
                return StringTable.GetString(37235);
            default:
                return StringTable.GetString(37186);
        }
    }

    /// <summary>
    /// While the current project's level is Disabled this returns at once, leaving the tree's
    /// existing modes untouched.
    /// </summary>
    private void ApplyIsolation(IsolatedElement item)
    {
        if (Program.Controller.CurrentProject.Settings.IsolationLevel == IsolationLevel.Disabled)
        {
            return;
        }

        IsolatedElement db = item;
        // The root gets the profile's exe mode whichever tree is passed in, the registry tree
        // included.
        IsolatedElement._IsolationMode startingValue = this.exeIsolationMode;
        db.Isolation = startingValue;

        // Only the root's direct children are visited; deeper entries are not touched by this
        // loop.
        for (int childIndex = 0; childIndex < db.ChildCount; childIndex++)
        {
            bool found = false;
            IsolatedElement child = (IsolatedElement)db[childIndex];
            for (int index = 0; index < this.pathRules.Count; index++)
            {
                if (string.Equals(child.Name, this.pathRules[index].Pattern, StringComparison.OrdinalIgnoreCase))
                {
                    child.Isolation = this.pathRules[index].Mode;

                    found = true;
                    break;
                }
            }

            // An unmatched child takes the mode of the project's current level, not this profile's
            // defaults; e.g. under level Merged a child named unlike every rule gets MERGED.
            // Disabled cannot reach this switch because of the early return.
            if (!found)
            {
                switch (Program.Controller.CurrentProject.Settings.IsolationLevel)
                {
                    case IsolationLevel.Full:
                        child.Isolation = IsolatedElement._IsolationMode.FULL;
                        break;
                    case IsolationLevel.WriteCopy:
                        child.Isolation = IsolatedElement._IsolationMode.WRITECOPY;
                        break;
                    case IsolationLevel.Merged:
                        child.Isolation = IsolatedElement._IsolationMode.MERGED;
                        break;
                }
            }
        }
    }

    /// <summary>
    /// The file system root is stamped before the registry root, both through the same rules.
    /// </summary>
    public void ApplyIsolationRules(ShellFolderRoot stl, RegistryDocument rls)
    {
        this.ApplyIsolation(stl);
        this.ApplyIsolation(rls);
    }

    /// <summary>
    /// Returns the isolation mode of the rule whose pattern matches the given name,
    /// or the registry isolation mode if no rule matches
    /// </summary>
    /// <param name="itemName"></param>
    /// <returns></returns>
    public IsolatedElement._IsolationMode GetIsolationMode(string itemName)
    {
        // Same first-match, whole-name comparison as ApplyIsolation; e.g. with no rules, as in
        // MergedIsolationProfile, every name gets the registry mode.
        for (int i = 0; i < this.pathRules.Count; i++)
        {
            if (string.Equals(itemName, this.pathRules[i].Pattern, StringComparison.OrdinalIgnoreCase))
            {
                return this.pathRules[i].Mode;
            }
        }

        return this.registryIsolationMode;
    }

    /// <summary>
    /// Returns null for Disabled, for its aliases Custom and ChangeOnly, and for any other value,
    /// so callers must check the result.
    /// </summary>
    public static IsolationProfile CreateProfile(IsolationLevel toCopyFrom)
    {
        switch (toCopyFrom)
        {
            case IsolationLevel.Full:
                return new FullIsolationProfile();
            case IsolationLevel.WriteCopy:
                return new WriteCopyIsolationProfile();
            case IsolationLevel.Merged:
                return new MergedIsolationProfile();
        }

        return null;
    }

    public static void ApplyIsolationFromSettings()
    {
        IsolationProfile newSettings = IsolationProfile.CreateProfile(Program.Controller.CurrentProject.Settings.IsolationLevel);

        // A null profile means the level is Disabled, so no modes are changed.
        if (newSettings != null)
        {
            newSettings.ApplyIsolationRules(Program.Controller.FileSystemStore.Root, Program.Controller.ReportPrinter.Merged);
        }
    }

    /// <summary>
    /// Patterns are matched whole and case-insensitively by the code above, with no wildcard
    /// handling.
    /// </summary>
    protected struct IsolationRule
    {
        private string pattern;
        private IsolatedElement._IsolationMode mode;

        public IsolationRule(string pattern, IsolatedElement._IsolationMode mode)
        {
            this.pattern = pattern;
            this.mode = mode;
        }

        public string Pattern
        {
            get
            {
                return this.pattern;
            }

            set
            {
                this.pattern = value;
            }
        }

        public IsolatedElement._IsolationMode Mode
        {
            get
            {
                return this.mode;
            }

            set
            {
                this.mode = value;
            }
        }
    }
}
