/*
 * Edit page for one job column record. On first load it hides delete for a new record (OID below
 * 1), fills the ranking, binds the parent column drop-down and, when editing, reads the record
 * into the controls. Submit goes through ActionEditorButton_Click with SaveObject as the callback,
 * then clears the cached job column data. The "copy" action reuses a record's data without
 * attaching its ID. Fields not named here are moved by GetOtherFieldValue when the form is shown
 * and by SetOtherFieldValue when it is saved.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.XPath;
using IXTEZO.Entities;
using IXTEZO.Mobile;
using IXTEZO.Web.UI;
using BlueCrystal.Data;
using ManagerUserControl;
using IXTEZO.Admin.Tools;
using System.Web.SessionState;
using Newtonsoft.Json;

namespace IXTEZO.Web.Manager
{
  	/// <summary>
	/// job_column_edit 的摘要说明。
	/// </summary>
	public partial class job_column_edit : AdminPageSet,IRequiresSessionState
	{
        /// <summary>
        /// Holds the record read on load, or the one rebuilt from the controls on submit. It does
        /// not carry over between requests.
        /// </summary>
        protected tbJobColumn OBJ;

        protected override string PermissionId
        {
            // Permission ids are looked up under the "jobs.aspx" list page.
            get { return InItPermissionIDS("jobs.aspx", "permission"); }
        }

        protected override string DelPermissionId
        {
            get { return InItPermissionIDS("jobs.aspx", "delpermission"); }
        }

        protected override string UpdatePermissionId
        {
            get { return InItPermissionIDS("jobs.aspx", "updatepermission"); }
        }

        protected override string InsertPermissionId
        {
            get { return InItPermissionIDS("jobs.aspx", "insertpermission"); }
        }

        protected override string ItemName
        {
            get { return "企业招聘"; }
        }

        protected override string TableName
        {
            get { return "tbJobColumn"; }
        }

        /// <summary>
        /// 页面打开事件
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                if (OID < 1)
                {
                    btnDel.Visible = false;
                    InputTime = System.DateTime.Now;
                }
                FillRanking();
                BindSystemMenus();
                SetupObject();
            }
            // Two label and page pairs are added to currentPosition on every request, postbacks
            // included.
            currentPosition.Add("招聘管理", "jobs.aspx");
            currentPosition.Add("企业招聘栏目编辑", "job_column.aspx");
            InvokeMethod("Page_Load_After", new object[] { sender, e });
        }

        /// <summary>
        /// 绑定系统菜单
        /// </summary>
        protected virtual void BindSystemMenus()
        {
            // The first item is relabelled as the root, so the bound list needs at least one item
            // here.
            this.DT = AdminTools.GetColumsByCacheByOrderBySID("tbJobColumn");
            ComUtls.BindDataToDropDownList(ddlMenus, DT.DefaultView, "Title", "ID");
            ddlMenus.Items[0].Text = "招聘根目录";
        }

        /// <summary>
        /// 读取对象
        /// </summary>
        protected virtual void SetupObject()
        {
            if (OID < 1)
            {
                return;
            }
            ReadObject();
            // A copy gets the current time, so it is saved as a freshly dated record.
            if (OAction == "copy")
            {
                OBJ.InputTime = DateTime.Now;
            }
            Enable = OBJ.Enable;
            Ranking = OBJ.OrderID;
            InputTime = OBJ.InputTime;
            txtMetaDescription.Text = OBJ.MetaDescription;
            txtMetaKeyword.Text = OBJ.MetaKeyword;
            txtPageTitle.Text = OBJ.PageTitle;
            txtPhotoName.Text = OBJ.PhotoName;
            txtShortDesc.Value = OBJ.ShortDesc;
            txtTitle.Text = OBJ.Title;
            txtURL.Text = OBJ.URL;
            chkShowDetail.Checked = OBJ.ShowDetail;
            // The photo path travels in a hidden field, and FillObject reads it back from there.
            hdPhoto.Value = OBJ.PhotoPath;
            txtShortDesc.Value = OBJ.ShortDesc;
            // Runs after the named fields are set, on the same object.
            GetOtherFieldValue(OBJ);
        }

        /// <summary>
        /// 写对象
        /// </summary>
        protected virtual void FillObject()
        {
            OBJ = new tbJobColumn();
            // Only a real edit attaches the existing ID. New and copied records leave it unset.
            if (OID > 0 && OAction != "copy")
            {
                OBJ.ID = OID;
                OBJ.Attach();
            }
            OBJ.OrderID = Ranking;
            OBJ.Enable = Enable;
            OBJ.InputTime = InputTime;
            OBJ.MetaDescription = txtMetaDescription.Text.Trim();
            OBJ.MetaKeyword = txtMetaKeyword.Text.Trim();
            OBJ.PageTitle = txtPageTitle.Text.Trim();
            OBJ.PhotoName = txtPhotoName.Text.Trim();
            // Taken from the hidden field as-is, without trimming.
            OBJ.PhotoPath = hdPhoto.Value;
            OBJ.ShortDesc = txtShortDesc.Value.Trim();
            OBJ.Title = txtTitle.Text.Trim();
            OBJ.URL = txtURL.Text.Trim();
            OBJ.ShowDetail = chkShowDetail.Checked;
            // Called last, after the named fields are filled.
            SetOtherFieldValue(OBJ);
        }

        /// <summary>
        ///读取对象
        /// </summary>
        protected virtual void ReadObject()
        {
            OBJ = DbSession.Default.Get<tbJobColumn>(OID);
            if (OBJ == null)
            {
                // A missing record redirects to the error page, with the requested id in the
                // message.
                RedirectErrorPage(string.Format("对象({0})不存在。", OID));
            }
        }

        /// <summary>
        /// 保存按钮事件 
        /// </summary>
        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            // The trimmed title is passed as the item name, the same value SaveObjectNotify
            // receives.
            ActionEditorButton_Click(sender, e, txtTitle.Text.Trim(), new DeliBindBatch(SaveObject));
            // Cleared after every submit, whether or not the save succeeded.
            IXTEZO.OCache.JobColumn = null;
        }

        /// <summary>
        /// 保存对象
        /// </summary>
        protected virtual void SaveObject()
        {
            FillObject();
            // The save result is passed to SaveObjectNotify along with the title.
            int result = DbSession.Default.Save<tbJobColumn>(OBJ);
            SaveObjectNotify(result, txtTitle.Text.Trim());
        }
	}
}
