using System;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using IXTEZO.Utls;
using IXTEZO.Entities;
using IXTEZO.Web.UI;
using System.Data;
using System.IO;
using IXTEZO.BLL;
using BlueCrystal.Data;
using IXTEZO.Web.API;

namespace IXTEZO.Web.Manager
{
    /// <summary>
    /// Lists uploaded attachments from VW_Files and deletes the selected ones.
    /// </summary>
    public class files : AdminPageSet
    {
        #region Web 窗体设计器生成的代码
        protected new DefaultProfile Profile
        {
            get
            {
                return (DefaultProfile)this.Context.Profile;
            }
        }

        protected new global::ASP.global_asax ApplicationInstance
        {
            get
            {
                return (global::ASP.global_asax)this.Context.ApplicationInstance;
            }
        }
        #endregion

        #region PermissionId
        /// <summary>
        /// 系统设置权限
        /// </summary>
        protected override string PermissionId
        {
            get
            {
                return "ixtezo";
            }
        }
        /// <summary>
        /// getter: 删除操作的权限代号
        /// </summary>
        protected override string DelPermissionId
        {
            get
            {
                return "ixtezo";
            }
        }
        /// <summary>
        /// getter: 编辑操作的权限代号
        /// </summary>
        protected override string UpdatePermissionId
        {
            get
            {
                return "ixtezo";
            }
        }

        /// <summary>
        /// getter: 新增操作的权限代号
        /// </summary>
        protected override string InsertPermissionId
        {
            get
            {
                return "ixtezo";
            }
        }
        #endregion

        /// <summary>
        /// getter: 本页操作的项目名称
        /// </summary>
        protected override string ItemName
        {
            get
            {
                return "附件管理";
            }
        }

        /// <summary>
        /// getter: 本页操作的项目数据库表名称
        /// </summary>
        protected override string TableName
        {
            get
            {
                return "tbFiles";
            }
        }

        /// <summary>
        /// 窗体即将装入页面前执行的代码
        /// </summary>
        protected void Page_PreLoad(object sender, EventArgs e)
        {
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack) return;


            BindBatch();
            // Adds the breadcrumb entry for this page. The "#" link points nowhere.
            cur.Add("附件管理", "#");

            // Hiding the delete link only changes the page. The permission is checked again when
            // the delete is clicked.
            if (!IXTEZO.BLL.Admin.CheckPermission(DelPermissionId))
            {
                LinkDel.Visible = false;
            }
        }

        protected string ShowedFields = "*";
        protected virtual void BindBatch()
        {
            this.BindRepeatAndPager("VW_Files", ShowedFields);
        }

        protected virtual void LinkButton_Click(object sender, EventArgs e)
        {
            // Runs before any delete work is done.
            CheckPostSourceAndRedirect();

            LinkButton l = sender as LinkButton;
            if (l == null)
            {
                throw new Exception("ERROR: 非 System.Web.UI.WebControls.LinkButton 控件不可调用方法 LinkButton_Click。");

            }
            string cmd = l.CommandName.ToLower();
            switch (cmd)
            {

                case "del":
                    if (!IXTEZO.BLL.Admin.CheckPermission(DelPermissionId))
                    {
                        RedirectErrorPage("您无权限删除项目。");
                        return;
                    }

                    // CheckedItemIDs must be a comma list of ids, because it is split on commas
                    // for the In clause just below.
                    if (!ComUtls.CheckIDsFormat(CheckedItemIDs))
                    {
                        RedirectErrorPage("未有选中项。");
                        return;
                    }

                    // NField and NWhere are set on the page, not as locals.
                    NField = new Field[] { VW_Files._.Path };
                    NWhere = VW_Files._.ID.In(CheckedItemIDs.Split(','));

                    // At most 500 selected rows have their files removed in one click.
                    DT = DbSession.Default.From<VW_Files>()
                        .Select(NField)
                        .Where(NWhere)
                         .ToDataTable(500);

                    // fc counts the deleted files but is never read afterwards.
                    int fc = 0;
                    foreach (DataRow CurrentRow in DT.Rows)
                    {
                        try
                        {
                            // Stored paths are site-relative, so "~" is put in front before
                            // MapPath. A file that cannot be deleted is skipped, and its row is
                            // still handed on to the base delete below.
                            if (IOUtls.DeleteFile(Server.MapPath("~" + CurrentRow[VW_Files._.Path.Name].ToString())))
                                fc++;
                        }
                        catch { }
                    }

                    break;
            }

            // The base action runs after the files are removed. The files must go first, because
            // the paths are read from the rows before the rows are deleted.
            ActionLinkButton_Click(sender, e, BindBatch);
        }



        #region Auto-generated web fields
        /// <summary>
        /// Head1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        /// <summary>
        /// cur control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::ManagerUserControl.SpanCurrentPosition cur;
        /// <summary>
        /// rptMain control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Repeater rptMain;
        /// <summary>
        /// noItemYet control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlTableRow noItemYet;
        /// <summary>
        /// LinkDel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.LinkButton LinkDel;
        /// <summary>
        /// pagerMain control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::Oran.WebControl.IndexNavigator pagerMain;
        /// <summary>
        /// Form2 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlForm Form2;
        #endregion
    }
}
