/// <summary>
/// Stands in for the program's hidden string pool: every id answers its placeholder "s" + id.
/// </summary>
static class StringTable
{
    public static string Get(int id)
    {
        return "s" + id;
    }

    public static string GetString(int id)
    {
        return Get(id);
    }

    public static string een(int id)
    {
        return Get(id);
    }
}
