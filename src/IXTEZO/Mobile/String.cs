using System.Text.RegularExpressions;

namespace IXTEZO.Mobile
{
    /// <summary>手机版内容: the PC content made to fit a phone's width.</summary>
    public static class String
    {
        /// <summary>The HTML without the fixed width, height and style attributes of its tags.</summary>
        public static string StringRegex(string html)
        {
            if (string.IsNullOrEmpty(html)) return html;
            return Regex.Replace(html, "\\s(?:width|height|style)\\s*=\\s*(?:\"[^\"]*\"|'[^']*'|[^\\s>]+)", string.Empty, RegexOptions.IgnoreCase);
        }
    }
}
