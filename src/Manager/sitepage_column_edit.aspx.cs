/*
 * Admin edit page for custom-page SEO category records (tbSitePageColumns). It follows the same
 * load, fill and save cycle as the other editors. Page_Load prepares the ranking list and parent
 * tree before SetupObject loads an existing record. A submit goes through ActionEditorButton_Click
 * to SaveObject, which rebuilds OBJ in FillObject and then clears the cached category data. All
 * permission checks reuse the settings of sitepage.aspx.
 */
using System;
using System.Web.UI.WebControls;
using IXTEZO.Admin.Tools;
using IXTEZO.Entities;
using IXTEZO.Utls.UserControls;
using IXTEZO.Web.UI;
using BlueCrystal.Data;

namespace IXTEZO.Web.Manager
{
    public partial class sitepage_column_edit : AdminPageSet
    {
        protected tbSitePageColumns OBJ;
        /// <summary>
        /// This page has no permission entries of its own. Each of the four permission properties
        /// reads the matching key of sitepage.aspx.
        /// </summary>
        protected override string PermissionId
        {
            get
            {
                return InItPermissionIDS("sitepage.aspx", "permission");
            }
        }

        protected override string DelPermissionId
        {
            get
            {
                return InItPermissionIDS("sitepage.aspx", "delpermission");
            }
        }

        protected override string UpdatePermissionId
        {
            get
            {
                return InItPermissionIDS("sitepage.aspx", "updatepermission");
            }
        }

        protected override string InsertPermissionId
        {
            get
            {
                return InItPermissionIDS("sitepage.aspx", "insertpermission");
            }
        }

        protected override string ItemName
        {
            get
            {
                return "自定义网页SEO分类";
            }
        }

        protected override string TableName
        {
            get
            {
                return "tbSitePageColumns";
            }
        }

        #region Page_Load
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (OID < 1)
                {
                    btnDel.Visible = false;
                    // A new record takes the current time as its input time.
                    InputTime = DateTime.Now;
                }
                FillRanking();
                // The tree must be bound before SetupObject, otherwise the stored ParentID has no
                // item to select.
                BindTree();
                SetupObject();
            }
        }
        #endregion

        #region SetupObject
        protected virtual void SetupObject()
        {
            if (OID < 1) return;

            ReadObject();

            // Enable, Ranking and InputTime are base-class properties that carry the values to and
            // from the form.
            Enable = OBJ.Enable;
            Ranking = OBJ.OrderID;
            InputTime = OBJ.InputTime;
            txtShortDesc.Text = OBJ.ShortDesc;
            txtTitle.Text = OBJ.Title;
            ComUtls.SetSelectedItemByValue(ddlTree, OBJ.ParentID.ToString());
        }
        #endregion

        #region FillObject
        protected virtual void FillObject()
        {
            OBJ = new tbSitePageColumns();
            // An edit attaches the existing ID so the save updates that row. A copy saves as a new
            // record.
            if (OID > 0 && OAction != "copy")
            {
                OBJ.ID = OID;
                OBJ.Attach();
            }

            OBJ.OrderID = Ranking;
            OBJ.Enable = Enable;
            OBJ.InputTime = InputTime;
            // ParentID becomes 0 when the selected value is not a number.
            OBJ.ParentID = ComUtls.ParseInt(ddlTree.SelectedValue, 0);
            OBJ.ShortDesc = txtShortDesc.Text.Trim();
            OBJ.Title = txtTitle.Text.Trim();
        }
        #endregion

        #region ReadObject
        protected virtual void ReadObject()
        {
            OBJ = DbSession.Default.Get<tbSitePageColumns>(OID);
            if (OBJ == null)
            {
                RedirectErrorPage(string.Format("对象({0})不存在。", OID));
                return;
            }
        }
        #endregion

        #region BindTree
        private void BindTree()
        {
            DT = IXTEZO.OCache.SitePageColumnTree;
            ComUtls.BindDataToDropDownList(ddlTree, DT.DefaultView, "ReName", "ID");
        }
        #endregion

        #region btnSubmit_Click
        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            ActionEditorButton_Click(sender, e, txtTitle.Text.Trim(), SaveObject);
            // The cached category data is cleared after every submit, whether or not the save
            // succeeded, so the next read reloads it.
            IXTEZO.OCache.SitePageColumn = null;
        }
        #endregion

        #region SaveObject
        protected virtual void SaveObject()
        {
            FillObject();
            // The affected-row count is passed on so the notification can report success or
            // failure.
            int r = DbSession.Default.Save<tbSitePageColumns>(OBJ);
            SaveObjectNotify(r, txtTitle.Text.Trim());
        }
        #endregion
    }
}
