namespace Baidu_MT
{
    /// <summary>
    /// Stand-in for the plug-in's string decoder, which hides the names of some resources. It
    /// decodes nothing: it gives the number back as text, so a lookup by that name finds nothing.
    /// </summary>
    internal static class StringDecoder
    {
        public static string Decode(int id)
        {
            return id.ToString();
        }
    }
}
