/*
 * Edits a tbVideo record. On first load the form is filled from the record named by OID, or
 * prepared for a new record when OID is below 1; saving sends the form back through FillObject and
 * DbSession.Default.Save. btnSubmit_Click passes SaveObject to ActionEditorButton_Click, and
 * SaveObject passes the save result to SaveObjectNotify. The OBJ field is shared: ReadObject and
 * FillObject assign it, while SetupObject and SaveObject read it. For show modes 2 and 3 the
 * picture path is kept in hdThumbnail01 instead of hdThumbnail, both when loading and when saving.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IXTEZO.Web.UI;
using IXTEZO.Entities;
using BlueCrystal.Data;
using IXTEZO.Web.API;
using IXTEZO.Web.Components;
namespace IXTEZO.Web.Manager
{
    /// <summary>
    /// 视频编辑
    /// </summary>
    public class video_edit : AdminPageSet, System.Web.SessionState.IRequiresSessionState
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected ManagerUserControl.CurrentPosition currentPosition;
        protected System.Web.UI.WebControls.TextBox txtTitle;
        protected System.Web.UI.WebControls.TextBox txtKeyName;
        protected System.Web.UI.WebControls.DropDownList ddlColumns;
        protected System.Web.UI.WebControls.DropDownList ddlMode;
        protected System.Web.UI.WebControls.TextBox txtPhotoName;
        protected System.Web.UI.WebControls.HiddenField hdThumbnail;
        protected System.Web.UI.WebControls.HiddenField hdThumbnail01;
        protected System.Web.UI.WebControls.TextBox txtWidth;
        protected System.Web.UI.WebControls.TextBox txtHeight;
        protected System.Web.UI.WebControls.TextBox txtVideoURL;
        protected System.Web.UI.WebControls.TextBox txtURL;
        protected System.Web.UI.WebControls.TextBox txtVideoCode;
        protected System.Web.UI.WebControls.TextBox txtShortDesc;
        protected System.Web.UI.WebControls.DropDownList ddlRanking;
        protected System.Web.UI.WebControls.CheckBox chkEnable;
        protected System.Web.UI.WebControls.TextBox txtInputTime;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.HtmlControls.HtmlGenericControl btnDel;
        protected System.Web.UI.HtmlControls.HtmlForm form2;
        /// <summary>
        /// Assigned by ReadObject when loading and by FillObject when saving.
        /// </summary>
        protected tbVideo OBJ;
        #region 构造
        /// <summary>
        /// 对象
        /// </summary>
        new protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }

        /// <summary>
        /// 获取 HttpApplication 对象全局实例
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }

        /// <summary>
        /// 对象名称
        /// </summary>
        override protected string ItemName
        {
            get { return "网站视频"; }
        }

        /// <summary>
        /// 数据库表名
        /// </summary>
        override protected string TableName
        {
            get { return "tbVideo"; }
        }
        #endregion

        #region 页面事件
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                // An OID below 1 means a new record: the delete button is hidden and the input
                // time defaults to now.
                if (this.OID < 1)
                {
                    this.btnDel.Visible = false;
                    this.InputTime = System.DateTime.Now;
                }
                this.FillRanking();
                // Both lists are filled before SetupObject, so selecting the stored ColumnID and
                // ShowMode has items to match.
                this.BindColumns();
                this.SetupObject();
            }
            // Runs on every request, postbacks included, passing the load arguments to
            // InvokeMethod under the name Page_Load_After.
            this.InvokeMethod("Page_Load_After", new object[] { sender, e });
        }
        #endregion

        /// <summary>
        /// 装载对象
        /// </summary>
        protected virtual void SetupObject()
        {
            if (this.OID < 1)
            {
                return;
            }
            // ReadObject hands a missing record to RedirectErrorPage.
            this.ReadObject();
            // Enable, Ranking and InputTime go through base properties; the other values go
            // straight into the controls, with width and height as text.
            this.Enable = this.OBJ.Enable;
            this.Ranking = this.OBJ.OrderID;
            this.InputTime = this.OBJ.InputTime;
            this.txtHeight.Text = this.OBJ.Height.ToString();
            this.txtKeyName.Text = this.OBJ.KeyName;
            this.txtPhotoName.Text = this.OBJ.PhotoName;
            this.txtShortDesc.Text = this.OBJ.ShortDesc;
            this.txtTitle.Text = this.OBJ.Title;
            this.txtURL.Text = this.OBJ.URL;
            this.txtVideoCode.Text = this.OBJ.VideoCode;
            this.txtVideoURL.Text = this.OBJ.VideoURL;
            this.txtWidth.Text = this.OBJ.Width.ToString();
            this.hdThumbnail.Value = this.OBJ.PhotoPath;
            IXTEZO.ComUtls.SetSelectedItemByValue(ddlColumns, OBJ.ColumnID);
            IXTEZO.ComUtls.SetSelectedItemByValue(ddlMode, OBJ.ShowMode);
            // For modes 2 and 3 the path moves to hdThumbnail01 and hdThumbnail is cleared; if
            // that control is not found, nothing moves.
            if (OBJ.ShowMode == 2 || OBJ.ShowMode == 3)
            {
                HiddenField hd01 = FindControl("hdThumbnail01") as HiddenField;
                if (hd01 != null)
                {
                    hdThumbnail.Value = "";
                    hd01.Value = OBJ.PhotoPath;
                }
            }
        }
        /// <summary>
        /// 填充对象
        /// </summary>
        protected virtual void FillObject()
        {
            this.OBJ = new tbVideo();
            // An edit sets the ID and calls Attach on the entity. A copy skips both, so the new
            // entity carries the form values without the source ID.
            if (this.OID > 0 && this.OAction != "copy")
            {
                this.OBJ.ID = this.OID;
                this.OBJ.Attach();
            }
            this.OBJ.OrderID = this.Ranking;
            this.OBJ.Enable = this.Enable;
            this.OBJ.InputTime = this.InputTime;

            // Blank or non-numeric entries parse to 0; for example, a width of "abc" is saved as
            // 0.
            this.OBJ.ColumnID = IXTEZO.ComUtls.ParseInt(ddlColumns.SelectedValue, 0);
            this.OBJ.Height = IXTEZO.ComUtls.ParseInt(this.txtHeight.Text.Trim(), 0);
            this.OBJ.KeyName = this.txtKeyName.Text.Trim();
            this.OBJ.PhotoName = this.txtPhotoName.Text.Trim();
            this.OBJ.PhotoPath = this.hdThumbnail.Value;
            this.OBJ.ShortDesc = this.txtShortDesc.Text.Trim();
            this.OBJ.ShowMode = IXTEZO.ComUtls.ParseInt(ddlMode.SelectedValue, 0);
            this.OBJ.Title = this.txtTitle.Text.Trim();
            this.OBJ.URL = this.txtURL.Text.Trim();
            this.OBJ.VideoCode = this.txtVideoCode.Text.Trim();
            this.OBJ.VideoURL = this.txtVideoURL.Text.Trim();
            this.OBJ.Width = IXTEZO.ComUtls.ParseInt(this.txtWidth.Text.Trim(), 0);
            // Hits starts at 0 for a new video or a copy; an edit keeps the stored count.
            if (this.OID < 1 || this.OAction == "copy")
            {
                this.OBJ.Hits = 0;
            }
            // For modes 2 and 3, replaces the path taken from hdThumbnail above with the value of
            // hdThumbnail01, mirroring SetupObject.
            if (OBJ.ShowMode == 2 || OBJ.ShowMode == 3)
            {
                HiddenField hd01 = FindControl("hdThumbnail01") as HiddenField;
                if (hd01 != null)
                {
                    OBJ.PhotoPath = hd01.Value;
                }
            }
        }
        /// <summary>
        /// 读取对象
        /// </summary>
        protected virtual void ReadObject()
        {
            // Loads by primary key OID; a null result means no such record.
            this.OBJ = DbSession.Default.Get<tbVideo>(this.OID);
            if (this.OBJ == null)
            {
                this.RedirectErrorPage(string.Format("对象({0})不存在。", this.OID));
            }
        }
        /// <summary>
        /// 绑定 [所属栏目] 数据
        /// </summary>
        protected virtual void BindColumns()
        {
            // Column choices come from the cached VideoColumn table, with ReName as text and ID as
            // value.
            this.DT = IXTEZO.OCache.VideoColumn;
            IXTEZO.ComUtls.BindDataToDropDownList(ddlColumns, this.DT.DefaultView, "ReName", "ID");
        }
        /// <summary>
        /// 保存按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            // Passes the trimmed title and SaveObject as the delegate; ActionEditorButton_Click
            // decides whether and when SaveObject runs.
            this.ActionEditorButton_Click(sender, e, this.txtTitle.Text.Trim(), new IXTEZO.Web.UI.AdminPage.DeliBindBatch(this.SaveObject));
        }

        /// <summary>
        /// 保存对象
        /// </summary>
        protected virtual void SaveObject()
        {
            this.FillObject();
            // The integer returned by Save is passed, together with the trimmed title, to
            // SaveObjectNotify.
            int i = DbSession.Default.Save<tbVideo>(this.OBJ);
            this.SaveObjectNotify(i, this.txtTitle.Text.Trim());
        }
    }
}
