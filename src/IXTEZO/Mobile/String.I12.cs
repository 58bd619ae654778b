using System.Text.RegularExpressions;

namespace IXTEZO.Mobile
{
    public static partial class String
    {
        /// <summary>The content without the fixed widths and heights of its tags; their inline styles stay when keepStyle.</summary>
        public static string StringRegex(string content, bool keepStyle)
        {
            if (!keepStyle) return StringRegex(content);
            if (string.IsNullOrEmpty(content)) return content ?? string.Empty;
            return Regex.Replace(content, "\\s(?:width|height)\\s*=\\s*(?:\"[^\"]*\"|'[^']*'|[^\\s>]+)", string.Empty, RegexOptions.IgnoreCase);
        }
    }
}
