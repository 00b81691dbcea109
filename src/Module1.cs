namespace Obsalin
{
    public static class Module1
    {
        /// <summary>Accessor of the program's hidden strings; it returns the text as stored.</summary>
        public static string SERT(string text, int key)
        {
            return text;
        }
    }
}
