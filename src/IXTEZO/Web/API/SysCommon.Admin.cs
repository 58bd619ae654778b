using System.Text.RegularExpressions;

namespace IXTEZO.Web.API
{
    // Members the back end and the message page use.
    public static partial class SysCommon
    {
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
