/*
 * Quick-edits a product's title, short title, column, page title, meta fields and tag for the
 * product given by OID. The first request fills the column list and then loads the record into the
 * form. Submit goes through ActionEditorButton_Click to SaveObject, which builds a tbProduct
 * holding only these fields and saves it. For an existing product it then regenerates the mobile
 * and desktop pages, and it passes the result to Callback.
 */
using System;
using BlueCrystal.Data;
using IXTEZO.Entities;
using IXTEZO.Utls;
using IXTEZO.Web.UI;
using NVEngine.Tools;
using System.Web.UI.HtmlControls;
using IXTEZO.Web.API;
using IXTEZO.Admin.Tools;
using IXTEZO.Web.Tools;

namespace IXTEZO.Web.Manager
{
    public class productModification : IXTEZO.Web.UI.AdminPageSet
    {
        protected tbProduct OBJ;
        protected System.Web.UI.WebControls.TextBox txtTitle;
        protected System.Web.UI.WebControls.TextBox txtShortTitle;
        protected System.Web.UI.WebControls.TextBox txtFileName;
        protected System.Web.UI.WebControls.HiddenField hidFileName;
        protected System.Web.UI.WebControls.DropDownList ddlColumns;
        protected System.Web.UI.WebControls.TextBox txtPageTitle;
        protected System.Web.UI.WebControls.TextBox txtMetaKeyword;
        protected System.Web.UI.WebControls.TextBox txtMetaDescription;
        protected System.Web.UI.WebControls.TextBox txtTag;
        protected System.Web.UI.WebControls.Button btnSave;
        protected HtmlForm form1;
        #region Custom objects and methods

        protected void Page_Load(object sender, EventArgs e)
        {
            // Only negative IDs are rejected here; an OID of 0 passes, and SetupObject then leaves
            // the form empty.
            if (OID < 0)
            {
                RedirectErrorPage(string.Format("参数错误！。", OID));
            }

            if (!IsPostBack)
            {
                // The columns must be bound before SetupObject sets the dropdown's SelectedValue.
                BindColumns();       //绑定栏目
                SetupObject();      //对象

            }
        }

        protected virtual void BindColumns()           //绑定栏目
        {
            DT = AdminTools.GetColumsByCacheByOrderBySID(ColumnType.list.ToString());
            IXTEZO.ComUtls.BindDataToDropDownList(this.ddlColumns, DT.DefaultView, "ReName", "ID");
            this.ddlColumns.Items[0].Text = "产品根目录";

        }

        protected virtual void SetupObject()              //对象
        {
            if (OID < 1)
                return;
            ReadObject();
            this.txtPageTitle.Text = OBJ.PageTitle;
            this.txtMetaDescription.Text = OBJ.MetaDescription;
            this.txtMetaKeyword.Text = OBJ.MetaKeyword;
            this.txtTag.Text = OBJ.Tag;
            this.ddlColumns.SelectedValue = OBJ.ColumnID.ToString();
            this.txtTitle.Text = OBJ.Title;
            this.txtShortTitle.Text = OBJ.ShortTitle;
            if (!string.IsNullOrEmpty(OBJ.FirstPage))
            {
                // The static page path gives the file name shown for editing, so
                // "/product/abc.html" becomes "abc". The hidden field keeps that starting name.
                string name = OBJ.FirstPage.Substring(OBJ.FirstPage.LastIndexOf('/') + 1).Replace(".html", "");
                this.txtFileName.Text = name;
                hidFileName.Value = name;
            }

        }


        protected virtual void ReadObject()
        {
            OBJ = db.Get<tbProduct>(OID);
            if (OBJ == null)
                RedirectErrorPage(string.Format("对象({0})不存在。", OID));
        }

        protected virtual void btnSubmit_Click(object sender, System.EventArgs e)
        {
            this.ActionEditorButton_Click(sender, e, this.txtTitle.Text.Trim(), new DeliBindBatch(this.SaveObject));
        }


        protected virtual void FillObject()
        {
            // A plain edit attaches the new object to row OID; new and copied products stay
            // unattached.
            OBJ = new tbProduct();
            if (OID > 0 && OAction != "copy")
            {
                OBJ.ID = OID;
                OBJ.Attach();
            }
            // Full-width commas are turned into ASCII commas in these four fields, so "a，b"
            // becomes "a,b".
            OBJ.PageTitle = txtPageTitle.Text.Trim().Replace("，", ",");
            OBJ.MetaDescription = txtMetaDescription.Text.Trim().Replace("，", ",");
            OBJ.MetaKeyword = txtMetaKeyword.Text.Trim().Replace("，", ",");
            OBJ.Tag = txtTag.Text.Trim().Replace("，", ",");
            // An unparsable selection falls back to column 1.
            OBJ.ColumnID = IXTEZO.ComUtls.ParseInt(this.ddlColumns.SelectedValue, 1);
            OBJ.Title = txtTitle.Text.Trim();
            OBJ.ShortTitle = txtShortTitle.Text.Trim();
        }

        /// <summary>
        /// All four permission IDs come from products_edit.aspx, so this page follows the rights of
        /// the full product editor.
        /// </summary>
        protected override string DelPermissionId
        {
            get { return InItPermissionIDS("products_edit.aspx", "delpermission"); }
        }

        protected override string InsertPermissionId
        {
            get { return InItPermissionIDS("products_edit.aspx", "insertpermission"); }
        }

        protected override string ItemName
        {
            get { return "产品快速修改"; }
        }

        protected override string PermissionId
        {
            get { return InItPermissionIDS("products_edit.aspx", "permission"); }
        }

        protected override string TableName
        {
            get { return "tbProduct"; }
        }

        protected override string UpdatePermissionId
        {
            get { return InItPermissionIDS("products_edit.aspx", "updatepermission"); }
        }

        public override bool? IsEdit
        {
            get
            {
                return true;
            }
        }

        public override bool IsIFrame
        {
            get
            {
                return true;
            }
        }
        protected virtual void SaveObject()
        {
            FillObject();

            int result = db.Save<tbProduct>(OBJ);
            // Pages are regenerated only for an existing product: first the mobile page with
            // "model1", then the desktop page, both named from txtFileName.
            if (OID > 0 && OAction != "copy")
            {
                IXTEZO.Web.Mobile.CreateHTML.CreateProductHtml(OID, txtFileName.Text, "model1");
                CreateHTML.CreateProductHtml(OID, txtFileName.Text);
            }
            SaveObjectNotify(result, txtTitle.Text.Trim());
            // These text fields are cleared after the save. The stored record keeps them, and only
            // the object passed to Callback goes without them.
            OBJ.Content = OBJ.ShortDesc = OBJ.MsgProductIDs = OBJ.MetaKeyword = OBJ.PageTitle = OBJ.MetaDescription = string.Empty;
            Callback("修改成功！",OBJ,true);
        }

        

        #endregion
    }
}
