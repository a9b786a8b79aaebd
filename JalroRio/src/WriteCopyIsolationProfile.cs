/*
 * Profile for the WriteCopy level: every default mode is WRITECOPY, and six name rules from the
 * string table switch matching top-level entries to MERGED.
 */
using System.Text;

class WriteCopyIsolationProfile : IsolationProfile {
    public WriteCopyIsolationProfile() {
        exeIsolationMode = IsolatedElement._IsolationMode.WRITECOPY;
        dllIsolationMode = IsolatedElement._IsolationMode.WRITECOPY;
        registryIsolationMode = IsolatedElement._IsolationMode.WRITECOPY;
        comIsolationMode = IsolatedElement._IsolationMode.WRITECOPY;

        // Matched whole and case-insensitively against top-level child names in this order;
        // children matching none of them get the project level's mode.
        this.pathRules.Add(new IsolationRule(StringTable.GetString(37174), IsolatedElement._IsolationMode.MERGED));
        this.pathRules.Add(new IsolationRule(StringTable.GetString(37157), IsolatedElement._IsolationMode.MERGED));
        this.pathRules.Add(new IsolationRule(StringTable.GetString(40663), IsolatedElement._IsolationMode.MERGED));
        this.pathRules.Add(new IsolationRule(StringTable.GetString(40653), IsolatedElement._IsolationMode.MERGED));
        this.pathRules.Add(new IsolationRule(StringTable.GetString(40702), IsolatedElement._IsolationMode.MERGED));
        this.pathRules.Add(new IsolationRule(StringTable.GetString(40692), IsolatedElement._IsolationMode.MERGED));
    }
}
