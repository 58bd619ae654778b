/*
 * Edit page for one keyword category row in tbKeywordColumn. A request with an ID (OID) edits or
 * copies an existing row, and one without an ID adds a new row. On the first request the page
 * fills the ranking list and the parent dropdown from the cached category table, then copies the
 * stored row into the controls. On submit FillObject builds an entity from the controls and
 * SaveObject writes it. Root rows (ParentID 0) are refused.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IXTEZO;
using IXTEZO.Entities;
using System.Data.SqlClient;
using BlueCrystal.Data;
using IXTEZO.Entities;
using IXTEZO.Web.UI;

namespace IXTEZO.Web.Manager
{
    public class keyword_column_edit : IXTEZO.Web.UI.AdminPageSet
    {
        protected IXTEZO.Entities.tbKeywordColumn OBJ;
        protected HtmlHead Head1;
        protected ManagerUserControl.CurrentPosition currentPosition;
        protected TextBox txtTitle;
        protected DropDownList ddlTree;
        protected TextBox txtShortDesc;
        protected DropDownList ddlRanking;
        protected CheckBox chkEnable;
        protected TextBox txtInputTime;
        protected Button Button1;
        protected Button Button2;
        protected HtmlGenericControl btnDel;
        protected HtmlForm form2;

        /// <summary>
        /// Permission IDs are looked up under the keywords.aspx entries rather than this page.
        /// </summary>
        protected override string PermissionId
        {
            get { return base.InItPermissionIDS("keywords.aspx", "permission"); }
        }
        protected override string DelPermissionId
        {
            get { return base.InItPermissionIDS("keywords.aspx", "delpermission"); }
        }
        protected override string UpdatePermissionId
        {
            get { return base.InItPermissionIDS("keywords.aspx", "updatepermission"); }
        }
        protected override string InsertPermissionId
        {
            get { return base.InItPermissionIDS("keywords.aspx", "insertpermission"); }
        }
        protected override string ItemName
        {
            get { return "关键字分类"; }
        }

        protected override string TableName
        {
            get { return "tbKeywordColumn"; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // A new row has nothing to delete and starts with the current time.
                if (OID < 1)
                {
                    btnDel.Visible = false;
                    InputTime = DateTime.Now;
                }
                // BindTree has to run before SetupObject so the dropdown already has items when
                // the stored ParentID is selected.
                FillRanking();
                BindTree();
                SetupObject();
            }
            // Runs on every request, postbacks included.
            InvokeMethod("Page_Load_After", sender, e);
        }

        protected virtual void SetupObject()
        {
            if (OID < 1)
                return;
            ReadObject();
            // A row with ParentID 0 is a root and is rejected with an error page.
            if (OBJ.ParentID == 0)
            {
                RedirectErrorPage("禁止对根操作！");
                return;
            }
            // A copy keeps the source row's fields but gets a fresh input time.
            if (OAction == "copy")
            {
                OBJ.InputTime = DateTime.Now;
            }
            Enable = OBJ.Enable;
            Ranking = OBJ.OrderID;
            InputTime = OBJ.InputTime;
            txtShortDesc.Text = OBJ.ShortDesc;
            txtTitle.Text = OBJ.Title;
            ComUtls.SetSelectedItemByValue(ddlTree, OBJ.ParentID.ToString());
        }





        protected virtual void FillObject()
        {
            OBJ = new IXTEZO.Entities.tbKeywordColumn();
            // Only a real edit sets ID and attaches the entity. A copy or a new row leaves ID
            // unset, so it is not tied to the source row.
            if (OID > 0 && OAction != "copy")
            {
                OBJ.ID = OID;
                OBJ.Attach();
            }
            OBJ.OrderID = Ranking;
            OBJ.Enable = Enable;
            OBJ.InputTime = InputTime;
            // An unparsable selection gives ParentID 0.
            OBJ.ParentID = ComUtls.ParseInt(ddlTree.SelectedValue, 0);
            OBJ.ShortDesc = txtShortDesc.Text.Trim();
            OBJ.Title = txtTitle.Text.Trim();
        }

        protected virtual void ReadObject()
        {
            OBJ = DbSession.Default.Get<tbKeywordColumn>(OID);
            if (OBJ == null)
                RedirectErrorPage(string.Format("对象({0})不存在。", OID));
        }

        private void BindTree()
        {
            // DT comes from the shared cache. Each item shows ReName and carries ID as its value.
            DT = OCache.KeywordColumn;
            ComUtls.BindDataToDropDownList(ddlTree, DT.DefaultView, "ReName", "ID");
        }


        protected virtual void btnSubmit_Click(object sender, System.EventArgs e)
        {
            ActionEditorButton_Click(sender, e, txtTitle.Text.Trim(), SaveObject);
            // The cached category table is cleared after every submit, whether or not the save
            // went through.
            OCache.KeywordColumn = null;
        }

        protected virtual void SaveObject()
        {
            FillObject();
            // SaveObjectNotify reports using the affected row count and the trimmed title.
            int rowsAffected = DbSession.Default.Save(OBJ);
            SaveObjectNotify(rowsAffected, txtTitle.Text.Trim());
        }
    }
}
