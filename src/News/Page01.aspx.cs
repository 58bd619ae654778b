/*
 * Serves two kinds of request through one page. Page_Load sends mode=preview to Preview. Any other
 * request is looked up by its normalized URL in the rewrite table, and that entry's settings fill
 * the shared NVelocity context: title and meta flags, scripts, styles, breadcrumb pairs and the
 * template path. The template is then rendered into the response. Preview maps a requested
 * template path to a file on disk. Detail, index and list templates of known content kinds go to
 * Detailed, which either writes a temporary page for the first enabled record or transfers to the
 * listing or index page with preview parameters. Other templates open in a source editor for
 * allowed IPs. Preview must set oid before it calls Detailed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IXTEZO.BLL;
using IXTEZO.OEnum.Common;

namespace IXTEZO.Web.News
{
    public class Page01 : IXTEZO.Web.UI.UserPage, IRequiresSessionState
    {
        /// <summary>
        /// Shared by everything Page_Load does: each Put here becomes a variable visible to the
        /// template when GetHtmlByTemp renders it at the end.
        /// </summary>
        protected NVelocity.VelocityContext context = new NVelocity.VelocityContext();
        /// <summary>
        /// Filled in Page_Load from the rewrite entry's OtherTemp just before rendering; empty
        /// until then.
        /// </summary>
        protected string TempPath = string.Empty;
        private Hashtable _TempThePage = new Hashtable();
        #region 属性
        /// <summary>
        /// Hides the base member with a typed view of the current context's profile; the explicit
        /// cast throws InvalidCastException if the profile is of another type.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)base.Context.Profile; }
        }
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)base.Context.ApplicationInstance; }
        }
        /// <summary>
        /// Lazily seeds the table with a single "*" entry on first read. The second Count check
        /// inside the lock stops two concurrent first readers from both calling Add, which would
        /// throw on the duplicate key.
        /// </summary>
        protected System.Collections.Hashtable TempThePage
        {
            get
            {
                if (this._TempThePage.Count == 0)
                {
                    lock (this._TempThePage)
                    {
                        if (this._TempThePage.Count > 0)
                            return this._TempThePage;//double check
                        this._TempThePage.Add("*", "*");
                    }
                }

                return this._TempThePage;
            }
        }
        #endregion
        /// <summary>
        /// Holds the record ID filter for Detailed: Preview sets it to a canonical integer string
        /// or to empty, and empty means the queries take the first enabled row with no ID
        /// condition.
        /// </summary>
        private string oid = string.Empty;
        /// <summary>
        /// str_type is the content kind, nub the digit suffix taken from the template name, type 0
        /// for a detail template, 1 for an index template and anything else for a list template;
        /// ismobile selects mobile writers and URLs, and pageindex above 1 adds a page parameter to
        /// transfers.
        /// </summary>
        public void Detailed(string str_type, string nub, int type, bool ismobile, int pageindex)
        {
            // Rebuilds the template name from its parts, e.g. str_type "news" and nub "03" give
            // "news03".
            string uri = str_type + nub;
            if (type == 0)
            {
                // Only the five kinds below are handled; any other kind returns without output,
                // and Preview then ends without the editor because its noModular flag stays false.
                switch (str_type)
                {
                    case "agent":
                        #region
                        {

                            // Reads one enabled row from the view named after the kind, e.g. kind
                            // "agent" with oid "12" gives "select top 1 * from vw_agent where
                            // Enable=1 and ID=12"; ToFirst maps the row to the entity or yields
                            // null, in which case nothing is written.
                            IXTEZO.Entities.VW_Agent model = BlueCrystal.Data.DbSession.Default
                                .FromSql(string.Format("select top 1 * from vw_{0} where Enable=1{1}", str_type, string.IsNullOrEmpty(oid) ? "" : " and ID=" + oid))
                                .ToFirst<IXTEZO.Entities.VW_Agent>();
                            if (model == null)
                                return;

                            // Records which template the record is previewed with, e.g. "agent03".
                            model.DetaiPageURL = uri;
                            if (ismobile)
                            {
                                // Mobile writers get the template name twice, joined by
                                // AdminTools.Separate, e.g. "agent03" + Separate + "agent03".
                                model.DetaiPageURL = model.DetaiPageURL + IXTEZO.Admin.Tools.AdminTools.Separate + uri;
                                // Writes the generated page under /Temporary/ with the preview
                                // marker rather than to the live location.
                                IXTEZO.Web.Mobile.CreateHTML.WriteAgentsHtml(model, "/Temporary/", "/Temporary/", "ixtezo_preview");
                            }
                            else
                            {
                                IXTEZO.Web.Tools.CreateHTML.WriteAgentHtml(model, "/Temporary/", "/Temporary/", "ixtezo_preview");
                            }
                        }
                        #endregion
                        break;
                    case "news":
                        #region
                        {
                            IXTEZO.Entities.VW_News model = BlueCrystal.Data.DbSession.Default
                                .FromSql(string.Format("select top 1 * from vw_{0} where Enable=1{1}", str_type, string.IsNullOrEmpty(oid) ? "" : " and ID=" + oid))
                                .ToFirst<IXTEZO.Entities.VW_News>();
                            if (model == null)
                                return;
                            model.DetaiPageURL = uri;
                            if (ismobile)
                            {
                                model.DetaiPageURL = model.DetaiPageURL + IXTEZO.Admin.Tools.AdminTools.Separate + uri;
                                IXTEZO.Web.Mobile.CreateHTML.WriteNewsHtml(model, "/Temporary/", "/Temporary/", "ixtezo_preview");
                            }
                            else
                            {
                                string jscssss = string.Empty;
                                IXTEZO.Web.Tools.CreateHTML.WriteNewsHtml(model, "/Temporary/", "/Temporary/", "ixtezo_preview", out jscssss);
                            }
                        }
                        #endregion
                        break;
                    case "product":
                        #region
                        {
                            IXTEZO.Entities.VW_Product model = BlueCrystal.Data.DbSession.Default
                                .FromSql(string.Format("select top 1 * from vw_{0} where Enable=1{1}", str_type, string.IsNullOrEmpty(oid) ? "" : " and ID=" + oid))
                                .ToFirst<IXTEZO.Entities.VW_Product>();
                            if (model == null)
                                return;
                            model.DetaiPageURL = uri;
                            if (ismobile)
                            {
                                model.DetaiPageURL = model.DetaiPageURL + IXTEZO.Admin.Tools.AdminTools.Separate + uri;
                                // The mobile product writer takes one more argument than the
                                // others; an empty string is passed for it.
                                IXTEZO.Web.Mobile.CreateHTML.WriteProductHtml(model, "/Temporary/", "/Temporary/", "ixtezo_preview", "");
                            }
                            else
                            {
                                IXTEZO.Web.Tools.CreateHTML.WriteProductHtml(model, "/Temporary/", "/Temporary/", "ixtezo_preview");
                            }
                        }
                        #endregion
                        break;
                    case "project":
                        #region
                        {
                            IXTEZO.Entities.VW_Project model = BlueCrystal.Data.DbSession.Default
                                .FromSql(string.Format("select top 1 * from vw_{0} where Enable=1{1}", str_type, string.IsNullOrEmpty(oid) ? "" : " and ID=" + oid))
                                .ToFirst<IXTEZO.Entities.VW_Project>();
                            if (model == null)
                                return;
                            model.DetaiPageURL = uri;
                            if (ismobile)
                            {
                                model.DetaiPageURL = model.DetaiPageURL + IXTEZO.Admin.Tools.AdminTools.Separate + uri;
                                IXTEZO.Web.Mobile.CreateHTML.WriteProjectHtml(model, "/Temporary/", "/Temporary/", "ixtezo_preview");
                            }
                            else
                            {
                                IXTEZO.Web.Tools.CreateHTML.WriteProjectHtml(model, "/Temporary/", "/Temporary/", "ixtezo_preview");
                            }
                        }
                        #endregion
                        break;
                    case "help":
                        #region
                        {
                            IXTEZO.Entities.VW_Help model = BlueCrystal.Data.DbSession.Default
                                .FromSql(string.Format("select top 1 * from vw_{0} where Enable=1{1}", str_type, string.IsNullOrEmpty(oid) ? "" : " and ID=" + oid))
                                .ToFirst<IXTEZO.Entities.VW_Help>();
                            if (model == null)
                                return;
                            model.DetaiPageURL = uri;
                            if (ismobile)
                            {
                                model.DetaiPageURL = model.DetaiPageURL + IXTEZO.Admin.Tools.AdminTools.Separate + uri;
                                IXTEZO.Web.Mobile.CreateHTML.WriteHelpHtml(model, "/Temporary/", "/Temporary/", "ixtezo_preview");
                            }
                            else
                            {
                                IXTEZO.Web.Tools.CreateHTML.WriteHelpHtml(model, "/Temporary/", "/Temporary/", "ixtezo_preview");
                            }
                        }
                        #endregion
                        break;
                    default:
                        return;
                }

            }
            else
            {
                // For index and list templates, the kind name is resolved to a column type and
                // then to that column's configured base URL.
                IXTEZO.Web.API.ColumnType type_column = NVTools.Tools.GetColumnType(str_type);
                string url = NVTools.Tools.GetColumnTypeURL(type_column);
                if (type == 1)
                {
                    // Index: a directory-style URL gets index.aspx appended, e.g. "/news/" becomes
                    // "/news/index.aspx", and the template suffix is passed as the preview
                    // parameter.
                    if (!url.EndsWith(".html") && !url.EndsWith(".aspx"))
                        url = url.TrimEnd('/') + "/index.aspx";
                    url += "?ixtezo_preview=" + nub;
                }
                else
                {
                    #region
                    // List: requires at least one enabled non-root column (ParentID > 0) in the
                    // kind's column view, optionally narrowed by oid; with none found it returns
                    // and no transfer happens.
                    DataTable dt = BlueCrystal.Data.DbSession.Default
                            .FromSql(string.Format("select top 1 * from vw_{0}column where Enable=1 and ParentID > 0{1}", str_type, string.IsNullOrEmpty(oid) ? "" : " and ID=" + oid))
                            .ToDataTable();
                    if (dt.Rows.Count == 0)
                        return;
                    // Example: "/news/" trims to "news"; on mobile it becomes "article", then
                    // "mobile/marticle", and finally "/mobile/marticle/list.aspx?...&sid=" plus
                    // the first column's sid.
                    url = url.Trim('/');
                    if (ismobile)
                    {
                        if (url.Equals("news")) url = "article";
                        url = "mobile/m" + url;
                    }
                    url = "/" + url.TrimEnd('/') + "/list.aspx";
                    url = url + "?ixtezo_preview=" + nub + "&sid=" + dt.Rows[0]["sid"];
                    #endregion
                }

                // The URL always starts with "/", so LastIndexOf("?") > 0 exactly when a query
                // string already exists, choosing "&" over "?", e.g. page 3 appends "&page=3".
                if (pageindex > 1)
                    url = url + (url.LastIndexOf("?") > 0 ? "&" : "?") + "page=" + pageindex;
                // Server.Transfer with this overload ends the current response, so nothing after
                // it runs on this request.
                Server.Transfer(NVEngine.Tools.URLReWrite.GetTransferPath(url));
            }
        }
        protected void Preview()
        {
            // Lowercased once so that every later Contains and regex test can use lowercase
            // literals.
            string path = QS("path").ToLower();
            oid = QS("oid");
            int oidValue;
            // Keeps only values that parse as int, in canonical form: "007" becomes "7" and "abc"
            // or an empty value becomes empty.
            oid = int.TryParse(oid, out oidValue) ? oidValue.ToString() : string.Empty;
            int pageindex = 1;
            // Becomes the editor's CodeMirror mode and changes only for js and css template
            // folders.
            string tempType = "text/html";
            if (!string.IsNullOrEmpty(path))
            {
                string temppath = path;
                // Config templates are stored as .config files outside the template folder, e.g.
                // "/template/config/a.html" maps to "/config/a.config".
                if (temppath.Contains("/config/"))
                {
                    temppath = temppath.Replace(".html", ".config").Replace("/template/", "/");
                }
                // Script templates map to a .js file one level up, e.g.
                // "/skins/template/_js_/main.html" becomes "/skins/main.js", and the editor
                // switches to JavaScript mode; the css branch below works the same way.
                if (temppath.Contains("/_js_/"))
                {
                    temppath = temppath.Replace(".html", ".js").Replace("/template/_js_/", "/");
                    tempType = "text/javascript";
                }
                if (temppath.Contains("/_css_/"))
                {
                    temppath = temppath.Replace(".html", ".css").Replace("/template/_css_/", "/");
                    tempType = "text/css";
                }
                //分页
                if (temppath.Contains("-"))
                {
                    // A paged name such as a "-2" suffix is matched by PageRegex; the match is
                    // replaced by the rewrite extension so the base template file is found, and
                    // group 1 becomes the page index, falling back to 1 if it doesn't parse.
                    Match match = NVEngine.Tools.URLReWrite.PageRegex.Match(temppath);
                    if (match.Success)
                    {
                        temppath = temppath.Replace(match.Value, IXTEZO.OConfig.Common.ReWriteUrlExt);
                        pageindex = IXTEZO.ComUtls.ParseInt(match.Groups[1].Value, pageindex);
                    }
                }
                string temppath_physical = IXTEZO.Utls.IOUtls.GetMapPath(temppath);
                // Captures the content kind and its two or more trailing digits anywhere in the
                // path, e.g. "/skins/detailedtemp/news03.html" gives "news" and "03".
                Regex urlRegex = new Regex(@".*(product|project|news|agent|help)((\d){2,}).*");
                // If the mapped file doesn't exist, Preview writes nothing at all.
                if (System.IO.File.Exists(temppath_physical))
                {
                    NVEngine.Tools.NewTools.GetScripts(true);
                    NVEngine.Tools.NewTools.GetStyles(true);
                    // modular=true in the query forces the editor view and skips Detailed.
                    bool noModular = QS("modular").Equals("true");

                    bool isMobile = path.Contains("/mobile/");

                    // Detailed is tried only for index.html paths or for page 2 onward; a plain
                    // first-page template such as "/skins/news03.html" goes straight to the
                    // editor.
                    if (!noModular && !path.EndsWith("index.html") && pageindex < 2)
                        noModular = true;

                    if (!noModular)
                    {
                        Match match = urlRegex.Match(path);
                        if (match.Success)
                        {
                            int tag = -1;
                            // Chooses Detailed's type argument from the folder: detail templates
                            // give 0, index templates 1, and everything else is treated as a list
                            // (2).
                            if (path.Contains("/detailedtemp/") || path.Contains("/skins/"))
                            {
                                tag = 0;
                            }
                            else if (path.Contains("/index/"))
                            {
                                tag = 1;
                            }
                            else
                            {
                                tag = 2;
                            }
                            //警告：如果之后不同的模板标记不一样，将会出现错误。
                            Detailed(match.Groups[1].Value, match.Groups[2].Value, tag, path.Contains("/mobile/"), pageindex);
                        }
                        else
                        {
                            //fdfd353d/index.html
                            urlRegex = new Regex(@"/([a-zA-Z]+)(\d+)/index.html");
                            match = urlRegex.Match(path);
                            if (match.Success)
                            {
                                // Entries are lowercased before matching, and an entry containing
                                // ";" splits into two parts, so it matches without producing a URL
                                // and the loop moves on.
                                string[] pretypes = new string[] { 
                                    "FriendLink", 
                                    "Leaveword;/Help/Leaveword.aspx", 
                                    "Job",
                                    "Search"
                                };
                                string _type = match.Groups[1].Value;
                                string _oid = match.Groups[2].Value;
                                string url = "";
                                foreach (string t in pretypes)
                                {
                                    string key = t.ToLower();
                                    // Substring match against the lowercased type, e.g.
                                    // "/job05/index.html" gives "/job/index.aspx" with preview
                                    // value "05", and "/link01/index.html" also matches
                                    // "friendlink".
                                    if (key.Contains(_type))
                                    {
                                        string[] arrT = key.Split(';');
                                        if (arrT.Length == 1)
                                        {
                                            url = (isMobile ? "/mobile" : "") + "/" + arrT[0] + "/index.aspx?ixtezo_preview=" + _oid;
                                            break;
                                        }
                                    }
                                }
                                if (!string.IsNullOrEmpty(url))
                                {
                                    if (pageindex > 1)
                                        url = url + (url.LastIndexOf("?") > 0 ? "&" : "?") + "page=" + pageindex;

                                    // The return is reached only if Transfer does not end the
                                    // request itself.
                                    Server.Transfer(NVEngine.Tools.URLReWrite.GetTransferPath(url));
                                    return;
                                }
                            }
                            // Paths matching neither pattern fall back to the source editor.
                            noModular = true;
                        }
                    }

                    // The editor is shown only when the client IP is in the configured IP list;
                    // otherwise the request ends with no output.
                    if (noModular && IXTEZO.Admin.Tools.AdminTools.ContainsIP(IXTEZO.Admin.Tools.AdminTools.IP, IXTEZO.Admin.Tools.AdminTools.IPS))
                    {
                        string content = System.IO.File.ReadAllText(temppath_physical, Encoding.UTF8);
                        // HTML-encoded so the template's own markup appears as literal text inside
                        // the textarea and cannot close it.
                        content = Server.HtmlEncode(content);

                        string html = @"
<!DOCTYPE html PUBLIC ""-//W3C//DTD XHTML 1.0 Transitional//EN"" ""http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd"">
<html xmlns=""http://www.w3.org/1999/xhtml"" lang=""zh-cn"" xml:lang=""zh-cn"">
<head>
<meta http-equiv=""Content-Type"" content=""text/html; charset=utf-8"" />
<script type=""text/javascript"" src=""{1}IXTEZOEditor/Codemirror/codemirror.js""></script>
<link href=""{1}IXTEZOEditor/Codemirror/codemirror.css"" rel=""stylesheet"" type=""text/css"" />
<style>.CodeMirror{height:100%;}</style>
<script type=""text/javascript"">
var load = function(id){
    window.codeMirror_obj = CodeMirror.fromTextArea(document.getElementById(id),
    {
        lineNumbers: true,
        mode: '{3}',
        matchBrackets: true,
        autofocus: true,
        lineWrapping: true
    });
}
</script>
</head>
<body id='body' onload=""load('textarea')"">{2}<textarea id='textarea'>{0}</textarea></body>
</html>
";


                        // The save button and its script are added only when AdminTools.IsSystem
                        // is set. The script posts the editor's current text and the template path
                        // to the saveTemp handler and shows the reply in an alert.
                        string savehtml = "";
                        if (IXTEZO.Admin.Tools.AdminTools.IsSystem)
                        {
                            savehtml = @"
<script src=""/JS/JQuery.js"" type=""text/javascript""></script>
<input type=""button"" value=""保 存"" style=""background:#efefe; padding:5px 20px; border:0;border-radius:5px; cursor:pointer;"" id=""save"" />
<script type=""text/javascript"">
    $(function () {
        $(""#save"").bind(""click"", function () {
            var html = window.codeMirror_obj.getValue();
            $.post(""/manager/handler/ajax.ashx?action=saveTemp"",
            {
                html: html,
                path:'{4}'
            }, function (msg) {
                alert(msg);
            })
    });
})
</script>";
                        }
                        // Order matters. {2} is inserted before {4} is replaced, so the path
                        // placeholder inside the save script gets filled in. {0} (the file
                        // content) goes in last, so placeholder-like text inside the template is
                        // left as it is. {1} prefixes the editor asset URLs and {3} sets the
                        // CodeMirror mode.
                        Response.Write(html.Replace("{1}", IXTEZO.OConfig2.PrivateSet.IsOut).Replace("{2}", savehtml).Replace("{3}", tempType).Replace("{4}", temppath).Replace("{0}", content));
                        // Ends the response so that the normal page lifecycle adds nothing after
                        // the editor HTML.
                        Response.End();
                    }
                }
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            string mode = QS("mode");
            if (mode.Equals("preview"))
            {
                Preview();
                return;
            }

            // Normalizes the URL into a rewrite key: lowercase, query string dropped, and any
            // paging suffix matched by PageRegex replaced with the rewrite extension, so every
            // page of a listing uses the same entry.
            string url = Request.RawUrl.ToLower();
            if (url.IndexOf('?') > 0)
                url = url.Substring(0, url.IndexOf('?'));
            if (url.Contains("-"))
            {
                Match match = NVEngine.Tools.URLReWrite.PageRegex.Match(url);
                if (match.Success)
                {
                    url = url.Replace(match.Value, IXTEZO.OConfig.Common.ReWriteUrlExt);
                }
            }
            // A URL with no rewrite entry gets the failure message page instead of a template.
            if (!NVEngine.Rewrites.Rewrite.Rewrites.ContainsKey(url))
            {
                ShowMsgPage("参数错误。", MessageType.Fail);
                return;
            }
            NVEngine.Rewrites.Rewrite rewrite = NVEngine.Rewrites.Rewrite.Rewrites[url];
            // The PC target wins; the mobile target is used only when PcTo is null, and a target
            // without OtherTemp cannot be rendered.
            NVEngine.Rewrites.Rewrite.RewriteSub rewriteSub = rewrite.PcTo == null ? rewrite.McTo : rewrite.PcTo;
            if (rewriteSub == null || string.IsNullOrEmpty(rewriteSub.OtherTemp))
            {
                ShowMsgPage("参数错误。", MessageType.Fail);
                return;
            }
            // These nullable flags override the page's defaults only when the rewrite entry sets
            // them.
            if (rewrite.AddTitlePostfix != null)
            {
                this.AddTitlePostfix = rewrite.AddTitlePostfix.Value;
            }
            if (rewrite.AddDefaultMetaDescription != null)
            {
                this.AddDefaultMetaDescription = rewrite.AddDefaultMetaDescription.Value;
            }
            if (rewrite.AddDefaultMetaKeyword != null)
            {
                this.AddDefaultMetaKeyword = rewrite.AddDefaultMetaKeyword.Value;
            }
            // The entry's default title, keywords and description go into the context only when
            // non-empty.
            if (!string.IsNullOrEmpty(rewrite.DefaultTitle))
            {
                this.context.Put("pagetitle", rewrite.DefaultTitle);
            }
            if (!string.IsNullOrEmpty(rewrite.DefaultMetaKeyword))
            {
                this.context.Put("meta_keywords", rewrite.DefaultMetaKeyword);
            }
            if (!string.IsNullOrEmpty(rewrite.DefaultMetaDescription))
            {
                this.context.Put("metaDesc", rewrite.DefaultMetaDescription);
            }
            if (!string.IsNullOrEmpty(rewriteSub.Jss))
            {
                NVTools.Tools.GetScripts(true);
                string[] arrjs = rewriteSub.Jss.Split(',');
                // Counts only scripts actually added, so the first non-empty entry goes to the
                // bottom position and the rest use the default, e.g. ",a.js,b.js" puts a.js at the
                // bottom and b.js in the default position.
                int i = 0;
                foreach (string t in arrjs)
                {
                    if (string.IsNullOrEmpty(t)) continue;
                    string name = NVEngine.Tools.NewTools.GetFileName(t);
                    if (i == 0)
                        AddScript(name, t, IXTEZO.Web.UI.Position.Bottom);
                    else
                        AddScript(name, t);
                    i++;
                }
            }
            if (!string.IsNullOrEmpty(rewriteSub.Styles))
            {
                NVTools.Tools.GetStyles(true);
                string[] arrStyles = rewriteSub.Styles.Split(',');
                int x = 0;
                foreach (string t in arrStyles)
                {
                    if (string.IsNullOrEmpty(t)) continue;
                    string name = NVEngine.Tools.NewTools.GetFileName(t);
                    if (x == 0)
                        AddStyle(name, t, IXTEZO.Web.UI.Position.Bottom);
                    else
                        AddStyle(name, t);
                    x++;
                }
            }
            if (!string.IsNullOrEmpty(rewriteSub.Location))
            {
                // Location holds breadcrumb entries separated by "$$", each one "name||path", e.g.
                // "Home||/$$Help||/help/" gives ("Home", SiteDomain+"/") and ("Help",
                // SiteDomain+"/help/"); entries without exactly two parts are dropped.
                string[] arrLocationS = IXTEZO.Utls.StringUtls.Split(rewriteSub.Location, "$$");
                string[] arrLocation = null;
                System.Collections.Generic.List<KeyValuePair<string, string>> _dic = new System.Collections.Generic.List<KeyValuePair<string, string>>();
                foreach (string t in arrLocationS)
                {
                    if (string.IsNullOrEmpty(t)) continue;
                    arrLocation = IXTEZO.Utls.StringUtls.Split(t, "||");
                    if (arrLocation != null && arrLocation.Length == 2)
                    {
                        _dic.Add(new KeyValuePair<string, string>(arrLocation[0], IXTEZO.OConfig.Common.SiteDomain + arrLocation[1]));
                    }
                }
                // The "dic" variable is set only when at least one valid pair was parsed, so
                // templates can test whether it exists.
                if (_dic.Count > 0)
                    context.Put("dic", _dic);
            }
            // The mobile variant is chosen from the target URL containing "/mobile/", in any case.
            bool isMobile = rewriteSub.Url.ToLower().Contains("/mobile/");
            NVTools.NTools.SetColumnSeo(null, string.Empty, context, isMobile);
            // An OtherTemp ending in .html is treated as a template path; otherwise it is a name
            // plus a two-digit index, e.g. "about" with TempIndex 3 gives "about03", looked up in
            // the mobile or PC template set.
            if (rewriteSub.OtherTemp.EndsWith(".html"))
            {
                TempPath = NVTools.NTools.GetTempPathByPath(rewriteSub.OtherTemp);
            }
            else
            {
                if (isMobile)
                {
                    this.TempPath = NVTools.NTools.GetMobileOtherTempPath(rewriteSub.OtherTemp, rewriteSub.OtherTemp + rewriteSub.TempIndex.ToString().PadLeft(2, '0'));
                }
                else
                {
                    this.TempPath = NVTools.NTools.GetOtherTempPath(rewriteSub.OtherTemp, rewriteSub.OtherTemp + rewriteSub.TempIndex.ToString().PadLeft(2, '0'));
                }
            }
            // The cache value is exposed to the template only when the entry defines one.
            if (rewriteSub.Cache.HasValue)
            {
                this.context.Put("cache", rewriteSub.Cache.Value);
            }
            this.context.Put("othertemp", rewriteSub.OtherTemp);
            // Clears anything already buffered so that the response holds only the rendered
            // template.
            Response.Clear();
            this.Response.Write(NVEngine.NVTempHelp.GetHtmlByTemp(TempPath, this.context));
        }
    }
}
