/// <summary>
/// Profile for the Merged level: all default modes are MERGED and it adds no name rules, so
/// GetIsolationMode returns MERGED for every name.
/// </summary>
class MergedIsolationProfile : IsolationProfile
{
    public MergedIsolationProfile()
    {
        exeIsolationMode = IsolatedElement._IsolationMode.MERGED;
        dllIsolationMode = IsolatedElement._IsolationMode.MERGED;
        registryIsolationMode = IsolatedElement._IsolationMode.MERGED;
        comIsolationMode = IsolatedElement._IsolationMode.MERGED;
    }
}
