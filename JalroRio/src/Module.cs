/// <summary>
/// Provides a static helper that returns its integer argument unchanged.
/// </summary>
internal class Module
{
    public static int Identity(int e)
    {
        return e;
    }
}
