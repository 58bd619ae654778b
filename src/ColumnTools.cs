/*
 * Builds the column filter bar for product and project listings, turns the selected column ids
 * into a SQL condition, and holds site helpers for redirects, text trimming, admin permission
 * tokens, SID building and environment checks. Selected ids travel in the "columns" query value
 * joined by Key, e.g. "3_7_9". GetColumnsScreen and GetSelectColumns render links whose URLs are
 * rebuilt by GetTopColumnsUrl, GetColumnsUrl and ExcludeSelectColumn, and GetSqlWhere turns the
 * same value into a WHERE fragment. All of them read the cached maps
 * ProductTopColumn/ProjectTopColumn (top id to child ids) and
 * ProductColumnHashTable/ProjectColumnHashTable (id to row). GetPermissionID issues an encrypted
 * token kept in application state, which CheckPermissionID checks against that store and the
 * process-wide TimeEnd.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using BlueCrystal.Data;
using IXTEZO;
using IXTEZO.Entities;
using IXTEZO.Utls;
using NVEngine.Tools;
using NVTools;
using IXTEZO.Admin.Tools;
using System.Data;
using IXTEZO.OConfig;
using System.Web;
using IXTEZO.Web.API;
using NVEngine;
using NVelocity;

public partial class ColumnTools
{
    /// <summary>
    /// Separator between ids in the "columns" value and in the cached child-id lists; every split,
    /// join and trim in this class uses it.
    /// </summary>
    private static char Key = '_';
    /// <summary>
    /// Accepts only one or more digit runs joined by single separators, e.g. "3_7_9"; "", "3__7",
    /// "_3" and "3a" fail, and GetSqlWhere then adds no condition.
    /// </summary>
    public static Regex ColumnsRegex = new Regex(string.Concat("^\\d+(", Key.ToString(), "\\d+)*$"));
    /// <summary>
    /// Matches a parenthesised group opening with "sid" or "[sid", case-insensitive, up to the
    /// first ")"; GetSqlWhere strips such groups when the SelectAll setting is on.
    /// </summary>
    public static Regex SIDWhere = new Regex("\\(\\s*\\[{0,1}sid[^\\)]*\\)", RegexOptions.IgnoreCase);

    /// <summary>
    /// Maps each product column id, as a string, to its DataRow for every row of the product column
    /// tree; rebuilt at most hourly through ComUtls' cache.
    /// </summary>
    public static Hashtable ProductColumnHashTable
    {
        get
        {
            string cache_key = "VW_ProductColumn __HashTable";
            Hashtable result = ComUtls.GetCache(cache_key) as Hashtable;
            if (result == null)
            {
                DataTable dt = MyTool.GetColumnTreeByColumnType(ColumnType.产品);
                result = new Hashtable();
                foreach (DataRow row in dt.Rows)
                {
                    // Hashtable.Add throws on a repeated key, so each ID in the tree must be
                    // distinct.
                    result.Add(row["ID"].ToString(), row);
                }

                ComUtls.AddCache(cache_key, result, DateTime.Now.AddHours(1));
            }
            return result;
        }
    }

    /// <summary>
    /// Maps the id of each column GetColumnDataView returns for id 1 to its child ids joined by
    /// Key, e.g. "3" to "7_8"; columns with no children get no entry, which callers rely on to skip
    /// them. Cached for ten hours.
    /// </summary>
    public static Hashtable ProductTopColumn
    {
        get
        {
            string cache_key = "tbProductColumn __HashTable";
            Hashtable result = ComUtls.GetCache(cache_key) as Hashtable;
            if (result == null)
            {
                DataTable dt = MyTool.GetColumnTreeByColumnType(ColumnType.产品);
                DataView dv = MyTool.GetColumnDataView(dt, 1);
                result = new Hashtable();
                if (dv.Count > 0)
                {
                    foreach (DataRowView row in dv)
                    {
                        DataView rowdv = MyTool.GetColumnDataView(dt, (int)row["ID"]);
                        if (rowdv.Count > 0)
                        {
                            StringBuilder ra = new StringBuilder();
                            foreach (DataRowView rowSub in rowdv)
                            {
                                // Appends a trailing separator after each id; the TrimEnd below
                                // removes the last one, so "7_8_" becomes "7_8".
                                ra.Append(rowSub["id"].ToString() + ColumnTools.Key);
                            }
                            result.Add(row["ID"].ToString(), ra.ToString().TrimEnd(ColumnTools.Key));
                        }
                    }
                }

                ComUtls.AddCache(cache_key, result, DateTime.Now.AddHours(10));
            }
            return result;
        }
    }

    /// <summary>
    /// Same map as ProductTopColumn, built from the project column tree under its own cache key.
    /// </summary>
    public static Hashtable ProjectTopColumn
    {
        get
        {
            string cache_key = "tbProjectColumn __HashTable";
            Hashtable result = ComUtls.GetCache(cache_key) as Hashtable;
            if (result == null)
            {
                //缓存中没有的时候,重新计录缓存
                DataTable dt = MyTool.GetColumnTreeByColumnType(ColumnType.方案);
                DataView dv = MyTool.GetColumnDataView(dt, 1);
                result = new Hashtable();
                if (dv.Count > 0)
                {
                    foreach (DataRowView row in dv)
                    {
                        DataView rowdv = MyTool.GetColumnDataView(dt, (int)row["ID"]);
                        if (rowdv.Count > 0)
                        {
                            StringBuilder ra = new StringBuilder();
                            foreach (DataRowView rowSub in rowdv)
                            {
                                ra.Append(rowSub["id"].ToString() + ColumnTools.Key);
                            }
                            result.Add(row["ID"].ToString(), ra.ToString().TrimEnd(ColumnTools.Key));
                        }
                    }
                }

                ComUtls.AddCache(cache_key, result, DateTime.Now.AddHours(10));
            }
            return result;
        }
    }

    /// <summary>
    /// Project counterpart of ProductColumnHashTable: id string to DataRow, cached for one hour.
    /// </summary>
    public static Hashtable ProjectColumnHashTable
    {
        get
        {
            string cache_key = "VW_ProjectColumn __HashTable";
            Hashtable result = ComUtls.GetCache(cache_key) as Hashtable;
            if (result == null)
            {
                DataTable dt = MyTool.GetColumnTreeByColumnType(ColumnType.方案);
                result = new Hashtable();
                foreach (DataRow row in dt.Rows)
                {
                    result.Add(row["ID"].ToString(), row);
                }

                ComUtls.AddCache(cache_key, result, DateTime.Now.AddHours(1));
            }
            return result;
        }
    }

    /// <summary>
    /// 排除选择
    /// </summary>
    /// <param name="row"></param>
    /// <param name="columns"></param>
    /// <returns></returns>
    private static string ExcludeSelectColumn(DataRow row, Hashtable ht, string columns, string url)
    {
        // Trace for columns "3_7_9", row id "3", ht["3"] = "7_8": the group is "_7_8_3_", the
        // padded selection "_3_7_9_" loses "_3_" and then "_7_", leaving "_9_", so the link gets
        // "?columns=9".
        string[] selectids = columns.Split(Key);
        if (selectids != null)
        {
            //当前的ID
            string id = row["id"].ToString();
            //添加本身ID
            string otherids = ht[id] as string;
            otherids = otherids == null ? string.Empty : otherids;
            // Wrapping every id in separators lets Contains and IndexOf match whole ids only, so
            // "_3_" never hits inside "_13_".
            otherids = Key.ToString() + otherids + Key + id + Key;
            //拼接比较
            columns = Key + columns + Key;
            //查找并排除掉
            foreach (string _id in selectids)
            {
                string toid = Key + _id + Key;
                //在结果里面找，
                if (otherids.Contains(toid))
                {
                    int toidx = columns.IndexOf(toid);
                    if (toidx > -1)
                    {
                        // Cuts the id and its leading separator but keeps the trailing one, so the
                        // next id stays wrapped for the following search.
                        columns = columns.Substring(0, toidx) + columns.Substring(toidx + toid.Length - 1);
                    }
                }
            }
            columns = columns.Trim(Key);
            if (!string.IsNullOrEmpty(columns))
            {
                // When the row and its group were the whole selection, nothing is left and the
                // bare URL is returned.
                return url += "?columns=" + Uri.EscapeDataString(columns);
            }
        }
        return url;
    }

    /// <summary>
    /// 排除选择
    /// </summary>
    /// <param name="row"></param>
    /// <param name="columns"></param>
    /// <returns></returns>
    private static string GetTopColumnsUrl(Hashtable ht, string id, string columns, string url)
    {
        if (string.IsNullOrEmpty(columns))
        { return url; }
        string k = Key.ToString();
        columns = k + columns + k;
        string otherids = ht[id] as string;
        if (string.IsNullOrEmpty(otherids))
        {
            otherids = id;
        }
        else
        {
            otherids = otherids + k + id;
        }
        string[] selectids = otherids.Split(Key);
        foreach (string _id in selectids)
        {
            // Each match collapses to a single separator, keeping neighbouring ids wrapped for
            // later replacements.
            columns = columns.Replace(k + _id + k, k);
        }
        columns = columns.Trim(Key);
        if (string.IsNullOrEmpty(columns))
        { return url; }
        return url + "?columns=" + Uri.EscapeDataString(columns);
    }


    /// <summary>
    /// 排除选择
    /// </summary>
    /// <param name="row"></param>
    /// <param name="columns"></param>
    /// <returns></returns>
    private static string GetColumnsUrl(Hashtable ht, string id, string parentid, string columns, string url,bool isCommend)
    {
        if (string.IsNullOrEmpty(columns))
        {
            // With nothing selected the link selects just this id, added without escaping.
            return url += "?columns=" + id;
        }
        string[] selectids = columns.Split(Key);
        if (selectids != null)
        {
            //当前的ID           
            string otherids = string.Empty;
            otherids = ht[parentid] as string;
            otherids = otherids == null ? string.Empty : otherids;
            // The parent's child list plus the parent itself, wrapped in separators, e.g.
            // "_7_8_3_".
            otherids = Key.ToString() + otherids + Key + parentid + Key;

            //拼接比较
            columns = Key + columns + Key;
            //查找并排除掉
            foreach (string _id in selectids)
            {
                string toid = Key + _id + Key;
                //在结果里面找，
                if (otherids.Contains(toid))
                {
                    int toidx = columns.IndexOf(toid);
                    if (toidx > -1)
                    {
                        columns = columns.Substring(0, toidx) + columns.Substring(toidx + toid.Length - 1);
                    }
                }
            }
        }

        //加入本身
        columns = (Key + columns + Key).Trim(Key) + Key + id;
        string curl = url + "?columns=" + Uri.EscapeDataString(columns.Trim(Key));
        url = curl;
        return curl;
    }
    /// <summary>
    /// 获取选择的筛选
    /// </summary>
    /// <param name="request"></param>
    /// <param name="defurl"></param>
    /// <param name="sid">选中的当前子栏目，默认值</param>
    /// <returns></returns>
    public static string GetSelectColumns(HttpRequest Request, string defurl, bool isProduct, string temp)
    {
        string columns = Request.QueryString["columns"];

        if (!string.IsNullOrEmpty(columns))
        {
            StringBuilder result = new StringBuilder();
            ColumnType ctype = isProduct ? ColumnType.产品 : ColumnType.方案;
            Hashtable ht = isProduct ? ColumnTools.ProductTopColumn : ColumnTools.ProjectTopColumn;

            string rawurl = Request.RawUrl;
            string sid = Request.QueryString["sid"];
            columns = columns == null ? "" : columns.Trim().Trim(Key);

            // ctype.ToString() gives the enum member name, so the sid swap only happens when the
            // request path contains that name.
            if (!string.IsNullOrEmpty(sid) && Request.Url.AbsolutePath.ToLower().Contains(ctype.ToString().ToLower()))
            {
                //如果存在当前的标识符，则替换默认的URL
                DataRow drd = NVTools.Tools.GetColumn(ctype, sid);
                if (drd != null)
                {
                    defurl = MyTool.GetColumnURL(drd, ctype);
                }
            }
            if (string.IsNullOrEmpty(defurl))
            {
                defurl = rawurl;
            }

            // Only the path part is kept; the selection is re-appended by the URL builders. A "?"
            // at position 0 is left in place.
            int _idx = defurl.IndexOf('?');
            if (_idx > 0)
            {
                defurl = defurl.Substring(0, _idx);
            }

            string[] columnids = columns.Split(Key);

            if (columnids != null && columnids.Length > 0)
            {
                Hashtable htcachecols = isProduct ? ColumnTools.ProductColumnHashTable : ColumnTools.ProjectColumnHashTable;
                foreach (string columnid in columnids)
                {
                    DataRow row = (htcachecols)[columnid] as DataRow;
                    if (row != null)
                    {
                        result.Append(temp.Replace("{title}", row["title"].ToString()).Replace("{url}", ExcludeSelectColumn(row, ht, columns, defurl)));
                    }
                }
            }

            return result.ToString();
        }
        return string.Empty;
    }

    /// <summary>
    /// 获取选择的筛选
    /// </summary>
    /// <param name="request"></param>
    /// <param name="defurl"></param>
    /// <param name="sid">选中的当前子栏目，默认值</param>
    /// <returns></returns>
    public static string GetColumnsScreen(HttpRequest Request, string defurl, bool isProduct)
    {
        return GetColumnsScreen(Request, defurl, isProduct, "", false);
    }

    /// <summary>
    /// 获取选择的筛选
    /// </summary>
    /// <param name="request"></param>
    /// <param name="defurl"></param>
    /// <param name="sid">选中的当前子栏目，默认值</param>
    /// <returns></returns>
    public static string GetColumnsScreen(HttpRequest Request, string defurl, bool isProduct, string defcolumns, bool isDefUrl)
    {
        ColumnType ctype = isProduct ? ColumnType.产品 : ColumnType.方案;
        // The HTML comes from the setting named after the enum member plus "ColumnScreenConfig",
        // falling back to the built-in template.
        string columnScreenConfig = NVEngine.Tools.NewTools.GetAppWebConfig(ctype.ToString() + "ColumnScreenConfig");
        if (string.IsNullOrEmpty(columnScreenConfig))
        {
            columnScreenConfig = "<div class='allcolumn'>||<dl><dt sid='{sid}'><a href='javascript:;' title='{title}'{class}>{title}：</a></dt>{content}<div class='clear'></div></dl>||</div>$$<dd class='dl_ej'>||<span><a href='{url}' title='{title}'{class}>{title}</a></span>||</dd>";
        }

        // The indexing below needs two groups of at least three pieces each: wrapper open, heading
        // with {content}, wrapper close; then list open, item, list close. In the default template
        // groups are split by "$$" and pieces by "||".
        string[][] configs = MyTool.GetArrayByString(columnScreenConfig);

        StringBuilder result = new StringBuilder();
        Hashtable ht = isProduct ? ColumnTools.ProductTopColumn : ColumnTools.ProjectTopColumn;

        string rawurl = defurl;
        string sid = string.Empty;
        string columns = string.Empty;
        string curAbsolute = string.Empty;
        if (Request != null)
        {
            rawurl = Request.RawUrl;
            sid = Request.QueryString["sid"];
            columns = Request.QueryString["columns"];
            curAbsolute = Request.Url.AbsolutePath.ToLower();
        }
        // Only a "columns" value taken from the query is trimmed of spaces and separators;
        // defcolumns is used as passed.
        columns = columns == null ? defcolumns : columns.Trim().Trim(Key);

        if (!isDefUrl && !string.IsNullOrEmpty(sid) && curAbsolute.Contains(ctype.ToString().ToLower()))
        {
            //如果存在当前的标识符，则替换默认的URL
            DataRow drd = NVTools.Tools.GetColumn(ctype, sid);
            if (drd != null)
            {
                defurl = MyTool.GetColumnURL(drd, ctype);
            }
        }
        if (string.IsNullOrEmpty(defurl))
        {
            defurl = rawurl;
        }

        int _idx = defurl.IndexOf('?');
        if (_idx > 0)
        {
            defurl = defurl.Substring(0, _idx);
        }


        DataTable dt = MyTool.GetColumnTreeByColumnType(ctype);
        DataView dv = MyTool.GetColumnDataView(dt, 1);

        string[] _1configs = configs[0];
        string[] _2configs = configs[1];

        result.Append(_1configs[0]);

        // The padded form "_3_7_" makes the "cur" checks below match whole ids only.
        bool hassel = !string.IsNullOrEmpty(columns);
        string selids = Key + columns + Key;

        foreach (DataRowView rowTop in dv)
        {
            string toptopid = rowTop["id"].ToString();
            string toptopsid = rowTop["sid"].ToString();
            string toptoptilte = rowTop["title"].ToString();

            string toptopsidselids = ht[toptopid] as string;
            // A direct cast, so the row must carry a non-null boolean isCommend.
            bool isCommend = (bool)rowTop["isCommend"];
            // Top columns without an entry in ht, meaning no children, produce no output.
            if (!string.IsNullOrEmpty(toptopsidselids))
            {
                DataView tdv = MyTool.GetColumnDataView(dt, (int)rowTop["ID"]);
                string cur_0 = hassel && selids.Contains(Key + toptopid + Key) ? "cur" : "";
                string topHtml = _1configs[1].Replace("{sid}", toptopsid).Replace("{id}", toptopid).Replace("{columnurl}", MyTool.GetColumnURL(rowTop, ctype)).Replace("{title}", toptoptilte).Replace("{class_}", " " + cur_0).Replace("{class}", !string.IsNullOrEmpty(cur_0) ? " class='" + cur_0 + "'" : "").Replace("{url}", GetTopColumnsUrl(ht, toptopid, columns, defurl));

                StringBuilder content = new StringBuilder();
                content.Append(_2configs[0]);
                foreach (DataRowView rowSub in tdv)
                {
                    // The top-level variables are reused for each child, so the heading values are
                    // no longer available inside this loop.
                    toptopid = rowSub["id"].ToString();
                    toptopsid = rowSub["sid"].ToString();
                    toptoptilte = rowSub["title"].ToString();

                    string cur_1 = hassel && selids.Contains(Key + toptopid + Key) ? "cur" : "";
                    content.Append(_2configs[1].Replace("{sid}", toptopsid).Replace("{id}", toptopid).Replace("{title}", toptoptilte).Replace("{class_}", " " + cur_1).Replace("{class}", !string.IsNullOrEmpty(cur_1) ? " class='" + cur_1 + "'" : "").Replace("{url}", GetColumnsUrl(ht, toptopid, rowSub["ParentID"].ToString(), columns, defurl, isCommend)));
                }
                content.Append(_2configs[2]);

                result.Append(topHtml.Replace("{content}", content.ToString()));
            }
        }

        result.Append(_1configs[2]);

        // The tree table is disposed only after the loop, since the DataViews above read from it.
        dt.Dispose();
        return result.ToString();
    }

    /// <summary>
    /// 获取SQL条件
    /// </summary>
    /// <param name="sqlwhere"></param>
    /// <param name="columns">筛选栏目</param>
    /// <returns></returns>
    public static string GetSqlWhere(string sqlwhere, string columns, bool isProduct)
    {
        //匹配出ColumnIDs
        if (!string.IsNullOrEmpty(columns) && ColumnsRegex.Match(columns).Success)
        {
            string[] ids = columns.Split(Key);
            StringBuilder sqlsStringBuilder = new StringBuilder();
            if (ids != null && ids.Length > 0)
            {
                // When the SelectAll setting for this type is "true", any existing SID group in
                // sqlwhere is removed so only the column filter applies.
                bool selectAllColumn = NVEngine.Tools.NewTools.GetAppWebConfig(string.Format("SelectAll{0}Columns", isProduct ? "Product" : "Project")).Equals("true");
                if (selectAllColumn)
                {
                    //排除原来的SID
                    sqlwhere = SIDWhere.Replace(sqlwhere, string.Empty);
                }

                // Each group ends with ")###"; the marker lets child terms be spliced in before
                // the ")" and later becomes the " and " between groups.
                string sqlFormat = "([SID] LIKE '%{0}%' OR [OtherColumns] LIKE '%${1}$%')###";
                string _sqlFormatEnd = ")###";
                string _tmpFormat = " OR [OtherColumns] LIKE '%${0}$%'";


                Hashtable ht = isProduct ? ColumnTools.ProductTopColumn : ColumnTools.ProjectTopColumn;
                //首先抓取SID，然后抓取排除的noselectcolumns
                foreach (string id in ids)
                {
                    if (!string.IsNullOrEmpty(id))
                    {
                        // SIDs store each level as four digits, so id 3 is searched as "0003",
                        // matching what GetSID writes.
                        string itemid = id.PadLeft(4, '0');
                        string selectdids = ht[id] as string;
                        sqlsStringBuilder.AppendFormat(sqlFormat, itemid, id);
                        if (!string.IsNullOrEmpty(selectdids))
                        {
                            string[] selectdidarr = selectdids.Split(Key);
                            StringBuilder tmpsTringBuilder = new StringBuilder();
                            foreach (string otherID in selectdidarr)
                            {
                                tmpsTringBuilder.AppendFormat(_tmpFormat, otherID);
                            }
                            if (tmpsTringBuilder.Length > 0)
                            {
                                // Removes the trailing ")###" just written so the child OR terms
                                // land inside the same group, then restores it.
                                sqlsStringBuilder.Remove(sqlsStringBuilder.Length - _sqlFormatEnd.Length, _sqlFormatEnd.Length);
                                sqlsStringBuilder.Append(tmpsTringBuilder.ToString() + _sqlFormatEnd);
                            }
                        }
                    }
                }
            }
            //拼接
            if (sqlsStringBuilder.Length > 0)
                sqlwhere += string.Format(" and ({0})", sqlsStringBuilder.ToString().TrimEnd('#').Replace("###", " and "));
        }

        //替换掉最后的包含and的地方
        //简单的过滤
        return sqlwhere = NVEngine.Tools.NVControlsTools.AndRegex.Replace(sqlwhere, "$1");
    }

    /// <summary>
    /// Returns a new empty list on each call.
    /// </summary>
    public static List<object> GetObjectList()
    {
        return new List<object>();
    }

    #region 页面跳转
    /// <summary>
    /// 前台所有的跳转处理在这里进行处理
    /// </summary>
    public static void Redirect(string path)
    {
        HttpContext Context = System.Web.HttpContext.Current;
        //没配置也使用IndexRedirectMode
        string mode = NVEngine.Tools.NewTools.GetAppWebConfig("IndexRedirectMode");
        switch (mode)
        {
            #region 地址具体地方

            case "Transfer"://地址具体地方
                //清除这里已经向客户端输出的JS和样式
                NVTools.Tools.GetScripts(true);
                NVTools.Tools.GetStyles(true);

                Context.Server.Transfer(path);
                break;

            #endregion

            #region 默认地方

            case "Redirect":
            default://退回到前台重定向

                // Response.Redirect with one argument ends the response, so code after a call to
                // this method does not run in this mode.
                Context.Response.Redirect(path);
                break;
            #endregion
        }
    }
    #endregion

    #region 文本处理
    /// <summary>
    /// 去除文本标签
    /// </summary>
    /// <param name="Content"></param>
    /// <returns></returns>
    public static string GetShortDesc(string Content)
    {
        //去除JS和CSS样式
        Regex regReader = new Regex(@"(<(style|link|script)[^>]*>[^<]*(</\2>){0,1})|<.+?>", RegexOptions.Multiline);
        // Removes style, link and script elements whose text has no "<", plus any other single
        // tag.
        string result = regReader.Replace(Content, "");
        //去除所谓的全角半角，空格，回车
        regReader = new Regex(@"([ ]{2,}|\r|\n|&[a-zA-Z]{2,4};)", RegexOptions.Multiline);
        // Removes runs of two or more spaces, CR, LF and named entities of two to four letters;
        // single spaces stay.
        result = regReader.Replace(result, "").Trim();
        return StringUtls.SubString(result, 240, "...");
    }
    #endregion

    #region 检测栏目存在权限
    /// <summary>
    /// Lazily filled from the MENU_COLUMN_PERMISSION_0 setting and kept for the life of the
    /// application, so a changed setting is not seen until restart.
    /// </summary>
    private static string _MENU_COLUMN_PERMISSION_0 = null;
    public static string MENU_COLUMN_PERMISSION_0
    {
        get
        {
            if (_MENU_COLUMN_PERMISSION_0 == null)
            {
                _MENU_COLUMN_PERMISSION_0 = NVEngine.Tools.NewTools.GetAppWebConfig("MENU_COLUMN_PERMISSION_0");
                // Only the exact value "true" is swapped for the built-in query; any other value
                // is returned as read.
                if (_MENU_COLUMN_PERMISSION_0.Equals("true"))
                {
                    // Lists News, Product, Project, Help and Agent with row counts and latest ID,
                    // plus each type's first-level columns that have items, keeping only IDs
                    // enabled in tbSystemMenu.
                    _MENU_COLUMN_PERMISSION_0 = @"
SELECT * FROM (

select 4 as ID,1 as ParentID,'资讯管理' as Title,'News' as Type,count(*) as Count,Max(ID) as Max from VW_News where Enable=1 and ShowTime<getdate()
UNION
select * from (select 4 as ID,ID as ParentID,'　├-' + Title as Title,'News' as Type,(select count(ID) from VW_News b where Enable=1 and b.sid like a.sid + '%' and b.ShowTime<getdate()) as Count,(select Max(ID) from VW_News b where Enable=1 and b.sid like a.sid + '%' and b.ShowTime<getdate()) as Max from VW_NewsColumn a where ParentID=1 and Enable=1) f1 where Count > 0
UNION

select 5 as ID,1 as ParentID,'产品管理' as Title,'Product' as Type,count(*) as Count,Max(ID) as Max from VW_Product where Enable=1 and ShowTime<getdate()
UNION
select * from (select 5 as ID,ID as ParentID,'　├-' + Title as Title,'Product' as Type,(select count(ID) from VW_Product b where Enable=1 and b.sid like a.sid + '%' and b.ShowTime<getdate()) as Count,(select Max(ID) from VW_Product b where Enable=1 and b.sid like a.sid + '%' and b.ShowTime<getdate()) as Max from VW_ProductColumn a where ParentID=1 and Enable=1) f1 where Count > 0
UNION

select 12 as ID,1 as ParentID,'方案管理' as Title,'Project' as Type,count(*) as Count,Max(ID) as Max from VW_Project where Enable=1 and ShowTime<getdate()
UNION
select * from (select 12 as ID,ID as ParentID,'　├-' + Title as Title,'Project' as Type,(select count(ID) from VW_Project b where Enable=1 and b.sid like a.sid + '%' and b.ShowTime<getdate()) as Count,(select Max(ID) from VW_Project b where Enable=1 and b.sid like a.sid + '%' and b.ShowTime<getdate()) as Max from VW_ProjectColumn a where ParentID=1 and Enable=1) f1 where Count > 0
UNION

select 253 as ID,1 as ParentID,'公司管理' as Title,'Help' as Type,count(*) as Count,Max(ID) as Max from VW_Help where Enable=1 and ShowTime<getdate()
UNION
select * from (select 253 as ID,ID as ParentID,'　├-' + Title as Title,'Help' as Type,(select count(ID) from VW_Help b where Enable=1 and b.sid like a.sid + '%' and b.ShowTime<getdate()) as Count,(select Max(ID) from VW_Help b where Enable=1 and b.sid like a.sid + '%' and b.ShowTime<getdate()) as Max from VW_HelpColumn a where ParentID=1 and Enable=1) f1 where Count > 0
UNION

select 277 as ID,1 as ParentID,'加盟管理' as Title,'Agent' as Type,count(*) as Count,Max(ID) as Max from VW_Agent where Enable=1 and ShowTime<getdate()
UNION
select * from (select 277 as ID,ID as ParentID,'　├-' + Title as Title,'Agent' as Type,(select count(ID) from VW_Agent b where Enable=1 and b.sid like a.sid + '%' and b.ShowTime<getdate()) as Count,(select Max(ID) from VW_Agent b where Enable=1 and b.sid like a.sid + '%' and b.ShowTime<getdate()) as Max from VW_AgentColumn a where ParentID=1 and Enable=1) f1 where Count > 0

) a WHERE EXISTS (select 1 from tbSystemMenu b where b.id=a.id and [enable]=1)";
                }
            }
            return _MENU_COLUMN_PERMISSION_0;
        }
    }

    private static string _MENU_COLUMN_PERMISSION = null;
    public static string MENU_COLUMN_PERMISSION
    {
        get
        {
            if (_MENU_COLUMN_PERMISSION == null)
            {
                // The setting's value, with the built-in summary query as the alternative handed
                // to GetNotNullOrEmpty; cached for the application's life.
                _MENU_COLUMN_PERMISSION = NVTools.Tools.GetNotNullOrEmpty(NVEngine.Tools.NewTools.GetAppWebConfig("MENU_COLUMN_PERMISSION"), @"
SELECT * FROM (
select 4 as ID,'资讯管理' as Title,'News' as Type,count(*) as Count,Max(ID) as Max from VW_News where Enable=1 and ShowTime<getdate()
UNION
select 5 as ID,'产品管理' as Title,'Product' as Type,count(*) as Count,Max(ID) as Max from VW_Product where Enable=1 and ShowTime<getdate()
UNION
select 12 as ID,'方案管理' as Title,'Project' as Type,count(*) as Count,Max(ID) as Max from VW_Project where Enable=1 and ShowTime<getdate()
UNION
select 253 as ID,'公司管理' as Title,'Help' as Type,count(*) as Count,Max(ID) as Max from VW_Help where Enable=1 and ShowTime<getdate()
UNION
select 277 as ID,'加盟管理' as Title,'Agent' as Type,count(*) as Count,Max(ID) as Max from VW_Agent where Enable=1 and ShowTime<getdate()
) a WHERE EXISTS (select 1 from tbSystemMenu b where b.id=a.id and [enable]=1)");
            }
            return _MENU_COLUMN_PERMISSION;
        }
    }
    #endregion

    #region ColumnPermission
    #region 动态Key
    /// <summary>
    /// Random seconds value from 1 to 59, fixed per application start; tokens carry it and
    /// CheckPermissionID requires it, so tokens made before a restart usually fail afterwards.
    /// </summary>
    private static string TimeEnd = new Random().Next(1, 60).ToString();
    #endregion

    /// <summary>
    /// 根据管理员的实体得到权限代码
    /// </summary>
    /// <param name="admin"></param>
    /// <returns></returns>
    public static string GetPermissionID(IXTEZO.OSession.ENTAdmin admin)
    {
        string key = "SessionData";
        HttpApplicationState Application = System.Web.HttpContext.Current.Application;
        Hashtable ht = Application[key] as Hashtable;
        bool AppNeedSave = false;
        if (ht == null)
        {
            ht = new Hashtable();
            AppNeedSave = true;
        }
        string username = admin.UserName;
        //时间类型密码                            
        string enck = string.Concat(username, AdminTools.Separate, admin.LastLogin.ToString("yyyy-MM-dd HH:30:" + TimeEnd), AdminTools.Separate, admin.LastIP, AdminTools.Separate, System.DateTime.Now.ToString("yyyy-MM-dd HH:30:" + TimeEnd));
        string newSessionData = StringUtls.Encryption.Encrypt(enck);

        string newenckstr = string.Empty;
        if (ht.ContainsKey(username))
            newenckstr = ht[username].ToString();
        if (!newSessionData.Equals(newenckstr))
        {
            ht[username] = newSessionData;
            AppNeedSave = true;
        }

        if (AppNeedSave)
        {
            // Lock and UnLock keep the replacement of the shared table from interleaving with
            // other requests' writes to Application.
            Application.Lock();
            Application.Remove(key);
            Application.Add(key, ht);
            Application.UnLock();
        }

        return newSessionData;
    }


    /// <summary>
    /// 检测有没有栏目编辑权限
    /// </summary>
    /// <param name="admin"></param>
    /// <param name="PermissionID"></param>
    /// <returns></returns>
    public static bool CheckPermissionID(string PermissionID)
    {
        if (!string.IsNullOrEmpty(PermissionID))
        {
            string key = "SessionData";

            //再次解密到信息
            string s = StringUtls.Encryption.Decrypt(PermissionID);
            string[] infos = StringUtls.Split(s, AdminTools.Separate);

            if (infos != null && infos.Length > 0)
            {
                Hashtable ht = System.Web.HttpContext.Current.Application[key] as Hashtable;
                if (ht != null)
                {
                    string itemxq = ht[infos[0]] as string;
                    //限定30分钟内可以正常操作
                    string minute = infos[infos.Length - 1];
                    if (!string.IsNullOrEmpty(itemxq) && itemxq.Equals(PermissionID) && minute.EndsWith(TimeEnd))
                    {
                        // An unparseable stamp falls back to two hours ago, i.e. 120 minutes,
                        // which the range check rejects.
                        TimeSpan _ts = System.DateTime.Now.Subtract(ComUtls.ParseDateTime(minute, System.DateTime.Now.AddHours(-2)));
                        // Integer division truncates toward zero, so any difference under 31 whole
                        // minutes either way passes.
                        long curts = _ts.Ticks / TimeSpan.TicksPerMinute;
                        if (curts > -31 && curts < 31)
                        {
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }
    #endregion

    #region GetSID
    /// <summary>
    /// 根据父级和当前ID返回SID
    /// </summary>
    /// <param name="id"></param>
    /// <param name="parentid"></param>
    /// <param name="type"></param>
    /// <returns></returns>
    public static string GetSID(int id, int parentid, ColumnType type)
    {
        string psid = @"0001";
        if (parentid > 0)
        {
            DataRow row = NVTools.Tools.GetColumn(type, parentid);
            if (row != null)
            {
                psid = row["sid"].ToString();
            }
        }
        return psid + "," + id.ToString().PadLeft(4, '0');
    }
    #endregion



    #region 检测是否使用webUploader
    /// <summary>
    /// Cached for the application's life after the first read.
    /// </summary>
    private static bool? _IsWebUploader = null;
    /// <summary>
    /// 是否存在webUploader
    /// </summary>
    public static bool IsWebUploader
    {
        get
        {
            if (_IsWebUploader == null)
            {
                //判断是否存在WebUploader文件，如果存在则直接启用替代升级器模式
                //配置文件中的优先级更高，覆盖判断

                string isWebUploader = NVEngine.Tools.NewTools.GetAppWebConfig("IsWebUploader", false);
                // Without the setting, the answer is whether html5gallery.aspx exists under the
                // overridemanagerpath folder.
                if (string.IsNullOrEmpty(isWebUploader))
                {
                    string overridemanagerpath = NVEngine.Tools.NewTools.GetAppWebConfig("overridemanagerpath");
                    try
                    {
                        _IsWebUploader = File.Exists(IOUtls.GetMapPath("/" + overridemanagerpath.Trim('/') + "/html5gallery.aspx"));
                    }
                    catch
                    {
                        // Any failure while building or mapping the path, including a missing
                        // setting, counts as no uploader.
                        _IsWebUploader = false;
                    }
                }
                else
                {
                    _IsWebUploader = isWebUploader.Equals("true");
                }
            }
            return (bool)_IsWebUploader;
        }
    }
    #endregion

    #region 检测是否存在某个表名
    /// <summary>
    /// 检测是否存在某个表名
    /// </summary>
    /// <param name="taname"></param>
    /// <returns></returns>
    public static bool CheckTableExist(string taname)
    {
        bool flag = false;
        if (!string.IsNullOrEmpty(taname))
        {
            try
            {
                // Single quotes are doubled so the name stays inside the N'...' literal.
                flag = BlueCrystal.Data.DbSession.Default.FromSql(string.Format(@"SELECT  COUNT(*) FROM dbo.SysObjects WHERE ID = object_id(N'[{0}]')", taname.Replace("'", "''"))).ToScalar<int>() > 0;
            }
            catch
            {
                flag = false;
            }
        }
        return flag;
    }
    #endregion
}
