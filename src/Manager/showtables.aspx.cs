/*
 * Admin page that lists the rows of an imported table chosen by the "tb" query value. Its
 * tbImports record gives the table name and, in Josn, a JSON map from column names to display
 * labels. Those labels supply the header text and mark the picture columns. BindBatch loads a page
 * of rows through the base paging helper, filtered by a keyword over the SqlField01 fields when
 * one is given, then drops the ID column and binds the header. Each row then gets a child repeater
 * of column/value pairs that GetValue renders.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using BlueCrystal.Data;
using log4net;
using Newtonsoft.Json;
using IXTEZO.Entities;
using IXTEZO.Web.UI;

#endregion

namespace IXTEZO.Web.Manager
{
    /// <summary>
    ///     查看数据记录.
    /// </summary>
    public class showtable : AdminPageSet  , IRequiresSessionState
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected ManagerUserControl.SpanCurrentPosition cur;
        protected Repeater rptHeader;
        protected Repeater rptMain;
        protected System.Web.UI.HtmlControls.HtmlTableRow noItemYet;
        protected Oran.WebControl.IndexNavigator pagerMain;

        /// <summary>
        /// Select list passed to the paging helper: all columns.
        /// </summary>
        protected string ShowedFields = "*";
        protected tbImports OBJ;
        /// <summary>
        /// Maps column name to label and is filled from OBJ.Josn on the first load. On postbacks
        /// Page_Load returns early, so it stays empty.
        /// </summary>
        protected Dictionary<string, string> dic = new Dictionary<string, string>();
      

        private string _sqlField01;
        private string _sqlWhere;

        /// <summary>
        /// Up to 15 keys of dic in the form "[a]|[b]", built only on the first load.
        /// </summary>
        protected String Fields = "";

        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return ((System.Web.Profile.DefaultProfile) (Context.Profile)); }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get { return ((ASP.global_asax) (Context.ApplicationInstance)); }
        }


        /// <summary>
        /// 权限ID.
        /// </summary>
        protected override string PermissionId
        {
            get { return "ixtezo"; }
        }


        /// <summary>
        /// 删除权限ID.
        /// </summary>
        protected override string DelPermissionId
        {
            get { return "ixtezo"; }
        }


        /// <summary>
        /// 修改权限ID.
        /// </summary>
        protected override string UpdatePermissionId
        {
            get { return "ixtezo"; }
        }


        /// <summary>
        /// 插入权限ID.
        /// </summary>
        protected override string InsertPermissionId
        {
            get { return "ixtezo"; }
        }

        /// <summary>
        ///模块名称.
        /// </summary>
        protected override string ItemName
        {
            get { return "查看数据"; }
        }

        /// <summary>
        /// 模块对应的主数据库主表.
        /// </summary>
        protected override string TableName
        {
            get { return "tbImports"; }
        }

        #region 页面事件/

        protected void Page_PreLoad(object sender, EventArgs e)
        {
           
        }

      
        /// <summary>
        /// 获取表头显示名称
        /// </summary>
        protected string GetHead(RepeaterItem Container)
        {
            string cont = Container.DataItem.ToString().ToLower();
            // The header text is the lower-cased column name looked up in dic, so labels are found
            // only under lower-case keys. When the name is missing, TryGetValue sets cont to null
            // and null is returned.
            dic.TryGetValue(cont, out cont);
            return cont;
        }

        #endregion


        /// <summary>
        /// 页面Load事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack) return;
            // The imported table is found by its stored name; an unknown name redirects to
            // daoru01.aspx.
            OBJ = DbSession.Default.Get<tbImports>(tbImports._.TbName==QS("tb"));
            if (OBJ == null)
            {
                Response.Redirect("daoru01.aspx");
                return;
            }
            dic = JsonConvert.DeserializeObject<Dictionary<string, string>>(OBJ.Josn);
            
            // The counter stops the loop after 15 keys; keys "name" and "tel" give Fields
            // "[name]|[tel]".
            int i = 15;
            foreach (var key in dic.Keys)
            {
                Fields = Fields + "[" + key + "]|";
                i--;
                if (i < 1) break;
            }
            Fields = Fields.TrimEnd('|');
            //设置绑定重复器大的数据
            BindBatch();
            cur.Add("查看数据", "#");
        }

        /// <summary>
        /// 关键词查询的字段.
        /// </summary>
        protected string SqlField01
        {
            get
            {
                if(_sqlField01==null)
                {
                    // The "field" query value must be bracketed names joined by '|', like
                    // "[Name]|[Tel]", or it becomes empty. With a keyword but no field, "[Title]"
                    // is used.
                    _sqlField01 = QS("field");
                    //从父类页面调用
                    if (string.IsNullOrEmpty(_sqlField01)&&!string.IsNullOrEmpty(SqlKeyword))
                        _sqlField01 = "[Title]";
                    //字符串字段验证
                    if (!Regex.Match(_sqlField01, @"^\[\w+\d*\](\|\[\w+\d*\])*$").Success)
                        _sqlField01 = string.Empty;
                }
                return _sqlField01;
            }
           
        }

        protected string SqlWhere01
        {
            get
            {
                if(_sqlWhere==null)
                {
                    // No keyword or no valid field means no filter.
                    if (string.IsNullOrEmpty(SqlKeyword) || string.IsNullOrEmpty(SqlField01))
                    {
                        _sqlWhere = string.Empty;
                    }
                    else
                    {
                        // Quotes in the keyword are doubled. Several fields are joined with or:
                        // "[a]|[b]" with keyword x gives " and ([a] LIKE '%x%' or [b] LIKE
                        // '%x%')". A single field gives "[a] LIKE '%x%'" without a leading and.
                        var keyword = SqlKeyword.Replace("'", "''");
                        var fields01 = SqlField01.Split('|');
                        if (fields01.Length > 1)
                        {
                            var sb = new StringBuilder();
                            foreach (var s in fields01)
                            {
                                sb.AppendFormat("{0} LIKE '%{1}%'###", s, keyword);
                            }
                            _sqlWhere = " and (" + sb.ToString().TrimEnd('#').Replace("###", " or ") + ")";
                        }
                        else
                        {
                            _sqlWhere = string.Format(@"{0} LIKE '%{1}%'", SqlField01, keyword);
                        }
                    }
                }
                return _sqlWhere;
            }
            set
            {
                _sqlWhere = value;
            }
        }

        /// <summary>
        /// 设置绑定重复器大的数据.
        /// </summary>
        protected virtual void BindBatch()
        {
            // Rows are paged in ID order; ID is then removed from DT so that neither the header
            // nor the cells show it.
            BindRepeatAndPager(OBJ.TbName, ShowedFields, SqlWhere01, "ID asc");
            if (DT.Columns.Contains("ID")) DT.Columns.Remove("ID");

            // Each header item is a DataColumn, which GetHead turns into a label.
            rptHeader.DataSource = DT.Columns;
            rptHeader.DataBind();
        }



        /// <summary>
        /// 获取字段值.
        /// </summary>
        /// <param name="kv"></param>
        /// <returns></returns>
        protected virtual string GetValue(KeyValuePair<string, object> kv)
        {
            string key = kv.Key;
            string v = kv.Value.ToString();
            
            if (!string.IsNullOrEmpty(v))
            {
                // A value starting with '/' in a column whose label contains "(图片)" is shown as an
                // image. TryGetValue replaces key with that label. Other non-empty values are cut
                // to 100 characters by NVTools.Tools.GetSubstring. DBNull values, whose string
                // form is empty, are returned unchanged.
                if (v.IndexOf("/") == 0)
                {
                    if (dic.TryGetValue(key, out key))
                    {
                        if (key.Contains("(图片)"))
                        {
                            return string.Format("<img src='{0}' alt='' />", kv.Value);
                        }
                    }
                }
                return NVTools.Tools.GetSubstring(kv.Value, 100);
            }
            return v;
        }

        /// <summary>
        /// 绑定子重复器.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void rptContent_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Only data rows get cells; header and footer items are skipped.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                var dr = (DataRowView)e.Item.DataItem;

                var rptChildren = (Repeater)e.Item.FindControl("rptHeaderMain");
                
                // ID is removed again if DT still has it, which keeps the cells in step with the
                // header.
                if (DT.Columns.Contains("ID")) DT.Columns.Remove("ID");
                List<KeyValuePair<string, object>> list = new List<KeyValuePair<string, object>>();
                // Pairs follow DT's column order, the same order the header repeater shows.
                foreach (DataColumn dataColumn in DT.Columns)
                {
                    list.Add(new KeyValuePair<string, object>(dataColumn.ColumnName, dr[dataColumn.ColumnName]));
                }
                rptChildren.DataSource = list; 
                rptChildren.DataBind();
            }
        }
    }
}
