using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace IXTEZO.Web.Mobile
{
    public static partial class CreateMobile
    {
        /// <summary>将内容按&lt;p&gt;分离: the content's paragraphs (&lt;p&gt;...&lt;/p&gt;), or the whole content when it has none.</summary>
        public static List<string> SplitToP(string content)
        {
            List<string> list = new List<string>();
            foreach (Match p in Regex.Matches(content ?? string.Empty, @"<p\b[^>]*>.*?</p>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            {
                list.Add(p.Value);
            }
            if (list.Count == 0 && !string.IsNullOrEmpty(content))
            {
                list.Add(content);
            }
            return list;
        }
    }
}
