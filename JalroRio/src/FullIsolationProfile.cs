/*
 * Profile for the Full level: all default modes are FULL, and five name rules from the string
 * table mark matching top-level entries WRITECOPY instead.
 */
using System.Text;

class FullIsolationProfile : IsolationProfile
{
    public FullIsolationProfile()
    {
        exeIsolationMode = IsolatedElement._IsolationMode.FULL;
        dllIsolationMode = IsolatedElement._IsolationMode.FULL;
        registryIsolationMode = IsolatedElement._IsolationMode.FULL;
        comIsolationMode = IsolatedElement._IsolationMode.FULL;

        // Compared whole and case-insensitively against top-level children; under the Full project
        // level any child not named here gets FULL.
        this.pathRules.Add(new IsolationRule(StringTable.GetString(37226), IsolatedElement._IsolationMode.WRITECOPY));
        this.pathRules.Add(new IsolationRule(StringTable.GetString(37216), IsolatedElement._IsolationMode.WRITECOPY));
        this.pathRules.Add(new IsolationRule(StringTable.GetString(37137), IsolatedElement._IsolationMode.WRITECOPY));
        this.pathRules.Add(new IsolationRule(StringTable.GetString(37133), IsolatedElement._IsolationMode.WRITECOPY));
        this.pathRules.Add(new IsolationRule(StringTable.GetString(37177), IsolatedElement._IsolationMode.WRITECOPY));
    }
}
