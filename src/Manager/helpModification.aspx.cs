/*
 * Powers a quick-edit page, shown in an iframe, for a single help entry's title, short title,
 * column, tag and SEO fields. On the first GET it binds the help columns and loads the record. On
 * save, FillObject attaches to the existing row unless the action is a copy. A successful save
 * regenerates the entry's mobile and desktop HTML under the file name given, then notifies and
 * calls back to the opener.
 */
using System;
using System.Web;
using System.Web.SessionState;
using IXTEZO.Admin.Tools;
using IXTEZO.Entities;
using IXTEZO.Web.UI;
using IXTEZO.Web.API;
using BlueCrystal.Data;
namespace IXTEZO.Web.Manager
{
    public partial class helpModification : AdminPageSet, IRequiresSessionState
    {
        #region "系统代码专用区"
        #region "属性"

        protected tbHelp OBJ;

        protected override string DelPermissionId
        { get { return InItPermissionIDS("helps_edit.aspx", "delpermission"); } }

        protected override string InsertPermissionId
        { get { return InItPermissionIDS("helps_edit.aspx", "insertpermission"); } }
        protected override string ItemName
        { get { return "帮助快速修改"; } }
        protected override string PermissionId
        { get { return InItPermissionIDS("helps_edit.aspx", "permission"); } }

        protected override string TableName
        { get { return "tbHelp"; } }

        protected override string UpdatePermissionId
        { get { return InItPermissionIDS("helps_edit.aspx", "updatepermission"); } }

        #endregion
        #endregion

        /// <summary>
        /// The page always reports edit mode.
        /// </summary>
        public override bool? IsEdit { get { return true; } }
        #region "事件"

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // A negative OID goes to the error page; 0 leaves the form empty.
            if (OID < 0) { RedirectErrorPage(string.Format("参数错误！。", OID)); }
            if (!IsPostBack)
            {
                BindColumns();
                SetupObject();
            }
        }

        #endregion
        #region "方法"

        protected virtual void BindColumns()
        {
            DT = AdminTools.GetColumsByCacheByOrderBySID(ColumnType.helpsys.ToString());
            ComUtls.BindDataToDropDownList(ddlColumns, DT.DefaultView, "ReName", "ID");
            ddlColumns.Items[0].Text = "帮助根目录";
        }
        protected virtual void SetupObject()
        {
            if (OID < 1) { return; }
            ReadObject();
            txtPageTitle.Text = OBJ.PageTitle;
            txtMetaDescription.Text = OBJ.MetaDescription;
            txtMetaKeyword.Text = OBJ.MetaKeyword;
            txtTag.Text = OBJ.Tag;
            // The column is selected after BindColumns has filled ddlColumns, which is why
            // Page_Load calls them in that order.
            ddlColumns.SelectedValue = OBJ.ColumnID.ToString();
            txtTitle.Text = OBJ.Title;
            txtShortTitle.Text= OBJ.ShortTitle;
            if (!string.IsNullOrEmpty(OBJ.FirstPage))
            {
                // Takes the last path segment of FirstPage without ".html", so "/help/intro.html"
                // yields "intro".
                string fileName = OBJ.FirstPage.Substring(OBJ.FirstPage.LastIndexOf('/')+1).Replace(".html","");
                txtFileName.Text = fileName;
                hidFileName.Value = fileName;
            }
        }
        protected virtual void ReadObject()
        {
            OBJ = DbSession.Default.Get<tbHelp>(OID);
            if (OBJ == null) { RedirectErrorPage(string.Format("对象({0})不存在。", OID)); }
        }
        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            ActionEditorButton_Click(sender, e, txtTitle.Text.Trim(), SaveObject);
        }
        protected virtual void FillObject()
        {
            OBJ = new tbHelp();
            // Attaching with OID makes the save update that row; a copy or a new entry is
            // inserted.
            if (OID > 0 && OAction != "copy")
            {
                OBJ.ID = OID;
                OBJ.Attach();
            }
            OBJ.PageTitle = txtPageTitle.Text.Trim().Replace("，", ",");
            OBJ.MetaDescription = txtMetaDescription.Text.Trim().Replace("，", ",");
            OBJ.MetaKeyword = txtMetaKeyword.Text.Trim().Replace("，", ",");
            OBJ.Tag = txtTag.Text.Trim().Replace("，", ",");
            // An unparseable column value becomes 1.
            OBJ.ColumnID = ComUtls.ParseInt(ddlColumns.SelectedValue, 1);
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
            FillObject();
            int result = DbSession.Default.Save<tbHelp>(OBJ);
            // Nothing is regenerated or reported unless the save affected a row.
            if (result > 0)
            {
                // HTML is rebuilt only for an edited entry, using the file name typed in the form.
                if (OID > 0 && OAction != "copy")
                {
                    IXTEZO.Web.Mobile.CreateHTML.CreateHelpHtml(OID, txtFileName.Text);
                    IXTEZO.Web.Tools.CreateHTML.CreateHelpHtml(OID, txtFileName.Text);
                }

                SaveObjectNotify(result, txtTitle.Text.Trim());
                // These text fields are blanked after saving, so the object passed to Callback
                // does not carry them.
                OBJ.Content = OBJ.ShortDesc = OBJ.MsgProductIDs = OBJ.Authord = OBJ.MetaKeyword = OBJ.PageTitle = OBJ.MetaDescription = string.Empty;
                Callback("修改成功！",OBJ,true);
            }
        }
        #endregion
    }
}
