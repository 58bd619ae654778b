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
    }
}
