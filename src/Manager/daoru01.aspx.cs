/*
 * Lists import records from tbImports in a paged repeater and creates that table on the first
 * visit if it does not exist. The four permission ids all return the same value, so one permission
 * covers viewing, deleting, updating and inserting. On the "del" command, LinkButton_Click checks
 * the post source and the delete permission, then drops each table named in the TbName column of
 * the selected rows. Only after that does it hand control to the base ActionLinkButton_Click with
 * BindBatch.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using BlueCrystal.Data;
using IXTEZO.BLL;
using IXTEZO.Entities;
using IXTEZO.Mobile;
using IXTEZO.Web.UI;

namespace IXTEZO.Web.Manager
{
    public class daoru01 : IXTEZO.Web.UI.AdminPageSet
    {
        #region 属性集
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected ManagerUserControl.SpanCurrentPosition cur;
        protected System.Web.UI.WebControls.Repeater rptMain;
        protected System.Web.UI.HtmlControls.HtmlTableRow noItemYet;
        protected System.Web.UI.WebControls.LinkButton LinkDel;
        protected Oran.WebControl.IndexNavigator pagerMain;

        protected string ShowedFields = "*";
        protected override string PermissionId
        {
            get
            {
                return "ixtezo";
            }
        }

        protected override string DelPermissionId
        {
            get
            {
                return "ixtezo";
            }
        }

        protected override string UpdatePermissionId
        {
            get
            {
                return "ixtezo";
            }
        }

        protected override string InsertPermissionId
        {
            get
            {
                return "ixtezo";
            }
        }

        protected override string ItemName
        {
            get { return "导入管理"; }
        }

        protected override string TableName
        {
            get
            {
                return "tbImports";
            }
        }
        #endregion

        #region 事件和方法
        protected void Page_PreLoad(object sender, EventArgs e)
        {
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack)
                return;
            // The table is created only on a first GET, when ColumnTools.CheckTableExist reports
            // it missing. ID is an identity primary key. TbName holds the name of a table that a
            // delete will drop. Josn holds up to 8000 characters.
            if (!ColumnTools.CheckTableExist(TableName))
            {
                DbSession.Default.Excute("CREATE TABLE [" + TableName + @"](
	[ID] [int] IDENTITY(1,1) NOT NULL,
	[Title] [varchar](200) NULL,
	[SrcFilename] [varchar](200) NULL,
	[ContentSize] [int] NULL,
	[Revision] [int] NULL,
	[InputTime] [datetime] NULL,
	[Enable] [bit] NULL,
	[OrderID] [int] NULL,
	[Description] [varchar](200) NULL,
	[FileName] [varchar](200) NULL,
	[UpdateTime] [datetime] NULL,
    [TbName] [varchar](200) NULL,
    [Josn] [varchar](8000) NULL,
    CONSTRAINT [PK_" + TableName + @"] PRIMARY KEY CLUSTERED 
    (
	    [ID] ASC
    ) ON [PRIMARY]
) ON [PRIMARY]");
            }
            BindBatch();
            // Adds a breadcrumb entry whose link is only "#".
            cur.Add("导入excke管理", "#");
            // Hiding the link only affects the page; LinkButton_Click checks the delete permission
            // again on the server.
            if (!BLL.Admin.CheckPermission(DelPermissionId))
            {
                LinkDel.Visible = false;
            }
        }


        protected virtual void BindBatch()
        {
            BindRepeatAndPager(TableName, ShowedFields);
        }

        protected virtual void LinkButton_Click(object sender, EventArgs e)
        {
            CheckPostSourceAndRedirect();

            LinkButton btn = sender as LinkButton;
            if (btn == null)
                throw new Exception("ERROR: 非 System.Web.UI.WebControls.LinkButton 控件不可调用方法 LinkButton_Click。");

            // The command name is lowercased, so "Del" and "DEL" also match "del".
            string cmd = btn.CommandName.ToLower();
            switch (cmd)
            {
                case "del":
                    if (!BLL.Admin.CheckPermission(DelPermissionId))
                    {
                        RedirectErrorPage("您无权限删除项目。");
                        return;
                    }
                    // CheckedItemIDs is a comma-separated id list, which is split for the In
                    // filter below.
                    if (!ComUtls.CheckIDsFormat(CheckedItemIDs))
                    {
                        RedirectErrorPage("未有选中项。");
                        return;
                    }
                    // TbName is read before the base delete action runs, while the selected rows
                    // still exist.
                    NField = new Field[] { tbImports._.TbName };
                    NWhere = tbImports._.ID.In(CheckedItemIDs.Split(','));
                    DT = DbSession.Default.From<tbImports>()
                        .Select(NField)
                        .Where(NWhere).ToDataTable(100);
                    foreach (System.Data.DataRow row in DT.Rows)
                    {
                        try
                        {
                            // Doubling ']' keeps the name inside the bracketed identifier. An
                            // empty catch lets one failed drop, such as a table that is already
                            // gone, leave the remaining drops to run.
                            DbSession.Default.FromSql(string.Format("DROP TABLE [{0}]", row["TbName"].ToString().Replace("]", "]]"))).Execute();
                        }
                        catch
                        {
                        }
                    }
                    break;
            }
            
            #region 防止跨站式攻击，必须由本网站程序引发关键操作
            // This runs after the drop loop, for every command, with BindBatch as the rebind
            // callback.
            ActionLinkButton_Click(sender, e, BindBatch);
            #endregion
        }

        #endregion

    }

}
