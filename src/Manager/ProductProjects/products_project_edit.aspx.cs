/*
 * Quick-edits a project record (tbProject) on a page shown in an iframe. A negative id is rejected
 * on every request. On the first load, the column list is bound and, for an existing id, the
 * record's titles, column, SEO text and file name are shown. On submit SaveObject rebuilds the
 * entity from the form, saves it, regenerates the static pages of an edited record, sends the save
 * notice and hands a trimmed-down object to Callback.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using IXTEZO;
using IXTEZO.Admin.Tools;
using IXTEZO.BLL;
using IXTEZO.OConfig2;
using IXTEZO.OConfig;
using IXTEZO.Web.API;
using IXTEZO.Web.Tools;
using IXTEZO.Web.UI;
using IXTEZO.Entities;
using BlueCrystal.Data;

namespace IXTEZO.Web.Manager.ProductProjects
{
    public class projectModification : AdminPageSet, System.Web.SessionState.IRequiresSessionState
    {
        protected TextBox txtTitle;
        protected TextBox txtShortTitle;
        protected TextBox txtFileName;
        protected HiddenField hidFileName;
        protected DropDownList ddlColumns;
        protected TextBox txtPageTitle;
        protected TextBox txtMetaKeyword;
        protected TextBox txtMetaDescription;
        protected TextBox txtTag;
        protected Button btnSave;
        protected HtmlForm form1;

        protected tbProject OBJ;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Only negative ids are rejected; 0 passes and leaves the form empty because
            // SetupObject returns for ids below 1.
            if (this.OID < 0) RedirectErrorPage(string.Format("参数错误！。", OID));

            if (!IsPostBack)
            {
                this.BindColumns();
                this.SetupObject();
            }
        }
        /// <summary>
        /// 绑定栏目到dll
        /// </summary>
        protected virtual void BindColumns()
        {
            DT = AdminTools.GetColumsByCacheByOrderBySID(ColumnType.products_project.ToString());
            ComUtls.BindDataToDropDownList(ddlColumns, DT.DefaultView, "ReName", "ID");
            // Overwrites the text of whatever item binding put at index 0 and keeps its value,
            // which needs the bound list to hold at least one item.
            ddlColumns.Items[0].Text = "方案根目录";
        }

        protected virtual void SetupObject()
        {
            if (OID < 1) return;
            this.ReadObject();
            txtPageTitle.Text = OBJ.PageTitle;
            txtMetaDescription.Text = OBJ.MetaDescription;
            txtMetaKeyword.Text = OBJ.MetaKeyword;
            txtTag.Text = OBJ.Tag;
            ddlColumns.SelectedValue = OBJ.ColumnID.ToString();
            txtTitle.Text = OBJ.Title;
            txtShortTitle.Text = OBJ.ShortTitle;
            // The file name is the part of FirstPage after the last '/', minus ".html":
            // "/projects/abc.html" gives "abc", and a value with no '/' is kept whole because
            // LastIndexOf returns -1 and the substring starts at 0. The hidden field keeps the
            // loaded name next to the editable box.
            if(!string.IsNullOrEmpty(OBJ.FirstPage))
            {
                string fileName = OBJ.FirstPage.Substring(OBJ.FirstPage.LastIndexOf('/') + 1).Replace(".html", "");
                txtFileName.Text = fileName;
                hidFileName.Value = fileName;
            }            
        }

        protected virtual void ReadObject()
        {
            OBJ = DbSession.Default.Get<tbProject>(OID);
            if (OBJ == null) RedirectErrorPage(string.Format("对象({0})不存在。", OID));
        }

        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            this.ActionEditorButton_Click(sender, e, txtTitle.Text.Trim(), SaveObject);
        }

        protected virtual void FillObject()
        {
            OBJ = new tbProject();
            // Only a real edit sets ID and calls Attach; a copy or a new record is saved without
            // an existing id.
            if (OID > 0 && OAction != "copy")
            {
                OBJ.ID = OID;
                OBJ.Attach();
            }
            // Full-width commas become ASCII commas in the four SEO fields, so "a，b" is stored as
            // "a,b".
            OBJ.PageTitle = txtPageTitle.Text.Trim().Replace("，", ",");
            OBJ.MetaDescription = txtMetaDescription.Text.Trim().Replace("，", ",");
            OBJ.MetaKeyword = txtMetaKeyword.Text.Trim().Replace("，", ",");
            OBJ.Tag = txtTag.Text.Trim().Replace("，", ",");            
            // An unparsable column value stores column 1.
            OBJ.ColumnID = IXTEZO.ComUtls.ParseInt(ddlColumns.SelectedValue, 1);
            OBJ.Title = txtTitle.Text.Trim();
            OBJ.ShortTitle = txtShortTitle.Text.Trim();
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
            this.FillObject();
            int id = DbSession.Default.Save<tbProject>(OBJ);
            // Static pages are rebuilt by both the Web.Mobile and the default CreateHTML
            // generators, but only for an edit, from OID and the typed file name; adds and copies
            // produce no page here.
            if (OID > 0 && OAction != "copy")
            {
                Web.Mobile.CreateHTML.CreateProjectHtml(OID, txtFileName.Text);
                CreateHTML.CreateProjectHtml(OID, txtFileName.Text);
            }
            this.SaveObjectNotify(id, txtTitle.Text.Trim());
            // These fields are blanked after the save, so only the object passed to Callback loses
            // them.
            OBJ.Content = OBJ.ShortDesc = OBJ.MsgProductIDs = OBJ.MetaKeyword = OBJ.PageTitle=OBJ.MetaDescription = string.Empty;
            this.Callback("修改成功！", OBJ, true);
        }

        /// <summary>
        /// These permissions are looked up under projects_edit.aspx, not under this page's own
        /// name.
        /// </summary>
        protected override string DelPermissionId
        {
            get { return InItPermissionIDS("projects_edit.aspx", "delpermission"); }
        }

        protected override string InsertPermissionId
        {
            get { return InItPermissionIDS("projects_edit.aspx", "insertpermission"); }
        }

        protected override string ItemName
        {
            get { return "方案快速修改"; }
        }

        protected override string PermissionId
        {
            get { return InItPermissionIDS("projects_edit.aspx", "permission"); }
        }

        protected override string TableName
        {
            get { return typeof(tbProject).Name; }
        }

        protected override string UpdatePermissionId
        {
            get { return InItPermissionIDS("projects_edit.aspx", "updatepermission"); }
        }

        public override System.Nullable<bool> IsEdit
        {
            get
            {
                return true;
            }
        }
    }
}
