internal static class NameGenerator
{
    /// <summary>
    /// A new random name of the given length (at most 32), of lower-case hex digits.
    /// </summary>
    public static string Create(int length)
    {
        return System.Guid.NewGuid().ToString("N").Substring(0, length);
    }
}
