/*
 * Renders the breadcrumb trail like CurrentPosition but without operation labels: the leaf is the
 * matched menu entry's own title and URL. Page_Load strips the manager path and reuses a cached
 * trail for that path if present. Otherwise it looks the path up in the menu tree, adds up to two
 * ancestors via SetRows, and falls back to GetBeSimilar only for paths containing "_column". The
 * leaf-first list is reversed and SetupObject writes it into sb.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Data;
using IXTEZO.Web.UI;

namespace ManagerUserControl
{
    public partial class SpanCurrentPosition : RichBaseUserControl
    {
        List<KeyValuePair<string, string>> _dic = new List<KeyValuePair<string, string>>();
        protected StringBuilder sb = new StringBuilder();
        protected string key = "/" + IXTEZO.OConfig2.PrivateSet.OverrideManagerPath.ToLower() + "/";
        Hashtable ht;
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
                // GetSubstring lower-cases the path and keeps only what follows key, e.g.
                // "/M/News/List.aspx" with key "/m/" gives "news/list.aspx".
                url = GetSubstring(key, Request.Url.AbsolutePath.ToString());
                #region 优化
                // Same shared Hashtable and cache key as CurrentPosition, indexed by stripped
                // path; a hit appends the cached text and skips SetupObject.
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
                if (rows != null && rows.Length > 0)
                {
                    this.Add(rows[0]["Title"].ToString(), rows[0]["URL"].ToString());
                    SetRows((int)rows[0]["ParentID"], 3);
                }
                 
                // Only "_column" paths without an exact menu match go to GetBeSimilar; any other
                // unmatched path leaves _dic empty and renders nothing.
                if (this._dic.Count == 0 && url.ToLower().Contains("_column"))
                    GetBeSimilar(url);

                if (_dic.Count > 0)
                    this._dic.Reverse();
            }
            SetupObject();
        }
        /// <summary>
        /// 递归第几层
        /// </summary>
        /// <param name="ParentID">上级菜单ID</param>
        /// <param name="Max">最多层数</param>
        protected void SetRows(int ParentID, int Max)
        {
            // Max is decremented before the test, so Max 3 adds at most two parent entries; a
            // ParentID of 1 or less stops the walk.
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
            // A leading ";" and a ";" after each entry; entries with a link become anchors, the
            // rest plain labels.
            sb.Append(";");
            foreach (KeyValuePair<string, string> list in this._dic)
            {
                if (string.IsNullOrEmpty(list.Value))
                {
                    sb.Append(list.Key + ";");
                }
                else
                {
                    sb.Append("<a href=\"" + list.Value + "\">" + list.Key + "</a>;");
                }
            }
            if (ht != null && !string.IsNullOrEmpty(url) && !ht.ContainsKey(url))
            {
                ht.Add(url, sb.ToString());
                IXTEZO.ComUtls.AddCache("_ tbsystemmenu _", ht, DateTime.Now.AddHours(24));
            }
        }
        /// <summary>
        /// 根据栏目特征进行判断
        /// </summary>
        public void GetBeSimilar(string url)
        {
            // "_column" becomes "s" and the name without that "s" is tried too, so
            // "article_column.aspx" checks "articles.aspx" and "article.aspx"; a match adds a "栏目"
            // label for the requested url, the list page's title and URL, then up to two
            // ancestors.
            string newurl = url.ToLower().Replace("_column", "s");
            DataRow[] rows = IXTEZO.OCache.SystemMenuTree.Select("URL='" + newurl.Replace("'", "''") + "' or URL='" + newurl.Replace("s.aspx", ".aspx").Replace("'", "''") + "'");
            if (rows != null && rows.Length > 0)
            {
                Add(rows[0]["Title"].ToString().Replace("列表", string.Empty).Replace("管理", string.Empty) + "栏目", url);
                Add(rows[0]["Title"].ToString(), rows[0]["URL"].ToString());
                SetRows((int)rows[0]["ParentID"], 3);
            }
        }
    }

}
