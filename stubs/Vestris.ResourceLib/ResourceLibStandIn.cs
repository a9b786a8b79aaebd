// Stand-in for the Vestris.ResourceLib library: the program only writes `using Vestris.ResourceLib;`
// and uses none of its types. A namespace becomes visible to a referencing assembly only through a
// public type in it, so this empty public class is here for that alone.
namespace Vestris.ResourceLib
{
    public static class ResourceLibStandIn
    {
    }
}
