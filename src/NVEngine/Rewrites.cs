using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.Hosting;
using System.Xml;
using NVEngine.Tools;

namespace NVEngine
{
    /// <summary>
    /// 伪静态 (HTTP module, registered in Web.config): a request for a friendly URL is served by
    /// its page. First the custom pages of ~/Config/Rewrites.config (Rewrite.Rewrites, answered by
    /// the PC or mobile page of the entry), then the URLs the site builds (URLReWrite). A path that
    /// names an existing file is left alone.
    /// </summary>
    public partial class Rewrites : IHttpModule
    {
        public void Init(HttpApplication application)
        {
            application.BeginRequest += (sender, e) => RewriteRequest(((HttpApplication)sender).Context);
        }

        public void Dispose()
        {
        }

        private static void RewriteRequest(HttpContext context)
        {
            string path = context.Request.Path;
            if (HostingEnvironment.VirtualPathProvider.FileExists(path))
            {
                return;
            }
            if (path.EndsWith("/") && HostingEnvironment.VirtualPathProvider.FileExists(path + "index.aspx"))
            {
                // A folder's default page, named in another case (/user/ for User/index.aspx).
                context.RewritePath(path + "index.aspx", string.Empty, context.Request.Url.Query.TrimStart('?'));
                return;
            }
            string target = null;
            string key = path.ToLower();
            Rewrite rewrite;
            if (!Rewrite.Rewrites.TryGetValue(key, out rewrite) && URLReWrite.PageRegex.IsMatch(key))
            {
                // /about-2.html is page 2 of /about.html.
                Rewrite.Rewrites.TryGetValue(key.Replace(URLReWrite.PageRegex.Match(key).Value, IXTEZO.OConfig.Common.ReWriteUrlExt), out rewrite);
            }
            if (rewrite != null)
            {
                bool mobile = IXTEZO.Mobile.MobileConfig.MEnableMobile == "true" && WapCommon.CheckAgent();
                Rewrite.RewriteSub sub = mobile && rewrite.McTo != null ? rewrite.McTo : rewrite.PcTo ?? rewrite.McTo;
                if (sub != null && !string.IsNullOrEmpty(sub.Url))
                {
                    target = sub.Url;
                }
            }
            if (target == null)
            {
                target = URLReWrite.GetRewritePath(path);
            }
            if (target == null)
            {
                return;
            }
            int q = target.IndexOf('?');
            string query = q < 0 ? string.Empty : target.Substring(q + 1);
            string own = context.Request.Url.Query.TrimStart('?');
            if (own.Length > 0)
            {
                query = query.Length > 0 ? query + "&" + own : own;
            }
            context.RewritePath(q < 0 ? target : target.Substring(0, q), string.Empty, query);
        }

        /// <summary>A custom page: a friendly URL answered by a page that renders the template OtherTemp.</summary>
        public class Rewrite
        {
            private static Dictionary<string, Rewrite> rewrites;
            private static string loaded;
            private static readonly object gate = new object();

            public bool? AddTitlePostfix { get; set; }
            public bool? AddDefaultMetaDescription { get; set; }
            public bool? AddDefaultMetaKeyword { get; set; }
            public string DefaultTitle { get; set; }
            public string DefaultMetaKeyword { get; set; }
            public string DefaultMetaDescription { get; set; }
            /// <summary>How the PC site answers (its page and template).</summary>
            public RewriteSub PcTo { get; set; }
            /// <summary>How the mobile site answers.</summary>
            public RewriteSub McTo { get; set; }

            /// <summary>The page that answers and what it renders.</summary>
            public class RewriteSub
            {
                /// <summary>The page that answers, e.g. /News/Page01.aspx.</summary>
                public string Url { get; set; }
                /// <summary>The template: a name (Other/{OtherTemp}{TempIndex}) or a path ending .html.</summary>
                public string OtherTemp { get; set; }
                public int TempIndex { get; set; }
                /// <summary>Scripts, comma-separated.</summary>
                public string Jss { get; set; }
                /// <summary>Styles, comma-separated.</summary>
                public string Styles { get; set; }
                /// <summary>The breadcrumb: title||url pairs joined by $$.</summary>
                public string Location { get; set; }
                public bool? Cache { get; set; }
            }

            /// <summary>The custom pages of ~/Config/Rewrites.config by their lower-case URL (read again when the file changes).</summary>
            public static Dictionary<string, Rewrite> Rewrites
            {
                get
                {
                    string file = HostingEnvironment.MapPath("~/Config/Rewrites.config");
                    string changed = File.Exists(file) ? File.ReadAllText(file) : string.Empty;
                    lock (gate)
                    {
                        if (rewrites == null || changed != loaded)
                        {
                            rewrites = Load(file);
                            loaded = changed;
                        }
                        return rewrites;
                    }
                }
            }

            private static Dictionary<string, Rewrite> Load(string file)
            {
                Dictionary<string, Rewrite> result = new Dictionary<string, Rewrite>();
                if (!File.Exists(file))
                {
                    return result;
                }
                XmlDocument doc = new XmlDocument();
                doc.Load(file);
                foreach (XmlElement e in doc.GetElementsByTagName("rewrite"))
                {
                    Rewrite r = new Rewrite
                    {
                        AddTitlePostfix = Bool(e, "addtitlepostfix"),
                        AddDefaultMetaDescription = Bool(e, "adddefaultmetadescription"),
                        AddDefaultMetaKeyword = Bool(e, "adddefaultmetakeyword"),
                        DefaultTitle = e.GetAttribute("title"),
                        DefaultMetaKeyword = e.GetAttribute("keywords"),
                        DefaultMetaDescription = e.GetAttribute("description"),
                        PcTo = Sub(e["pc"]),
                        McTo = Sub(e["mc"])
                    };
                    result[e.GetAttribute("url").ToLower()] = r;
                }
                return result;
            }

            private static RewriteSub Sub(XmlElement e)
            {
                if (e == null)
                {
                    return null;
                }
                int index;
                return new RewriteSub
                {
                    Url = e.GetAttribute("url"),
                    OtherTemp = e.GetAttribute("othertemp"),
                    TempIndex = int.TryParse(e.GetAttribute("tempindex"), out index) ? index : 1,
                    Jss = e.GetAttribute("jss"),
                    Styles = e.GetAttribute("styles"),
                    Location = e.GetAttribute("location"),
                    Cache = Bool(e, "cache")
                };
            }

            private static bool? Bool(XmlElement e, string name)
            {
                bool value;
                return bool.TryParse(e.GetAttribute(name), out value) ? value : (bool?)null;
            }
        }
    }
}
