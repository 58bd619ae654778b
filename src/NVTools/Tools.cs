using System.Collections.Generic;
using System.Text;
using System.Web;
using IXTEZO.Web.UI;

namespace NVTools
{
    /// <summary>
    /// 模板工具: the styles and scripts a page asks for, kept for the request and written into its template.
    /// </summary>
    public static class Tools
    {
        private class Resource
        {
            public string Name;
            public string Path;
            public Position Position;
        }

        private static List<Resource> Resources(string kind)
        {
            HttpContext context = HttpContext.Current;
            string key = "NVTools." + kind;
            List<Resource> list = context.Items[key] as List<Resource>;
            if (list == null)
            {
                context.Items[key] = list = new List<Resource>();
            }
            return list;
        }

        internal static void Add(string kind, string name, string path, Position position)
        {
            List<Resource> list = Resources(kind);
            list.RemoveAll(r => r.Name == name);
            list.Add(new Resource { Name = name, Path = path, Position = position });
        }

        private static string Get(string kind, string format, bool clear)
        {
            List<Resource> list = Resources(kind);
            StringBuilder html = new StringBuilder();
            // Resources placed at the head come first, those for the footer or bottom after them.
            foreach (Position position in new[] { Position.Header, Position.Footer, Position.Bottom })
            {
                foreach (Resource r in list)
                {
                    if (r.Position == position)
                    {
                        html.AppendFormat(format, HttpUtility.HtmlAttributeEncode(r.Path)).AppendLine();
                    }
                }
            }
            if (clear)
            {
                list.Clear();
            }
            return html.ToString();
        }

        /// <summary>The script tags asked for so far; clear empties the list.</summary>
        public static string GetScripts(bool clear)
        {
            return Get("Scripts", "<script type=\"text/javascript\" src=\"{0}\"></script>", clear);
        }

        /// <summary>The stylesheet links asked for so far; clear empties the list.</summary>
        public static string GetStyles(bool clear)
        {
            return Get("Styles", "<link rel=\"stylesheet\" type=\"text/css\" href=\"{0}\" />", clear);
        }
    }
}
