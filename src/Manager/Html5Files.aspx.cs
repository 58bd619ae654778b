/*
 * Lists the file directories of the "files" column set in two dropdowns and lets an administrator
 * add a new directory under one of them. On the first request, Page_Load fills both dropdowns
 * through BindColumns and stores a permission id for the current admin in SessionID. When the
 * create button is clicked, a tbFilesColumn record is saved under the directory chosen in
 * ddlColumns01, with a path spelled out from its title. On success, the cached column list is
 * removed and both dropdowns are rebound so the new directory appears.
 */
using System;
using System.IO;
using BlueCrystal.Data;
using IXTEZO.Admin.Tools;
using IXTEZO.Entities;
using IXTEZO.OConfig;
using IXTEZO.Web.API;
using IXTEZO.Web.UI;
using Oran.WebControl;
using System.Data;
using IXTEZO.Utls;
using System.Web.SessionState;
using System.Web;
using System.Web.Caching;
using System.Web.UI.WebControls;
using System.Security.Cryptography;
using ManagerUserControl;
using System.Data.OleDb;


namespace IXTEZO.Web.Manager
{
    public partial class Html5Files : IXTEZO.Web.UI.AdminPageSet, IRequiresSessionState
    {

        protected string SessionID = string.Empty;
        /// <summary>
        /// -1 marks that Max has not yet been read from the query string.
        /// </summary>
        private int _Max = -1;
        protected override string PermissionId
        {
            get { return "ixtezo"; }
        }
        protected override string DelPermissionId
        {
            get { return "ixtezo"; }
        }
        protected override string UpdatePermissionId
        {
            get { return "ixtezo"; }
        }
        protected override string InsertPermissionId
        {
            get { return "ixtezo"; }
        } 
        protected override string ItemName
        {
            get { return "附件管理"; }
        }
        protected override string TableName
        {
            get { return tbFile._.TableName; }
        }
        protected int Max
        {
            get
            {
                if (_Max == -1)
                {
                    // Reads the "max" query value once, passing 12 as the fallback to ParseInt,
                    // and keeps the result for later reads.
                    _Max = ComUtls.ParseInt(QS("max"), 12);
                }
                return _Max;
            }
            set { _Max = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                this.BindColumns();
                SessionID = ColumnTools.GetPermissionID(ENTAdmin);
            }
        }

        #region "BindRepeaters"
        protected virtual void BindColumns()
        {
            DT = AdminTools.GetColumsByCacheByOrderBySID("files");
            ddlColumns.Items.Clear();
            ddlColumns01.Items.Clear();
            foreach (DataRow dr in DT.Rows)
            {
                // The same ListItem instance is added to both dropdowns, so any change to an item
                // here shows up in both lists.
                ListItem li = new ListItem(dr["ReName"].ToString(), dr["ID"].ToString());
                // Each option carries its lower-cased directory name as a "directory" attribute.
                li.Attributes.Add("directory", dr["directory"].ToString().ToLower());
                ddlColumns.Items.Add(li);
                ddlColumns01.Items.Add(li);
            }
            if (ddlColumns.Items.Count > 0)
            {
                // The first row is shown as the attachment root instead of its own name.
                ddlColumns.Items[0].Text = "附件根目录";
            }
            if (ddlColumns01.Items.Count > 0)
            {
                ddlColumns01.Items[0].Text = "附件根目录";
            }

        }

        #endregion

        /// <summary>
        /// 新建目录操作
        /// </summary>
        protected void btnCreate_Click(object sender, EventArgs e)
        {
            string title = txtTitle.Text.Trim();
            // If the selected value cannot be parsed, 1 is passed as the parent id.
            int parentid = ComUtls.ParseInt(ddlColumns01.SelectedValue, 1);
            tbFilesColumn obj = new tbFilesColumn();
            obj.Title = title;
            obj.OrderID = 50;
            obj.InputTime = DateTime.Now;
            obj.ParentID = parentid;
            obj.Enable = true;
            // The stored path is the spelling of the title produced by StrToPinyin, not the title
            // itself.
            obj.Path = StrToPinyin.GetChineseSpell(title);
            // Save returns the affected row count, and any value above zero is treated as success.
            int rows = DbSession.Default.Save(obj);
            if (rows > 0)
            {
                this._Alert("保存成功",true);
                // The cache entry is cleared before rebinding so BindColumns does not return the
                // list as it was before the insert.
                AdminTools.RemoveCache<System.Data.DataTable>(" vw_filescolumn _SelectRelevant");
                this.BindColumns();
            }
            else
            {
                this._Alert("保存失败，请稍后重试！");
            }

        }
    }
}
