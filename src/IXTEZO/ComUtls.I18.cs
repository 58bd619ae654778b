using System.Collections.Generic;

namespace IXTEZO
{
    public static partial class ComUtls
    {
        /// <summary>The template with each {key} tag replaced by its value.</summary>
        public static string ReplaceTag(string template, Dictionary<string, string> tags)
        {
            string text = template ?? string.Empty;
            foreach (KeyValuePair<string, string> tag in tags)
            {
                text = text.Replace("{" + tag.Key + "}", tag.Value);
            }
            return text;
        }
    }
}
