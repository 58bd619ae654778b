namespace IXTEZO.Utls
{
    public static partial class StringUtls
    {
        /// <summary>The text cut to length characters, with "..." when it was longer.</summary>
        public static string Ellipsis(string text, int length)
        {
            if (string.IsNullOrEmpty(text) || text.Length <= length)
            {
                return text ?? string.Empty;
            }
            return text.Substring(0, length) + "...";
        }
    }
}
