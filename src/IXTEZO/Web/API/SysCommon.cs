using IXTEZO.OConfig;
using System.Text.RegularExpressions;

namespace IXTEZO.Web.API
{
    /// <summary>系统公共 (the members the public site uses): category URLs and short titles.</summary>
    public static partial class SysCommon
    {
        /// <summary>The URL of a category's list.</summary>
        public static string GetColumnURL(string directory, string url, string sid, string expandUrl, ColumnType type)
        {
            return GetColumnURL(directory, url, sid, expandUrl, type, null);
        }

        /// <summary>
        /// The URL of a category's list: its own URL when it has one, else its friendly name
        /// (/{ExpandURL}{ext}), else the section's list URL (/News/news-{sid}{ext}, ...). With a
        /// page (e.g. "{0}" for a pager's format) the page is added as -{page} before the extension.
        /// </summary>
        public static string GetColumnURL(string directory, string url, string sid, string expandUrl, ColumnType type, string page)
        {
            string ext = Common.ReWriteUrlExt;
            string pagePart = string.IsNullOrEmpty(page) ? string.Empty : "-" + page;
            if (!string.IsNullOrEmpty(url))
            {
                return url;
            }
            if (!string.IsNullOrEmpty(expandUrl))
            {
                return "/" + expandUrl.Trim('/') + pagePart + ext;
            }
            return NVTools.Tools.GetColumnListPrefix(type) + sid + pagePart + ext;
        }

        /// <summary>The first length characters, with tail added when the text was cut.</summary>
        public static string GetSubstring(string text, int length, string tail)
        {
            return IXTEZO.Utls.StringUtls.SubString(text, length, tail);
        }

        /// <summary>The value, or the fallback when the value is null or empty.</summary>
        public static string IsNullOrEmpty(string value, string fallback)
        {
            return string.IsNullOrEmpty(value) ? fallback : value;
        }

        /// <summary>The text without the HTML tags named in tags (a comma list), or without any tag
        /// when tags is empty.</summary>
        public static string RemoveSpecifyHtml(string text, string tags)
        {
            if (string.IsNullOrEmpty(text)) return text;
            string names = string.IsNullOrEmpty(tags) ? @"[a-zA-Z][\w:-]*" : "(?:" + string.Join("|", System.Array.ConvertAll(tags.Split(','), t => Regex.Escape(t.Trim()))) + ")";
            return Regex.Replace(text, @"</?" + names + @"\b[^>]*>", string.Empty, RegexOptions.IgnoreCase);
        }
    }
}
