using System.Text.RegularExpressions;

namespace IXTEZO.Mobile
{
    public static partial class String
    {
        /// <summary>A search word without what could break out of SQL or HTML: quotes, semicolons, comments, angle brackets and SQL statement words.</summary>
        public static string FilterSql(string text)
        {
            if (string.IsNullOrEmpty(text)) return string.Empty;
            return Regex.Replace(text, @"['"";<>]|--|\b(script|insert|update|delete|select|drop|exec|declare)\b", string.Empty, RegexOptions.IgnoreCase).Trim();
        }
    }
}
