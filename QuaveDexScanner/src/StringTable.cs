/// <summary>
/// The program's strings, kept out of the sources. Each id stands for its own decimal text, so one
/// id is one string everywhere and two ids never compare equal.
/// </summary>
internal static class StringTable
{
    public static string Get(int id)
    {
        return id.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }
}
