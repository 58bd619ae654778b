/*
 * Builds the breadcrumb ("current position") trail for a manager page from the cached system menu
 * tree and renders it into sb as ";"-separated text and links. Page_Load strips the manager path
 * prefix from the request path and reuses a previously rendered trail if the shared cache holds
 * one for that path. Otherwise it looks the path up in the menu, adds a label for the current
 * operation, and walks up to parent menu entries through SetRows. Entries are collected leaf first
 * in _dic and reversed before SetupObject writes them, so the output reads from ancestor to
 * current page.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI;

namespace ManagerUserControl
{
    /// <summary>
    /// 显示管理当前位置
    /// </summary>
    public partial class CurrentPosition : IXTEZO.Web.UI.RichBaseUserControl
    {
        /// <summary>
        /// Trail entries as (label, link) pairs in insertion order; an empty or null link makes
        /// SetupObject write the label as plain text.
        /// </summary>
        List<KeyValuePair<string, string>> _dic = new List<KeyValuePair<string, string>>();
        protected StringBuilder sb = new StringBuilder();
        protected string key = "/" + IXTEZO.OConfig2.PrivateSet.OverrideManagerPath.ToLower() + "/";
        System.Collections.Hashtable ht;
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }
        /// <summary>
        /// 添加当前位置
        /// </summary>
        public void Add(string key, string val)
        {
            _dic.Add(new KeyValuePair<string, string>(key, val));
        }
        /// <summary>
        /// 所以全小写
        /// </summary>
        protected string GetSubstring(string key, string url)
        {
            // Lower-cases the url and returns what follows the first occurrence of key, or the
            // whole lower-cased url when key is absent; with key "/m/", "/M/News/List.aspx" gives
            // "news/list.aspx".
            url = url.ToLower();
            if (url.Contains(key))
            {
                return url.Substring(url.IndexOf(key) + key.Length);
            }
            return url;
        }
        protected string url;

        protected void Page_Load(object sender, EventArgs e)
        {

            if (IsPostBack && EnableViewState)
                return;

            if (this._dic.Count == 0)
            {
                url = GetSubstring(key, Request.Url.AbsolutePath.ToString());

                #region 优化
                // Rendered trails are shared across requests in one Hashtable cached under a fixed
                // key and indexed by the stripped path; a hit appends that text and returns before
                // SetupObject.
                System.Collections.Hashtable cache = IXTEZO.ComUtls.GetCache("_ tbsystemmenu _") as System.Collections.Hashtable;
                if (cache == null)
                    cache = new System.Collections.Hashtable();
                if (cache.ContainsKey(url))
                {
                    this.sb.Append(cache[url].ToString());
                    return;
                }
                #endregion

                DataRow[] rows = IXTEZO.OCache.SystemMenuTree.Select("URL='" + url.Replace("'", "''") + "'");

                DataRow menuRow = null; string text = string.Empty; int parentId = 0;

                if (rows != null && rows.Length > 0)
                {
                    menuRow = rows[0];
                    text = menuRow["Title"].ToString().Replace("录入", "").Replace("添加", "");
                    parentId = (int)menuRow["ParentID"];
                }
                else
                {
                    // Without an exact match the path is retried with "_edit" removed, so
                    // "news_edit.aspx" finds the entry for "news.aspx" and its title loses "管理"
                    // and "列表"; when neither lookup matches, no trail is built.
                    rows = IXTEZO.OCache.SystemMenuTree.Select("URL='" + url.Replace("_edit", string.Empty).Replace("'", "''") + "'");
                    if (rows == null || rows.Length == 0)
                        return;
                    menuRow = rows[0];
                    text = menuRow["Title"].ToString().Replace("管理", "").Replace("列表", "");
                    parentId = (int)menuRow["ParentID"];
                }
                // ParseInt gives -1 for an unparsable oid; a positive oid makes the label end in
                // "复制" when action is "copy" and "修改" otherwise, else "录入". Example: title "新闻管理"
                // via the "_edit" lookup, oid 5, no action gives "新闻修改".
                int oid = IXTEZO.ComUtls.ParseInt(QS("oid"), -1);

                string oprincipal = oid > 0 ? (QS("action").Equals("copy") ? "复制" : "修改") : "录入";
                string lastName = text + oprincipal;
                if (IXTEZO.OConfig2.AppWebConfigSet.GetAppWebConfig("Debugging") == "true" && oid > 0)
                    lastName += "（OID：" + oid + "）";

                // Labels containing "配置", "导入", "生成" or "导出" keep only the title part, with the
                // operation word removed.
                if (lastName.Contains("配置") || lastName.Contains("导入") || lastName.Contains("生成") || lastName.Contains("导出"))
                    lastName = lastName.Replace(oprincipal, string.Empty);

                this.Add(lastName, GetSubstring(key, Request.Url.ToString()));

                SetRows(parentId, 3);

                if (this._dic.Count == 0)
                    GetBeSimilar(url);

                if (_dic.Count > 0)
                    this._dic.Reverse();

            }
            SetupObject();
        }
        /// <summary>
        /// 获取相似度资源
        /// </summary>
        public void GetBeSimilar(string url)
        {
            // Maps a column page to its list page: "_column" becomes "s", and the filter also
            // tries the name without that "s", so "article_column.aspx" is matched against
            // "articles.aspx" and "article.aspx".
            string newurl = url.ToLower().Replace("_column", "s");
            DataRow[] rows = IXTEZO.OCache.SystemMenuTree.Select("URL='" + newurl.Replace("'", "''") + "' or URL='" + newurl.Replace("s.aspx", ".aspx").Replace("'", "''") + "'");
            if (rows != null && rows.Length > 0)
            {
                // The column label is the title without "列表" and "管理" plus "栏目"; then come the
                // operation label linked to the request URL, the column label linked to url, the
                // list page under its own title and URL, and up to two ancestors.
                string typeName = rows[0]["Title"].ToString().Replace("列表", string.Empty).Replace("管理", string.Empty) + "栏目";
                if (IXTEZO.OConfig2.AppWebConfigSet.GetAppWebConfig("Debugging") == "true")
                    this.Add(OID > 0 ? typeName + (QS("action").Equals("copy") ? "复制" : "修改") + "（OID：" + OID + "）" : typeName + "录入", GetSubstring(key, Request.Url.ToString()));    
                else
                    this.Add(OID > 0 ? typeName + (QS("action").Equals("copy") ? "复制" : "修改") : typeName + "录入", GetSubstring(key, Request.Url.ToString()));    
                 
                this.Add(typeName, url);
                this.Add(rows[0]["Title"].ToString(), rows[0]["URL"].ToString());
                SetRows((int)rows[0]["ParentID"], 3);
            }
        }
        /// <summary>
        /// 递归第几层
        /// </summary>
        /// <param name="ParentID">上级菜单ID</param>
        /// <param name="Max">最多层数</param>
        protected void SetRows(int ParentID, int Max)
        {
            // Max is decremented before the test, so SetRows(id, 3) adds at most two parents: 3→2
            // adds one, 2→1 adds another, 1→0 stops. A ParentID of 1 or less also ends the walk.
            --Max;
            if (ParentID > 1 && Max > 0)
            {
                DataRow[] rows = IXTEZO.OCache.SystemMenuTree.Select("ID=" + ParentID);
                if (rows != null && rows.Length > 0)
                {
                    this.Add(rows[0]["Title"].ToString(), rows[0]["URL"].ToString());
                    SetRows((int)rows[0]["ParentID"], Max);
                }
            }
        }
        /// <summary>
        /// 输出
        /// </summary>
        protected void SetupObject()
        {
            if (this._dic.Count == 0)
                return;
            // Output starts with ";" and every entry ends with ";": [("系统",""),("新闻","news.aspx")]
            // renders as ";系统;<a href="news.aspx">新闻</a>;". Links are attribute-encoded, labels
            // written as they are.
            sb.Append(";");
            foreach (KeyValuePair<string, string> list in this._dic)
            {
                if (string.IsNullOrEmpty(list.Value))
                {
                    sb.Append(list.Key + ";");
                }
                else
                {
                    sb.Append("<a href=\"" + HttpUtility.HtmlAttributeEncode(list.Value) + "\">" + list.Key + "</a>;");
                }
            }
            if (ht != null && !string.IsNullOrEmpty(url) && !ht.ContainsKey(url))
            {
                ht.Add(url, sb.ToString());
                IXTEZO.ComUtls.AddCache("_ tbsystemmenu _", ht, DateTime.Now.AddHours(24));
            }
        }
    }

}
