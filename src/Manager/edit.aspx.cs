/*
 * Edits the mobile fields of one tbHelp help record and regenerates its static page on save. The
 * first request loads the record named by OID into the controls through ReadObject and
 * SetupObject. A save goes through the base ActionEditorButton_Click into SaveObject, which
 * rebuilds the entity in FillObject, stores it and then calls CreateHTML.CreateHelpHtml. The two
 * directory hidden fields share one DetaiPageURL column, joined by AdminTools.Separate in the
 * order PC directory, then mobile directory.
 */
using System;
using BlueCrystal.Data;

using IXTEZO.Web.UI;
using IXTEZO.Entities;
using IXTEZO.Admin.Tools;
using IXTEZO.Web.UI;
using IXTEZO.Utls;
using IXTEZO.Web.Mobile;

namespace IXTEZO.Web.Manager
{
    /// <summary>
    /// edit 的摘要说明。
    /// </summary>
    public class MobileHelps_edit : IXTEZO.Web.UI.AdminPageSet
    {

        #region Properties

        protected tbHelp OBJ;//所有的记录对象

        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected ManagerUserControl.CurrentPosition currentPosition;
        protected System.Web.UI.WebControls.TextBox txtMobileTitle;
        protected System.Web.UI.WebControls.HiddenField imgPhotoPath;
        protected System.Web.UI.WebControls.TextBox drpMAgent;
        protected global::IXTEZOEditor_IXTEZOEditor txtContent;
        protected System.Web.UI.WebControls.HiddenField hdDiretorie;
        protected System.Web.UI.WebControls.HiddenField hdPcDiretorie;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.HtmlControls.HtmlGenericControl btnDel;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }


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
            get
            {
                return "帮助中心";
            }
        }


        protected override string TableName
        {
            get
            {
                return "tbHelp";
            }
        }


        #endregion

        #region Methods

        /// <summary>
        /// Instance fields, so each holds a value only within the request that sets it. SetupObject
        /// fills both on the first load, and FillObject sets URL during a save.
        /// </summary>
        protected string URL = string.Empty;
        protected string HelpTitle = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Combines the "/Mobile" prefix with the configured help upload folder; unlike the
            // loaded values below, it is set on postbacks too.
            txtContent.Directory = "/Mobile" + OConfig.Common.UploadedFolderHelp;
            if (!IsPostBack)
            {
                SetupObject();
            }
        }

        protected virtual void SetupObject()
        {
            // An OID below 1 means a new record, so the controls stay empty.
            if (OID < 1)
            {
                return;
            }

            ReadObject();
            txtContent.Value = OBJ.MContent;
            txtMobileTitle.Text = OBJ.MTitle;
            HelpTitle = OBJ.Title;
            URL = OBJ.FirstPage;
            // An empty PageModel defaults to "model1"; stored values are trimmed and lower-cased
            // for display.
            drpMAgent.Text = string.IsNullOrEmpty(OBJ.PageModel) ? "model1" : OBJ.PageModel.Trim().ToLower();
            imgPhotoPath.Value = OBJ.MobilePath;
            // The first part fills hdPcDiretorie and the second, if present, fills hdDiretorie;
            // FillObject writes them back in the same order.
            string[] strTemp = StringUtls.Split(OBJ.DetaiPageURL, AdminTools.Separate);
            if (strTemp != null && strTemp.Length > 0)
            {
                hdPcDiretorie.Value = strTemp[0];
                if (strTemp.Length > 1)
                {
                    hdDiretorie.Value = strTemp[1];
                }
            }

            //存放本对象原始数据的其他字段
            SetOtherFieldValue(OBJ);
        }


        /// <summary>
        /// With OID set and an action other than "copy", the entity is given the existing ID and
        /// attached. Otherwise a fresh tbHelp without an ID is filled and saved.
        /// </summary>
        protected virtual void FillObject()
        {
            OBJ = new tbHelp();
            if (OID > 0 && OAction != "copy")
            {
                OBJ.ID = OID;
                OBJ.Attach();
            }

            OBJ.MContent = txtContent.Value;
            OBJ.MTitle = txtMobileTitle.Text;
            tbHelp temp = DbSession.Default.Get<tbHelp>(OID);
            if (OAction != "copy" && temp != null && !string.IsNullOrEmpty(temp.FirstPage))
            {
                // URL keeps only the file name after the last '/', so "/help/about.html" gives
                // "about.html". A value with no '/' is kept whole because LastIndexOf returns -1.
                int tempIndex = temp.FirstPage.LastIndexOf('/');
                URL = temp.FirstPage.Substring(tempIndex + 1);
            }
            OBJ.MobilePath = imgPhotoPath.Value.Trim();
            OBJ.PageModel = drpMAgent.Text.Trim();
            OBJ.DetaiPageURL = hdPcDiretorie.Value.Trim() + AdminTools.Separate + hdDiretorie.Value.Trim();
            GetOtherFieldValue(OBJ);
        }

        protected virtual void ReadObject()
        {
            OBJ = DbSession.Default.Get<tbHelp>(OID);

            if (OBJ == null)
            {
                // A missing record sends the user to the error page, with the requested ID in the
                // message.
                RedirectErrorPage(string.Format("对象({0})不存在。", OID));
            }
        }


        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {

            this.ActionEditorButton_Click(sender, e, HelpTitle, new AdminPage.DeliBindBatch(SaveObject));
        }

        /// <summary>
        /// For a new or copied record, the generated page uses the largest tbHelp ID as the ID of
        /// the row just saved. A failure while writing the page goes to the error page with the
        /// exception message, and SaveObjectNotify reports the save result afterwards.
        /// </summary>
        protected virtual void SaveObject()
        {
            FillObject();

            int result = DbSession.Default.Save<tbHelp>(OBJ);
            try
            {
                if (OID > 0 && OAction != "copy")
                {
                    CreateHTML.CreateHelpHtml(OID, URL); //同时生成静态页面
                }
                else
                {
                    CreateHTML.CreateHelpHtml((int)DbSession.Default.Max<tbHelp>(tbHelp._.ID, new WhereClip("1=1")), URL); //同时生成静态页面
                }
            }
            catch (Exception ex)
            {
                RedirectErrorPage("出错信息如下：<br/>1\\页面修改失败，请检查是否有权限进行文件的修改。<br/>2\\" + ex.Message);
            }
            SaveObjectNotify(result, HelpTitle);
        }
        #endregion

    }
}
