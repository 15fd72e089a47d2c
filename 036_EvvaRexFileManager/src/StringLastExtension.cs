namespace EvvaRex.FileManager
{
    /// <summary>
    /// GetLast, which FileManagerHelper calls on a path and no part holds: the last <c>length</c> characters
    /// of the text (the whole text when it is shorter).
    /// </summary>
    internal static class StringLastExtension
    {
        public static string GetLast(this string source, int length)
        {
            return length >= source.Length ? source : source.Substring(source.Length - length);
        }
    }
}
