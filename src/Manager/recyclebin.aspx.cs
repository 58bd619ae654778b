/*
 * Admin recycle bin that pages rows from VW_DeleteDetailed, optionally filtered by column type and
 * an SID prefix from the query string. LinkButton_Click runs the inherited batch actions and
 * rebinds. LinkButton_Click2 permanently deletes the checked items. It checks the post source and
 * delete permission, validates the checked ID string, and groups the numeric IDs by type. Each row
 * is then deleted from the table named tb plus the type, and its FirstPage and MobilePage files
 * are removed from disk.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Data;
using System.Collections;
using System.IO;
using BlueCrystal.Data;
namespace IXTEZO.Web.Manager
{
    public class recyclebin : IXTEZO.Web.UI.AdminPageSet, System.Web.SessionState.IRequiresSessionState
    {
        protected string ShowedFields = "*";
        private Dictionary<string, string> _ColumnTypes;
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.WebControls.Repeater rptMain;
        protected System.Web.UI.HtmlControls.HtmlTableRow noItemYet;
        protected Oran.WebControl.IndexNavigator pagerMain;

        #region 基本属性
        protected override string ItemName
        {
            get { return "回收站"; }
        }
        protected override string TableName
        {
            get { return "VW_DeleteDetailed"; }
        }
        #endregion

        protected void Page_PreLoad(object sender, EventArgs e)
        {

        }
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (IsPostBack) return;
            BindBatch();
        }

        protected virtual void BindBatch()
        {
            // SqlWhere is rebuilt from "1=1" on each bind, so every filter can be appended with
            // "and".
            SqlWhere = "1=1";
            if (!string.IsNullOrEmpty(QS("columntype"))) SqlWhere += " and ColumnType='" + QS("columntype").Replace("'", "''") + "'";
            if (!string.IsNullOrEmpty(QS("columntype")))
            {
                SqlWhere += " and ColumnType='" + QS("columntype").Replace("'", "''") + "'";
                // The parameter name is the lowercased type plus "c", so columntype=News reads
                // newsc. Its value is matched as an SID prefix.
                string id = QS(QS("columntype").ToLower() + "c");
                if (!string.IsNullOrEmpty(id)) SqlWhere += " and SID Like'" + id.Replace("'", "''") + "%'";
            }

            BindRepeatAndPager("VW_DeleteDetailed", ShowedFields, SqlWhere, SqlOrder);
        }

        /// <summary>
        /// Built on first access. The five keys are the same type names the checked-ID pattern
        /// accepts.
        /// </summary>
        public Dictionary<string, string> ColumnTypes
        {
            get
            {
                if (_ColumnTypes == null)
                {
                    _ColumnTypes = new Dictionary<string, string>();
                    _ColumnTypes.Add("Product", "产品");
                    _ColumnTypes.Add("News", "资讯");
                    _ColumnTypes.Add("Project", "方案");
                    _ColumnTypes.Add("Help", "帮助");
                    _ColumnTypes.Add("Agent", "招商加盟");
                }
                return _ColumnTypes;
            }
        }
        protected virtual void LinkButton_Click(object sender, System.EventArgs e)
        {
            ActionLinkButton_Click(sender, e, BindBatch);
        }
        protected virtual void LinkButton_Click2(object sender, System.EventArgs e)
        {
            CheckPostSourceAndRedirect();
            // Deletion is refused unless the user holds the delete permission.
            if (!IXTEZO.BLL.Admin.CheckPermission(DelPermissionId))
            {
                RedirectErrorPage("您无权限删除项目。");
                return;
            }
            // CheckedItemIDs must be Type_number pairs joined by commas, with no spaces and no
            // empty entries, for example "News_12,Product_3".
            if (!Regex.Match(CheckedItemIDs, "^(Product|Project|Help|Agent|News)_\\d+(,(Product|Project|Help|Agent|News)_\\d+)*$").Success)
            {
                RedirectErrorPage("未有选中项。");
                return;
            }
            string ids = CheckedItemIDs.Trim(',');
            string[] arrIDs = ids.Split(',');
            Hashtable hash = new Hashtable();
            foreach (var item in arrIDs)
            {
                // The key is the text before the last underscore. Keys missing from ColumnTypes
                // are skipped.
                string key = item.Substring(0, item.LastIndexOf('_'));
                if (ColumnTypes.ContainsKey(key))
                {
                    if (!hash.ContainsKey(key)) hash.Add(key, string.Empty);
                    string val = hash[key].ToString().Trim(',');
                    // IDs are collected per type. Example: "News_12,News_15,Product_3" gives News
                    // "12,15" and Product "3" after trimming.
                    val += "," + item.Replace(key, string.Empty).TrimStart('_');
                    hash[key] = val;
                }
            }
            foreach (string item in hash.Keys)
            {
                string val = hash[item].ToString().Trim(',');
                // Each type's rows are read first, so their FirstPage and MobilePage paths are
                // known before the rows are deleted.
                var list = DbSession.Default.FromSql(string.Format("select * from tb{0} where id in({1})", item, val)).ToDataTable();
                if (list.Rows.Count > 0)
                {
                    foreach (DataRow row in list.Rows)
                    {
                        // Rows are deleted one at a time, and files are removed only when that
                        // delete affected a row.
                        int result = DbSession.Default.FromSql(string.Format("delete from tb{0} where id={1}", item, row["ID"])).Execute();
                        if (result > 0)
                        {
                            string filePath = row["FirstPage"].ToString();
                            if (!string.IsNullOrEmpty(filePath))
                            {
                                // Stored paths are mapped to disk with MapPath, and a file is
                                // deleted only if it exists.
                                if (File.Exists(filePath = Context.Server.MapPath(filePath))) File.Delete(filePath);
                            }
                            filePath = row["MobilePage"].ToString();
                            if (!string.IsNullOrEmpty(filePath))
                            {
                                if (File.Exists(filePath = Context.Server.MapPath(filePath))) File.Delete(filePath);
                            }
                        }
                    }
                }
            }
            // The list is rebound after deleting.
            BindBatch();
        }

        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)Context.Profile;
            }
        }
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }
    }
}
