using System.Text.RegularExpressions;

namespace IXTEZO.Mobile
{
    /// <summary>手机版内容: desktop content made fit for a phone's width.</summary>
    public static partial class String
    {
        /// <summary>The content without the fixed widths, heights and inline styles of its tags.</summary>
        public static string StringRegex(string content)
        {
            if (string.IsNullOrEmpty(content)) return content ?? string.Empty;
            return Regex.Replace(content, "\\s(?:width|height|style)\\s*=\\s*(?:\"[^\"]*\"|'[^']*'|[^\\s>]+)", string.Empty, RegexOptions.IgnoreCase);
        }

        /// <summary>The content without the fixed widths and heights of its tags; their inline styles stay when keepStyle.</summary>
        public static string StringRegex(string content, bool keepStyle)
        {
            if (!keepStyle) return StringRegex(content);
            if (string.IsNullOrEmpty(content)) return content ?? string.Empty;
            return Regex.Replace(content, "\\s(?:width|height)\\s*=\\s*(?:\"[^\"]*\"|'[^']*'|[^\\s>]+)", string.Empty, RegexOptions.IgnoreCase);
        }

        /// <summary>A search word without what could break out of SQL or HTML: quotes, semicolons, comments, angle brackets and SQL statement words.</summary>
        public static string FilterSql(string text)
        {
            if (string.IsNullOrEmpty(text)) return string.Empty;
            return Regex.Replace(text, @"['"";<>]|--|\b(script|insert|update|delete|select|drop|exec|declare)\b", string.Empty, RegexOptions.IgnoreCase).Trim();
        }
    }
}
