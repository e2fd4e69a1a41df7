/// <summary>
/// STAND-IN for the obfuscator's hidden string table. The project holds no data for the hidden
/// strings, so nothing is decoded here and no plain text takes their place: every id returns the
/// stable token "S" + id (for example 14730 gives "S14730"). Code that compares, formats or stores
/// a hidden string keeps working with the token.
/// </summary>
internal static class StringTable
{
    public static string ouz(int id)
    {
        return "S" + id;
    }

    public static string Get(int id)
    {
        return ouz(id);
    }

    public static string GetString(int id)
    {
        return ouz(id);
    }
}
