/*
 * Manages file-attachment columns: it fills two dropdowns with the cached list of file columns and
 * lets the user create a new column under a chosen parent. When ColumnTools.IsWebUploader is set,
 * the request is handed to Html5Files.aspx during init instead. After a successful create, the
 * cache is cleared and the dropdowns are rebuilt.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BlueCrystal.Data;
using IXTEZO.Admin.Tools;
using IXTEZO.Entities;
using IXTEZO.Web.API;
using IXTEZO.Web.UI;

namespace IXTEZO.Web.Manager
{
    public partial class FilesWindow : AdminPageSet
    {
        #region override

        #region the new authority on the add, delete and modify

        /// <summary>
        /// 权限编号
        /// </summary>
        protected override string PermissionId
        {
            get { return "ixtezo"; }
        }

        /// <summary>
        /// 删除权限编号
        /// </summary>
        protected override string DelPermissionId
        {
            get { return "ixtezo"; }
        }

        /// <summary>
        /// 修改权限编号
        /// </summary>
        protected override string UpdatePermissionId
        {
            get { return "ixtezo"; }
        }

        /// <summary>
        /// 添加权限编号
        /// </summary>
        protected override string InsertPermissionId
        {
            get { return "ixtezo"; }
        }
        #endregion

        #region batch
        /// <summary>
        /// 记录名
        /// </summary>
        protected override string ItemName
        {
            get { return "附件管理"; }
        }

        /// <summary>
        /// 表名
        /// </summary>
        protected override string TableName
        {
            get { return "tbFile"; }
        }

        #endregion

        #endregion

        protected string SessionID = string.Empty;

        protected override void OnInit(EventArgs e)
        {
            // Returning before base.OnInit keeps the rest of this page's init from running for a
            // transferred request.
            if (ColumnTools.IsWebUploader)
            {
                Server.Transfer("Html5Files.aspx");
                return;
            }
            base.OnInit(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindColumns();

                // SessionID is set only on first load; on postbacks it keeps its empty initial
                // value.
                SessionID = ColumnTools.GetPermissionID(ENTAdmin);
            }
        }

        /// <summary>
        /// -1 marks the value as not read yet. The getter then parses the max query value with 12
        /// as the fallback, and assigning -1 makes the next read parse again.
        /// </summary>
        private int _Max = -1;
        protected int Max
        {
            get
            {
                if (_Max == -1)
                {
                    _Max = ComUtls.ParseInt(QS("max"), 12);
                }
                return _Max;
            }
            set
            {
                _Max = value;
            }
        }

        protected virtual void BindColumns()
        {
            DT = AdminTools.GetColumsByCacheByOrderBySID("files");
            ddlColumns.Items.Clear();
            ddlColumns01.Items.Clear();
            foreach (DataRow rows in DT.Rows)
            {
                // The same ListItem object goes into both dropdowns, so changing its text or
                // attributes changes it in both lists.
                ListItem li = new ListItem(rows["ReName"].ToString(), rows["ID"].ToString());

                li.Attributes.Add("directory", rows["directory"].ToString().ToLower());
                ddlColumns.Items.Add(li);
                ddlColumns01.Items.Add(li);
            }
            if (ddlColumns.Items.Count > 0)
            {
                // The first row is relabelled as the attachment root entry.
                ddlColumns.Items[0].Text = "附件根目录";
            }
            if (ddlColumns01.Items.Count > 0)
            {
                ddlColumns01.Items[0].Text = "附件根目录";
            }
        }

        protected void btnCreate_Click(object sender, EventArgs e)
        {

            string Title = txtTitle.Text.Trim();

            // An unparsable selection falls back to parent 1.
            int parentid = ComUtls.ParseInt(ddlColumns01.SelectedValue, 1);
            var ins = new tbFilesColumn();
            ins.Title = Title;
            ins.OrderID = 50;
            ins.InputTime = DateTime.Now;
            ins.ParentID = parentid;
            ins.Enable = true;
            ins.Path = StrToPinyin.GetChineseSpell(Title);

            int result = DbSession.Default.Save<tbFilesColumn>(ins);

            if (result > 0)
            {
                base._Alert("保存成功", true);
                // The cache is cleared before BindColumns runs, so the dropdowns are rebuilt after
                // the removal.
                AdminTools.RemoveCache<DataTable>(" vw_filescolumn _SelectRelevant");
                BindColumns();
            }
            else
            {
                base._Alert("保存失败，请稍后重试！");
            }
        }
    }
}
