/*
 * Admin page for the picture library. On first load it fills two drop-down lists with the
 * "picture" column rows and stores the value ColumnTools.GetPermissionID returns for the current
 * admin in SessionID. The create button adds a new child column under the column picked in the
 * second list. After a successful save it clears a cached column table and rebinds both lists. All
 * four permission properties return the same fixed id.
 */
using System;
using System.Data;
using IXTEZO.Admin.Tools;
using IXTEZO.Entities;
using ManagerUserControl;
using System.Web.UI.WebControls;
using System.Web.UI;
using BlueCrystal.Data;
using System.IO;
using IXTEZO.Web.UI;
using System.Web.SessionState;


namespace IXTEZO.Web.Manager
{
    public partial class Html5Gallery : AdminPageSet, IRequiresSessionState
    {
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

        /// <summary>
        /// -1 means "not read yet": Max then reads the "max" query-string value once, with 100 as
        /// the default passed to ParseInt. Setting -1 makes the next read parse the query string
        /// again.
        /// </summary>
        private int _Max = -1;

        /// <summary>
        /// Set only on first load; on postbacks it stays empty, because each request builds a new
        /// page instance.
        /// </summary>
        protected string SessionID = string.Empty;

        protected int Max
        {
            get
            {
                if (_Max == -1)
                {
                    _Max = ComUtls.ParseInt(QS("max"), 100);
                }
                return _Max;
            }
            set
            {
                _Max = value;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindColumns();

                SessionID = ColumnTools.GetPermissionID(this.ENTAdmin);
            }
        }

        /// <summary>
        /// 绑定栏目树
        /// </summary>
        protected virtual void BindColumns()
        {
            // When Invoke reports true for "BindColumnsBfore", the method returns without touching
            // either list.
            if (Invoke("BindColumnsBfore", false))
            {
                return;
            }
            DT = AdminTools.GetColumsByCacheByOrderBySID("picture");

            ddlColumns.Items.Clear();
            ddlColumns01.Items.Clear();

            foreach (DataRow dr in DT.Rows)
            {
                // The same ListItem instance goes into both lists, so a change to one item's text
                // or attributes shows in both. The lowercased directory is carried as a custom
                // attribute on each option.
                ListItem li = new ListItem(dr["ReName"].ToString(), dr["ID"].ToString());
                li.Attributes.Add("directory", dr["directory"].ToString().ToLower());
                ddlColumns.Items.Add(li);
                ddlColumns01.Items.Add(li);
            }

            if (ddlColumns.Items.Count > 0)
            {
                // The first row of the cached, SID-ordered table is relabelled as the library
                // root.
                ddlColumns.Items[0].Text = "图库根目录";
            }
            if (ddlColumns01.Items.Count > 0)
            {
                ddlColumns01.Items[0].Text = "图库根目录";
            }
        }

        protected void btnCreate_Click(object sender, EventArgs e)
        {
            string vName = txtTitle.Text.Trim();
            // If the selected value cannot be parsed, column 1 is used as the parent.
            int pid = ComUtls.ParseInt(ddlColumns01.SelectedValue, 1);
            tbPictureColumn pcolumn = DbSession.Default.Get<tbPictureColumn>(pid);

            int result = -1;
            if (pcolumn != null)
            {
                tbPictureColumn fcolumn = new tbPictureColumn();
                fcolumn.Title = vName;
                // The new column is placed just after its parent. For example, a parent with
                // OrderID 10 and input time 09:00 gives OrderID 12 and 09:01.
                fcolumn.OrderID = pcolumn.OrderID + 2;
                fcolumn.InputTime = pcolumn.InputTime.AddMinutes(1);
                fcolumn.ParentID = pid;
                fcolumn.Enable = true;
                fcolumn.Path = StrToPinyin.GetChineseSpell(vName);
                // result stays -1 when the parent is not found, so that case takes the failure
                // alert, as does any save result of 0 or below.
                result = DbSession.Default.Save(fcolumn);
            }
            if (result > 0)
            {
                _Alert("保存成功", true);
                // Clears the cached DataTable under this exact key, spaces included, before both
                // lists are rebound.
                AdminTools.RemoveCache<DataTable>(" vw_picturecolumn _SelectRelevant");
                BindColumns();
            }
            else
            {
                _Alert("保存失败，请稍后重试！");
            }
        }

        protected override string ItemName
        {
            get { return "图库管理"; }
        }


        protected override string TableName
        {
            get { return "tbGallery"; }
        }
    }
}
