using System.Text.RegularExpressions;

namespace IXTEZO.Mobile
{
    /// <summary>手机版内容: the desktop content made fit for phones.</summary>
    public static partial class String
    {
        /// <summary>The content without fixed sizes (width/height attributes and style sizes), so pictures and tables fit a phone's screen.</summary>
        public static string StringRegex(string content)
        {
            if (string.IsNullOrEmpty(content)) return string.Empty;
            string html = Regex.Replace(content, @"\s(width|height)\s*=\s*(""[^""]*""|'[^']*'|[^\s>]+)", string.Empty, RegexOptions.IgnoreCase);
            return Regex.Replace(html, @"(width|height)\s*:\s*[^;""']+;?", string.Empty, RegexOptions.IgnoreCase);
        }
    }
}
